namespace Galvavio.Global
{
    /// <summary>
    /// Mail server settings read from appsettings.json.
    /// </summary>
    public class Email
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string From { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
