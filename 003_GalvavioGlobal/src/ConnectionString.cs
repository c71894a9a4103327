namespace Galvavio.Global
{
    /// <summary>
    /// SQL Server connection parts read from appsettings.json; an empty Database means the
    /// named connection of the config file is used instead.
    /// </summary>
    public class ConnectionString
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsTrustedConnection { get; set; }
    }
}
