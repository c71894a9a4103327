/*
 * Wraps NLog. The first read of LoggerAccesor builds a configuration that writes Debug and higher
 * messages from all loggers to a daily file in the configured folder, then caches a logger named
 * Logger in a static field. GetLogger skips that setup, so its loggers reach the file only after
 * LoggerAccesor has been read. The other methods format text and write it through the logger
 * passed in.
 */
using Galvavio.Global;
using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.Collections.Specialized;
using System.IO;

namespace Galvavio.Data.Core.Helpers {
    public class NlogHelper {
        private static Logger logger;
        private static NameValueCollection _settings;
        private static string _logFolder;

        public static Logger LoggerAccesor
        {
            get
            {
                if (logger == null)
                {
                    SetupLogger();
                    logger = LogManager.GetLogger("Logger");
                }
                return logger;
            }
        }

        private static void SetupLogger()
        {
            var config = new LoggingConfiguration();
            var fileTarget = new FileTarget();

            config.AddTarget("file", fileTarget);
            string logFolder = GetLoggerFilePath();

            // With no folder the new configuration is never assigned, so NLog keeps its existing
            // one.
            if (logFolder == null)
                return;

            // ${shortdate} gives one file per day; the colons in the time layout are escaped so
            // NLog reads them as literal text.
            fileTarget.FileName = Path.Combine(logFolder, "${shortdate}.log");
            fileTarget.Layout =
                "${date:format=HH\\:mm\\:ss} ${message} ${exception:format=tostring}";
            fileTarget.MaxArchiveFiles = 30;

            var rule = new LoggingRule("*", LogLevel.Debug, fileTarget);
            config.LoggingRules.Add(rule);
            LogManager.Configuration = config;
        }

        public static string GetLoggerFilePath()
        {
            try
            {               
                _logFolder = DataSettings.LoggerPath.Path;
                // Path.Combine with one argument returns it as is; any exception while reading the
                // setting yields null.
                return Path.Combine(_logFolder);
            }
            catch
            {
                return null;
            }
        }

        public static Logger GetLogger(LoggerOption logger)
        {
            return LogManager.GetLogger(logger.ToString());
        }

        public static void Exception(Logger logger, Exception ex)
        {
            LoggingConfiguration config = LogManager.Configuration;
            // Placeholder 0 is the newline, so source, message and stack trace get a line each;
            // each inner exception becomes its own entry.
            logger.Error("{1}{0}{2}{0}{3}", Environment.NewLine, ex.Source, ex.Message, ex.StackTrace);
            if (ex.InnerException != null)
            {
                Exception(logger, ex.InnerException);
            }
        }

        public static void Exception(Logger logger, string userInfo, Exception ex)
        {
            logger.Error("{1}{0}{2}{0}{3}{0}{4}", Environment.NewLine, userInfo, ex.Source, ex.Message, ex.StackTrace);
            if (ex.InnerException != null)
            {
                Exception(logger, ex.InnerException);
            }
        }

        public static void Error(Logger logger, string source, string error)
        {
            logger.Error("{1}{0}{2}", Environment.NewLine, source, error);
        }

        public static void Error(Logger logger, string error)
        {
            logger.Error(error);
        }

        public static void Info(Logger logger, string source, string error)
        {
            logger.Info("{1}{0}{2}", Environment.NewLine, source, error);
        }

        public static void Info(Logger logger, string info)
        {
            logger.Info(info);
        }

        /// <summary>
        /// Trace is below the Debug minimum set in SetupLogger, so under that configuration these
        /// messages are not written.
        /// </summary>
        public static void Trace(Logger logger, string info)
        {
            logger.Trace(info);
        }
    }
}
