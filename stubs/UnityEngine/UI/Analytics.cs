// Stand-in for UnityEngine.Analytics: no analytics service; a custom event is printed and kept for tests.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok = 0,
    }

    public static class Analytics
    {
        /// <summary>Stand-in only: the events sent so far, oldest first (name and data).</summary>
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> sentEvents = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var data = eventData != null ? new Dictionary<string, object>(eventData) : new Dictionary<string, object>();
            sentEvents.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, data));
            Debug.Log("Analytics.CustomEvent " + customEventName + " {" + string.Join(", ", data.Select(p => p.Key + ": " + p.Value)) + "}");
            return AnalyticsResult.Ok;
        }
    }
}
