/*
 * Carries one settable API key string, reachable through DataSettings.Security.
 */
namespace Galvavio.Global
{
    public class Security
    {
        public string API_KEY { get; set; }
    }
}
