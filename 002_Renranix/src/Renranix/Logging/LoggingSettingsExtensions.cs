/*
 * Fills a settings object's blocked-tag set with LogTag member names, the same strings the LogTag
 * logging helpers pass as tags. ResetTagFilter empties the set first, while the Add methods only
 * extend it.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils.Logging;

namespace Renranix.Logging
{
    public static class LoggingSettingsExtensions
    {
        public static void ResetTagFilter(this ILoggingSettings settings, IEnumerable<LogTag> tags)
        {
            settings.FilterLogTags.Clear();
            AddTagsToFilter(settings, tags);
        }

        public static void AddTagsToFilter(this ILoggingSettings settings, IEnumerable<LogTag> tags)
        {
            foreach (var tag in tags)
            {
                settings.FilterLogTags.Add(tag.ToString());
            }
        }
        
         public static void AddTagToFilter(this ILoggingSettings settings, LogTag tag)
        {
            settings.FilterLogTags.Add(tag.ToString());
        }
    }
}
