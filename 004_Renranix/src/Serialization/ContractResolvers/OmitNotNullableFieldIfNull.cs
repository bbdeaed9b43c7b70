/*
 * Json.NET contract resolver that turns DisallowNull requirements into optional members whose null
 * values are skipped. A null in such a member is left out of the output instead of raising an
 * error.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Renranix.Serialization.ContractResolvers
{
    class OmitNotNullableFieldIfNull : DefaultContractResolver
    {
        /// <summary>
        /// A single shared instance lets Json.NET reuse the contracts it caches per resolver.
        /// </summary>
        public static readonly OmitNotNullableFieldIfNull Instance = new OmitNotNullableFieldIfNull();

        protected override JsonProperty CreateProperty(
            MemberInfo member,
            MemberSerialization memberSerialization)
        {
            var prop = base.CreateProperty(member, memberSerialization);
            
            if (prop.Required == Required.DisallowNull)
            {
                prop.Required = Required.Default;
                prop.NullValueHandling = NullValueHandling.Ignore;
            }

            return prop;
        }
    }
}
