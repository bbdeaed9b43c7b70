/*
 * Logs deserialization failures. The three-argument Handle logs its message at Log level, then
 * defers to the two-argument Handle, which logs the exception and then the received JSON as an
 * error.
 */
using System;
using Renranix.Logging;
using UnityEngine;

namespace Renranix {
    internal class DefaultDeserializeErrorHandler : IDeserializeErrorHandler {
        public void Handle(Exception e, string json) {
            logger.LogException(e);
            
            logger.LogFormat(LogTag.Serialization, LogType.Error, "Received JSON: {0}", json);
        }

        public void Handle(Exception e, string json, string message) {
            logger.Log(LogTag.Serialization, LogType.Log, message);
            
            Handle(e, json);
        }

        #region Logging

        private static ILogger logger = LoggerFactory.Get(typeof(DefaultDeserializeErrorHandler));

        #endregion
    }
}
