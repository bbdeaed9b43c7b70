// Stands in for UnityEngine.Debug, ILogger, ILogHandler, Logger and LogType. The default handler
// writes a line per message to standard output (Console.Out at the time of the call).
using System;

namespace UnityEngine
{
    /// <summary>Unity's order: lower is more severe, Exception last.</summary>
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }

        bool IsLogTypeAllowed(LogType logType);
        void Log(LogType logType, object message);
        void Log(LogType logType, object message, Object context);
        void Log(LogType logType, string tag, object message);
        void Log(LogType logType, string tag, object message, Object context);
        void Log(object message);
        void Log(string tag, object message);
        void Log(string tag, object message, Object context);
        void LogWarning(string tag, object message);
        void LogWarning(string tag, object message, Object context);
        void LogError(string tag, object message);
        void LogError(string tag, object message, Object context);
        void LogFormat(LogType logType, string format, params object[] args);
        void LogException(Exception exception);
    }

    public class Logger : ILogger
    {
        public Logger(ILogHandler logHandler)
        {
            this.logHandler = logHandler;
            logEnabled = true;
            filterLogType = LogType.Log;
        }

        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; }
        public LogType filterLogType { get; set; }

        public bool IsLogTypeAllowed(LogType logType)
        {
            return logEnabled && (logType == LogType.Exception || logType <= filterLogType);
        }

        private static string GetString(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public void Log(LogType logType, object message)
        {
            if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, "{0}", GetString(message));
        }

        public void Log(LogType logType, object message, Object context)
        {
            if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, "{0}", GetString(message));
        }

        public void Log(LogType logType, string tag, object message)
        {
            if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, "{0}: {1}", tag, GetString(message));
        }

        public void Log(LogType logType, string tag, object message, Object context)
        {
            if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, "{0}: {1}", tag, GetString(message));
        }

        public void Log(object message) { Log(LogType.Log, message); }
        public void Log(string tag, object message) { Log(LogType.Log, tag, message); }
        public void Log(string tag, object message, Object context) { Log(LogType.Log, tag, message, context); }
        public void LogWarning(string tag, object message) { Log(LogType.Warning, tag, message); }
        public void LogWarning(string tag, object message, Object context) { Log(LogType.Warning, tag, message, context); }
        public void LogError(string tag, object message) { Log(LogType.Error, tag, message); }
        public void LogError(string tag, object message, Object context) { Log(LogType.Error, tag, message, context); }

        public void LogFormat(LogType logType, string format, params object[] args)
        {
            if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, format, args);
        }

        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, format, args);
        }

        public void LogException(Exception exception)
        {
            if (logEnabled) logHandler.LogException(exception, null);
        }

        public void LogException(Exception exception, Object context)
        {
            if (logEnabled) logHandler.LogException(exception, context);
        }
    }

    /// <summary>Writes "message", or "Warning: message" etc. for the other types, to Console.Out.</summary>
    internal class DebugLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            string message = string.Format(format, args);
            // The context is ignored and no stack trace is added; each line is the message,
            // prefixed with the LogType name for anything but Log, e.g. "Warning: low fuel", while
            // Unity sends messages to its own console and log file.
            Console.Out.WriteLine(logType == LogType.Log ? message : logType + ": " + message);
        }

        public void LogException(Exception exception, Object context)
        {
            // The context is ignored here; the line holds the exception's ToString text.
            Console.Out.WriteLine("Exception: " + exception);
        }
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; private set; } = new Logger(new DebugLogHandler());

        public static ILogger logger
        {
            get { return unityLogger; }
        }

        /// <summary>
        /// Not part of Unity's Debug: this swaps in a fresh Logger with the console handler, which
        /// drops any logHandler, logEnabled or filterLogType set on the old one.
        /// </summary>
        internal static void Reset()
        {
            unityLogger = new Logger(new DebugLogHandler());
        }

        public static void Log(object message) { unityLogger.Log(LogType.Log, message); }
        public static void LogWarning(object message) { unityLogger.Log(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { unityLogger.Log(LogType.Warning, message, context); }
        public static void LogError(object message) { unityLogger.Log(LogType.Error, message); }
        public static void LogException(Exception exception) { unityLogger.LogException(exception); }
    }
}
