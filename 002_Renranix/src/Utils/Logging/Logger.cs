/*
 * Filters log calls by an on/off switch, a LogType threshold and a set of blocked tags, then
 * passes the calls that remain to an inner ILogHandler in a "[prefix tag]: message" format.
 * Message overloads funnel into Log(logType, tag, message, context), and formatted calls into
 * LogFormat with a context; both check IsLogTypeAllowed before IsTagAllowed. The switch and the
 * threshold live in the ILoggingSettings object, so a change made through one logger reaches every
 * logger sharing that object. Because the class also implements ILogHandler, an instance can serve
 * as another logger's handler.
 */
using System;
using UnityEngine;

namespace Utils.Logging
{
    public class Logger : ILogger, ILogHandler
    {
        private ILogHandler m_LogHandler;

        private ILoggingSettings m_LoggingSettings;

        private string m_LoggingNamespace;

        /// <summary>
        /// When true, LogException sends exceptions through the Error path, so they get the prefix
        /// and tag format.
        /// </summary>
        private bool m_LogExceptionsAsErrors = false;

        private string m_DefaultTag;
        
        public Logger(ILogHandler logHandler, ILoggingSettings loggingSettings, string defaultPrefix)
        {
            this.logHandler = logHandler;
            this.loggingSettings = loggingSettings;
            globalPrefix = defaultPrefix;
            // Overloads without a tag argument use this value, and an empty value puts no tag
            // inside the brackets.
            defaultTag = String.Empty;
        }

        public ILogHandler logHandler { 
            get { return m_LogHandler; }
            set { m_LogHandler = value; }
        }

        /// <summary>
        /// Reads and writes the shared settings, so turning this off silences every logger built on
        /// the same settings object.
        /// </summary>
        public bool logEnabled
        {
            get { return loggingSettings.LogEnabled; }
            set { loggingSettings.LogEnabled = value; }
        }

        public LogType filterLogType
        {
            get { return loggingSettings.FilterLogType; }
            set { loggingSettings.FilterLogType = value; }
        }

        public ILoggingSettings loggingSettings
        {
            get { return m_LoggingSettings; }
            private set { m_LoggingSettings = value; }
        }

        public string globalPrefix
        {
            get { return m_LoggingNamespace; }
            private set { m_LoggingNamespace = value; }
        }

        public bool logExceptionsAsErrors
        {
            get { return m_LogExceptionsAsErrors; }
            set { m_LogExceptionsAsErrors = value; }
        }

        public string defaultTag
        {
            get { return m_DefaultTag; }
            set { m_DefaultTag = value; }
        }

        private static string GetString(object message)
        {
            return (message == null) ? "Null" : message.ToString();
        }

        /// <summary>
        /// Error, Assert and Exception ignore the tag filter. For Log and Warning, a tag listed in
        /// FilterLogTags is blocked, so the set works as a block list, not an allow list.
        /// </summary>
        private bool IsTagAllowed(string tag, LogType logType)
        {
            if (logType == LogType.Exception)
                return true;
            if (logType == LogType.Assert)
                return true;
            if (logType == LogType.Error)
                return true;
            return !loggingSettings.FilterLogTags.Contains(tag);
        }

        /// <summary>
        /// Builds the format string for the handler, where {0} is the tag and {1} the message. With
        /// prefix "Renranix." and tag "AssetLoading", the result is "[Renranix.{0}]: {1}", printed
        /// as "[Renranix.AssetLoading]: text". With no tag, it is "[Renranix.]: {1}", and with
        /// neither prefix nor tag, just "{1}".
        /// </summary>
        private string GetFormat(string tag)
        {
            bool hasTag = !string.IsNullOrEmpty(tag);

            if (string.IsNullOrEmpty(globalPrefix) && !hasTag)
            {
                return "{1}";
            }

            return $"[{(globalPrefix ?? "")}{(hasTag ? "{0}" : "")}]: {{1}}";
        }

        private void LogExceptionAsError(Exception e, UnityEngine.Object context)
        {
            Log(LogType.Error, e, context);
        }

        /// <summary>
        /// Unity orders LogType as Error 0, Assert 1, Warning 2, Log 3, Exception 4. A threshold of
        /// Warning therefore passes Error, Assert and Warning but drops Log, while Exception passes
        /// at any threshold as long as logging is enabled.
        /// </summary>
        public bool IsLogTypeAllowed(LogType logType)
        {                   
            return logEnabled && ((logType <= filterLogType) || (logType == LogType.Exception));
        }

        public void Log(LogType logType, object message)
        {
            Log(logType, defaultTag, message, null);
        }

        public void Log(LogType logType, object message, UnityEngine.Object context)
        {
            Log(logType, defaultTag, message, context);
        }

        public void Log(LogType logType, string tag, object message)
        {
            Log(logType, tag, message, null);
        }

        /// <summary>
        /// Every message overload ends here, and a null message prints as "Null".
        /// </summary>
        public void Log(LogType logType, string tag, object message, UnityEngine.Object context)
        {
            if (!IsLogTypeAllowed(logType) || !IsTagAllowed(tag, logType))
                return;
            logHandler.LogFormat(logType, context, GetFormat(tag), tag, GetString(message));
        }

        public void Log(object message)
        {
            Log(LogType.Log, defaultTag, message, null);
        }

        public void Log(string tag, object message)
        {
            Log(LogType.Log, tag, message, null);
        }

        public void Log(string tag, object message, UnityEngine.Object context)
        {
            Log(LogType.Log, tag, message, context);
        }

        public void LogWarning(string tag, object message)
        {
            Log(LogType.Warning, tag, message);
        }

        public void LogWarning(string tag, object message, UnityEngine.Object context)
        {
            Log(LogType.Warning, tag, message, context);
        }

        public void LogError(string tag, object message)
        {
            Log(LogType.Error, tag, message);
        }

        public void LogError(string tag, object message, UnityEngine.Object context)
        {
            Log(LogType.Error, tag, message, context);
        }

        public void LogFormat(LogType logType, string format, params object[] args)
        {
            LogFormat(logType, null, format, args);
        }

        public void LogException(Exception exception)
        {
            LogException(exception, null);
        }

        /// <summary>
        /// Only the on/off switch applies here, not the type threshold or the tag filter. With
        /// logExceptionsAsErrors set, the exception goes through Log as an Error under defaultTag
        /// and prints via its ToString. Otherwise the handler receives the raw exception without a
        /// prefix.
        /// </summary>
        public void LogException(Exception exception, UnityEngine.Object context)
        {
            if (!logEnabled)
                return;
           
            if(logExceptionsAsErrors)
			{
                LogExceptionAsError(exception, context);
            } else
			{
                logHandler.LogException(exception, context);
            }
        }

        /// <summary>
        /// Filters by defaultTag before formatting, so suppressed calls skip string.Format
        /// entirely.
        /// </summary>
        public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
        {
            if (!IsLogTypeAllowed(logType) || !IsTagAllowed(defaultTag, logType))
                return;

            string message = string.Format(format, args);
            logHandler.LogFormat(logType, context, GetFormat(defaultTag), defaultTag, message);
        }
    }
}
