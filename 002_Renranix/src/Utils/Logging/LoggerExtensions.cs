/*
 * Tagless warning and error shortcuts. On a Logger, they go out under its defaultTag through the
 * Log(LogType, object) overload.
 */
using UnityEngine;

namespace Utils.Logging
{
    public static class LoggerExtensions
    {
        public static void LogWarning(this ILogger logger, string message)
        {
            logger.Log(LogType.Warning, message);
        }

        public static void LogError(this ILogger logger, string message)
        {
            logger.Log(LogType.Error, message);
        }
    }
}
