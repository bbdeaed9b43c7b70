/*
 * Builds Utils.Logging.Logger instances that write through Unity's default log handler, with the
 * "Renranix." prefix and Misc as the default tag. All loggers share one settings proxy. The proxy
 * forwards every read and write to PlayModeSettings or EditModeSettings, depending on IsPlayMode
 * at that moment.
 */
using System;
using Utils.Logging;

namespace Renranix.Logging
{
    public class LoggerFactory : ILoggerFactory
    {
        private const string RenranixNamespaceName = "Renranix";

        /// <summary>
        /// This one proxy is passed to every logger, so switching IsPlayMode or replacing either
        /// settings object also affects loggers that already exist.
        /// </summary>
        private static CurrentLoggingSettings currentLoggingSettings;

        /// <summary>
        /// Starts in play mode with two independent settings objects, so filters set for one mode
        /// do not carry over to the other.
        /// </summary>
        static LoggerFactory()
        {
            currentLoggingSettings = new CurrentLoggingSettings();

            IsPlayMode = true;
            PlayModeSettings = new LoggingSettings();
            EditModeSettings = new LoggingSettings();
        }

        /// <summary>
        /// Convenience entry point that builds a fresh Logger on each call without keeping a
        /// factory around.
        /// </summary>
        public static UnityEngine.ILogger Get(Type type = null)
        {
            return new LoggerFactory().GetLogger(type);
        }

        public static bool IsPlayMode { get; set; }

        public static ILoggingSettings PlayModeSettings { get; set; }

        public static ILoggingSettings EditModeSettings { get; set; }
     
        public UnityEngine.ILogger GetLogger(Type type = null)
        {
            // The prefix already ends with a dot, so a tag follows it directly, e.g.
            // "[Renranix.Misc]: text".
            return new Logger(UnityEngine.Debug.logger.logHandler, currentLoggingSettings, $"{RenranixNamespaceName}.") {
                defaultTag = LogTag.Misc.ToString()
            };
        }

        private class CurrentLoggingSettings : ILoggingSettings
        {
            /// <summary>
            /// The target is resolved on each access rather than cached, which is what lets a mode
            /// switch apply to live loggers.
            /// </summary>
            private ILoggingSettings Get()
            {
                return LoggerFactory.IsPlayMode ? LoggerFactory.PlayModeSettings : LoggerFactory.EditModeSettings;
            }

            public System.Collections.Generic.ICollection<string> FilterLogTags => Get().FilterLogTags;

            public UnityEngine.LogType FilterLogType
            {
                get => Get().FilterLogType;
                set => Get().FilterLogType = value;
            }

            public bool LogEnabled
            {
                get => Get().LogEnabled;
                set => Get().LogEnabled = value;
            }
        }
    }
}
