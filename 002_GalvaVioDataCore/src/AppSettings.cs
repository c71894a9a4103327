using System.Configuration;

namespace Galvavio.Data.Core
{
    /// <summary>
    /// Values from the appSettings section of the application's config file (Web.config).
    /// UseDirect false, the default, connects through appsettings.json or the named connection.
    /// </summary>
    public static class AppSettings
    {
        public static string CompanyID => ConfigurationManager.AppSettings["CompanyID"];
        public static bool UseDirect => bool.TryParse(ConfigurationManager.AppSettings["UseDirect"], out var useDirect) && useDirect;
        public static string Server => ConfigurationManager.AppSettings["Server"];
        public static string Database => ConfigurationManager.AppSettings["Database"];
        public static bool IsTrustedConnection => bool.TryParse(ConfigurationManager.AppSettings["IsTrustedConnection"], out var trusted) && trusted;
        public static string SQLUser => ConfigurationManager.AppSettings["SQLUser"];
        public static string SQLPassword => ConfigurationManager.AppSettings["SQLPassword"];
    }
}
