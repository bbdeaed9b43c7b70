// Stand-in for UnityEngine.Resources: reads the plainest description of a prefab or asset that a part
// ships in its Resources/ folder, copied beside the program as Resources/<path>.json:
//   prefab:   { "name" (the file name when left out), "active", "layer", "tag", "components": [ { "type": "Full.Type.Name", "enabled",
//               "fields": { "name": value } } ], "children": [ ...same... ] }
//   material: { "material": { "shader": "Name", "floats": { }, "colors": { "_Color": { "r","g","b","a" } } } }
//   asset:    { "type": "Full.Type.Name", "fields": { } }   (a ScriptableObject)
// Field values: numbers, strings, bools, arrays, objects for structs and serializable classes,
// { "ref": "a/b" } or { "ref": "a/b:Full.Type.Name" } for an object or component by its path below the
// prefab's root ("" is the root), { "resource": "path" } for another asset, and for a UnityEvent
// { "calls": [ { "target": "a/b:Full.Type.Name", "method": "Name", "arg": value } ] }.
// A loaded prefab is a template outside the scene; Instantiate clones it. A missing path gives null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Resources
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>The asset at the path if it is of that type, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file))
                {
                    return null;
                }
                using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    asset = Read(document.RootElement);
                }
                if (string.IsNullOrEmpty(asset.name))
                {
                    // As in Unity, an asset is named after its file.
                    asset.name = Path.GetFileName(path);
                }
                loaded[path] = asset;
            }
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        /// <summary>Stand-in only: forgets the loaded assets (between tests).</summary>
        internal static void Reset()
        {
            loaded.Clear();
        }

        private static Object Read(JsonElement root)
        {
            JsonElement material;
            if (root.TryGetProperty("material", out material))
            {
                return ReadMaterial(material);
            }
            if (!root.TryGetProperty("components", out _) && root.TryGetProperty("type", out JsonElement assetType))
            {
                var asset = ScriptableObject.CreateInstance(FindType(assetType.GetString()));
                JsonElement fields;
                if (root.TryGetProperty("fields", out fields))
                {
                    SetMembers(asset, fields, null);
                }
                return asset;
            }
            var nodes = new List<KeyValuePair<GameObject, JsonElement>>();
            GameObject prefab = Build(root, null, nodes);
            // Fields are set once every object exists, so references inside the prefab resolve.
            foreach (var node in nodes)
            {
                JsonElement components;
                if (!node.Value.TryGetProperty("components", out components))
                {
                    continue;
                }
                foreach (JsonElement description in components.EnumerateArray())
                {
                    Component component = node.Key.GetComponent(FindType(description.GetProperty("type").GetString()));
                    JsonElement fields;
                    if (description.TryGetProperty("fields", out fields))
                    {
                        SetMembers(component, fields, prefab);
                    }
                }
            }
            return prefab;
        }

        private static GameObject Build(JsonElement node, Transform parent, List<KeyValuePair<GameObject, JsonElement>> nodes)
        {
            string name = node.TryGetProperty("name", out JsonElement nameElement) ? nameElement.GetString() : (parent == null ? "" : "GameObject");
            var go = new GameObject(name, true);
            if (node.TryGetProperty("active", out JsonElement active))
            {
                go.SetActive(active.GetBoolean());
            }
            if (node.TryGetProperty("layer", out JsonElement layer))
            {
                go.layer = layer.GetInt32();
            }
            if (node.TryGetProperty("tag", out JsonElement tag))
            {
                go.tag = tag.GetString();
            }
            if (node.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonElement description in components.EnumerateArray())
                {
                    Type type = FindType(description.GetProperty("type").GetString());
                    Component component = type == typeof(Transform) ? go.transform : go.AddComponent(type);
                    if (description.TryGetProperty("enabled", out JsonElement enabled))
                    {
                        PropertyInfo property = type.GetProperty("enabled");
                        if (property != null && property.CanWrite)
                        {
                            property.SetValue(component, enabled.GetBoolean());
                        }
                    }
                }
            }
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            nodes.Add(new KeyValuePair<GameObject, JsonElement>(go, node));
            if (node.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    Build(child, go.transform, nodes);
                }
            }
            return go;
        }

        private static Material ReadMaterial(JsonElement description)
        {
            var material = new Material(Shader.Find(description.GetProperty("shader").GetString()));
            if (description.TryGetProperty("name", out JsonElement name))
            {
                material.name = name.GetString();
            }
            if (description.TryGetProperty("floats", out JsonElement floats))
            {
                foreach (JsonProperty property in floats.EnumerateObject())
                {
                    material.SetFloat(property.Name, property.Value.GetSingle());
                }
            }
            if (description.TryGetProperty("colors", out JsonElement colors))
            {
                foreach (JsonProperty property in colors.EnumerateObject())
                {
                    material.SetColor(property.Name, (Color)Convert(property.Value, typeof(Color), null));
                }
            }
            return material;
        }

        /// <summary>A field of that name (any visibility, on the type or its bases), else a settable property.</summary>
        private static void SetMembers(object target, JsonElement fields, GameObject prefab)
        {
            foreach (JsonProperty property in fields.EnumerateObject())
            {
                FieldInfo field = null;
                // Any field of that name is set, whatever its visibility or attributes, and a
                // writable property is tried after that. Unity fills only serialized fields
                // (public or marked SerializeField) and never properties.
                for (Type t = target.GetType(); field == null && t != null; t = t.BaseType)
                {
                    field = t.GetField(property.Name, Members | BindingFlags.DeclaredOnly);
                }
                if (field != null)
                {
                    field.SetValue(target, Convert(property.Value, field.FieldType, prefab, field.GetValue(target)));
                    continue;
                }
                PropertyInfo member = target.GetType().GetProperty(property.Name, Members);
                if (member == null || !member.CanWrite)
                {
                    // A name with no matching member throws here, whereas Unity ignores serialized
                    // data that has no matching field.
                    throw new InvalidDataException("Resources: " + target.GetType().FullName + " has no member " + property.Name);
                }
                member.SetValue(target, Convert(property.Value, member.PropertyType, prefab, member.CanRead ? member.GetValue(target) : null));
            }
        }

        private static object Convert(JsonElement value, Type type, GameObject prefab, object current = null)
        {
            if (value.ValueKind == JsonValueKind.Null)
            {
                return null;
            }
            if (value.ValueKind == JsonValueKind.Object)
            {
                if (value.TryGetProperty("ref", out JsonElement reference))
                {
                    return Reference(reference.GetString(), type, prefab);
                }
                if (value.TryGetProperty("resource", out JsonElement resource))
                {
                    return Load(resource.GetString(), typeof(Object).IsAssignableFrom(type) ? type : typeof(Object));
                }
                if (typeof(UnityEventBase).IsAssignableFrom(type))
                {
                    var unityEvent = (UnityEventBase)(current ?? Activator.CreateInstance(type, true));
                    foreach (JsonElement call in value.GetProperty("calls").EnumerateArray())
                    {
                        bool hasArgument = call.TryGetProperty("arg", out JsonElement argument);
                        unityEvent.AddPersistentCall((Object)Reference(call.GetProperty("target").GetString(), typeof(Object), prefab),
                            call.GetProperty("method").GetString(), hasArgument, hasArgument ? Convert(argument, typeof(object), prefab) : null);
                    }
                    return unityEvent;
                }
                object instance = current != null && !type.IsValueType ? current : Activator.CreateInstance(type, true);
                SetMembers(instance, value, prefab);
                return instance;
            }
            if (value.ValueKind == JsonValueKind.Array)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = value.EnumerateArray().Select(item => Convert(item, element, prefab)).ToList();
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        array.SetValue(items[i], i);
                    }
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            if (value.ValueKind == JsonValueKind.String)
            {
                string text = value.GetString();
                return type.IsEnum ? Enum.Parse(type, text) : text;
            }
            if (value.ValueKind == JsonValueKind.True || value.ValueKind == JsonValueKind.False)
            {
                return value.GetBoolean();
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, value.GetInt32());
            }
            if (type == typeof(object))
            {
                return value.GetDouble();
            }
            return System.Convert.ChangeType(value.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>"a/b" (below the root; "" is the root) gives the object, or the component of the field's type; "a/b:Type" that component.</summary>
        private static object Reference(string path, Type type, GameObject prefab)
        {
            string typeName = null;
            int colon = path.LastIndexOf(':');
            if (colon >= 0)
            {
                typeName = path.Substring(colon + 1);
                path = path.Substring(0, colon);
            }
            Transform found = path.Length == 0 ? prefab.transform : prefab.transform.Find(path);
            if (found == null)
            {
                throw new InvalidDataException("Resources: no object " + path + " in prefab " + prefab.name);
            }
            if (typeName != null)
            {
                return found.GetComponent(FindType(typeName));
            }
            if (type == typeof(GameObject) || type == typeof(Object) || type == typeof(object))
            {
                return found.gameObject;
            }
            return found.GetComponent(type);
        }

        private static Type FindType(string fullName)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            if (type == null)
            {
                throw new InvalidDataException("Resources: no type " + fullName);
            }
            return type;
        }
    }
}
