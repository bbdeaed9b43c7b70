/*
 * Resolves a service implementation for an integer version from a map of factory functions,
 * invoking the factory anew on every Get.
 */
using System;
using System.Collections.Generic;
using Exception = System.Exception;

namespace Utils
{
    public class VersionSpecificService<T> : IVersionSpecificService<T>
    {
        private Dictionary<int, Func<T>> versionToImplementationMapping = null;

        public VersionSpecificService (Dictionary<int, Func<T>>  versionToImplementationMapping)
        {
            this.versionToImplementationMapping = versionToImplementationMapping;
        }

        public T Get(int version)
        {
            // An unmapped version throws InvalidOperationException; there is no fallback to
            // another version.
            if (!versionToImplementationMapping.ContainsKey(version)) {
                throw new InvalidOperationException(string.Format(
					"Can't find service for given version '{0}'", version));
            }
            return versionToImplementationMapping[version].Invoke();
        }
    }
}
