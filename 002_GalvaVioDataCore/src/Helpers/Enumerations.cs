namespace Galvavio.Data.Core.Helpers
{
    public class Enumerations
    {
        /// <summary>
        /// Log messages that name the API area an error came from.
        /// </summary>
        public enum NLogFilter
        {
            API_Customer,
            API_Integration,
            API_Pallet,
            API_Settings
        }
    }
}
