/*
 * Filter state a Logger reads on every call: a type threshold, blocked tag names and an on/off
 * switch.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils.Logging
{
    [Utils.IncludeToDocs]
    public interface ILoggingSettings
    {
        LogType FilterLogType { get; set; }

        ICollection<string> FilterLogTags { get; }

        bool LogEnabled { get; set; }
    }
}
