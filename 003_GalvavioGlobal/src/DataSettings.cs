/*
 * Holds shared static settings objects; each property stays null until some code assigns it.
 */
namespace Galvavio.Global
{
    public static class DataSettings
    {
        public static ConnectionString ConnectionString { get; set; }
        public static Email Email { get; set; }
        public static LoggerPath LoggerPath { get; set; }
        public static Security Security { get; set; }
    }
}
