/*
 * Contract for producing a Unity ILogger, optionally for a given type.
 */
using System;

namespace Utils.Logging
{
    public interface ILoggerFactory
    {
        UnityEngine.ILogger GetLogger(Type type = null);
    }
}
