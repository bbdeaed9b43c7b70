/*
 * Lets callers pass a LogTag instead of a string tag. Each helper turns the enum into its member
 * name, such as "AssetLoading", and forwards it to the matching ILogger method, where it is
 * matched against filtered tag names stored the same way.
 */
using UnityEngine;

namespace Renranix
{
    public static class LoggerExtensions
    {
        public static void Log(this ILogger logger, LogTag tag, string message)
        {
            logger.Log(LogType.Log, tag.ToString(), message);
        }

        public static void Log(this ILogger logger, LogTag tag, LogType logType, string message)
        {
            logger.Log(logType, tag.ToString(), message);
        }

        /// <summary>
        /// The message is built with string.Format before the logger sees it, so the formatting
        /// cost is paid even when the type or tag is filtered out.
        /// </summary>
        public static void LogFormat(this ILogger logger, LogTag tag, LogType logType, string format, params object[] args)
        {
            logger.Log(logType, tag.ToString(), string.Format(format, args));
        }

        public static void LogError(this ILogger logger, LogTag tag, string message)
        {
            logger.LogError(tag.ToString(), message);
        }

        public static void LogWarning(this ILogger logger, LogTag tag, string message)
        {
            logger.LogWarning(tag.ToString(), message);
        }
    }
}
