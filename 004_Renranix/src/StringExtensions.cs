using System;

namespace Renranix
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Guid.Empty for a null, empty or unparsable string.
        /// </summary>
        public static Guid ConvertToGuid(this string value)
        {
            Guid guid;
            return Guid.TryParse(value, out guid) ? guid : Guid.Empty;
        }
    }
}
