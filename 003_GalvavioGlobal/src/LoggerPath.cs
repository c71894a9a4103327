/*
 * Wraps one settable path string, reachable through DataSettings.LoggerPath.
 */
namespace Galvavio.Global
{
    public class LoggerPath 
    {
        public string Path { get; set; }
    }
}
