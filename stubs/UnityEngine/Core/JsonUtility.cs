// Stands in for UnityEngine.JsonUtility: JSON of an object's public fields (properties are left out, as in Unity).
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        /// <summary>
        /// Unlike Unity, public fields marked [NonSerialized] are still written and private
        /// [SerializeField] fields are not.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers =
                {
                    info =>
                    {
                        if (info.Kind != JsonTypeInfoKind.Object) return;
                        for (int i = info.Properties.Count - 1; i >= 0; i--)
                        {
                            if (!(info.Properties[i].AttributeProvider is FieldInfo)) info.Properties.RemoveAt(i);
                        }
                    }
                }
            }
        };

        public static string ToJson(object obj)
        {
            return obj == null ? string.Empty : JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
