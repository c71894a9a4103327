/*
 * Lists six named logger choices, one for general system use and five for specific processes.
 */
using Galvavio.Data.Core.BLL;
using NLog;

namespace Galvavio.Data.Core.Helpers
{
    public enum LoggerOption
    {
        GeneralSystemLogger,
        AltovaMappingLogger,
        UploadProcessLogger,
        DownloadProcessLogger,
        SchedulerLogger,
        MiningProcessLogger
    }
}
