/*
 * Resolves a service implementation for a Platform from a map of factory functions supplied at
 * construction.
 */
using System;
using System.Collections.Generic;

namespace Utils
{
    public enum Platform
    {
        Standalone,
        Ios,
        Android,
        Uploader
    }

    public class PlatformSpecificService<T> : IPlatformSpecificService<T>
    {
        private Dictionary<Platform, Func<T>> platformToImplementationMapping = null;

        public PlatformSpecificService (Dictionary<Platform, Func<T>>  platformToImplementationMapping)
        {
            this.platformToImplementationMapping = platformToImplementationMapping;
        }

        public T Get(Platform platform)
        {
            // A platform missing from the map throws InvalidOperationException naming it, e.g.
            // "Can't find service for platform 'Ios'".
            if (!platformToImplementationMapping.ContainsKey(platform)) {
                throw new InvalidOperationException(string.Format(
					"Can't find service for platform '{0}'", platform));
            }
            // The factory runs on every Get, so whether callers share one instance depends on the
            // supplied Func.
            return platformToImplementationMapping[platform].Invoke();
        }
    }
}
