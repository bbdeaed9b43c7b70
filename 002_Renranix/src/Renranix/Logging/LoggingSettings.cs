/*
 * Plain in-memory ILoggingSettings that starts enabled, with threshold Log and no blocked tags, so
 * every type passes. FilterLogTags hands out the live HashSet, so caller additions change
 * filtering directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils.Logging;

namespace Renranix.Logging
{
    internal class LoggingSettings : ILoggingSettings
    {
        private HashSet<string>filterLogTags = new HashSet<string>();
        private LogType filterLogType = LogType.Log;
        private bool logEnabled = true;

        public ICollection<string> FilterLogTags => filterLogTags;

        public LogType FilterLogType
        {
            get => filterLogType;
            set => filterLogType = value;
        }

        public bool LogEnabled
        {
            get => logEnabled;
            set => logEnabled = value;
        }
    }
}
