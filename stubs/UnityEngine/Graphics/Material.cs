// Stand-in for Unity's Shader and Material: no GPU programs; a shader is a name (with the properties
// that Unity's built-in shaders of that name declare, and their defaults), a material keeps its
// properties, keywords, tags and render queue per name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Shader.Find makes a shader for any non-null name, where Unity returns null for a name it
    /// does not know. Only names starting Standard, Mobile/, Legacy Shaders/, Unlit/ or Skybox/ get
    /// declared properties, so any other shader declares none. A Material looks up a property first
    /// in its own per-type dictionaries and then in its shader's declared defaults.
    /// </summary>
    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        // Properties a shader declares, with their default values (float, Color or null for a texture).
        internal readonly Dictionary<string, object> declared = new Dictionary<string, object>();

        private Shader(string name)
        {
            this.name = name;
            Declare(name);
        }

        public int renderQueue { get; internal set; } = 2000;

        /// <summary>
        /// Gives the shader of that name; the stand-in has every shader a project names.
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            Shader shader;
            if (!shaders.TryGetValue(name, out shader))
            {
                shader = new Shader(name);
                shaders[name] = shader;
            }
            return shader;
        }

        private void Declare(string shaderName)
        {
            if (shaderName.StartsWith("Standard", StringComparison.Ordinal))
            {
                declared["_Color"] = Color.white;
                declared["_MainTex"] = null;
                declared["_Cutoff"] = 0.5f;
                declared["_Glossiness"] = 0.5f;
                declared["_GlossMapScale"] = 1f;
                declared["_SmoothnessTextureChannel"] = 0f;
                declared["_SpecularHighlights"] = 1f;
                declared["_GlossyReflections"] = 1f;
                declared["_BumpScale"] = 1f;
                declared["_BumpMap"] = null;
                declared["_Parallax"] = 0.02f;
                declared["_ParallaxMap"] = null;
                declared["_OcclusionStrength"] = 1f;
                declared["_OcclusionMap"] = null;
                declared["_EmissionColor"] = Color.black;
                declared["_EmissionMap"] = null;
                declared["_DetailMask"] = null;
                declared["_DetailAlbedoMap"] = null;
                declared["_DetailNormalMapScale"] = 1f;
                declared["_DetailNormalMap"] = null;
                declared["_UVSec"] = 0f;
                declared["_Mode"] = 0f;
                declared["_SrcBlend"] = 1f;
                declared["_DstBlend"] = 0f;
                declared["_ZWrite"] = 1f;
                if (shaderName.Contains("Specular"))
                {
                    declared["_SpecColor"] = new Color(0.2f, 0.2f, 0.2f, 1f);
                    declared["_SpecGlossMap"] = null;
                }
                else
                {
                    declared["_Metallic"] = 0f;
                    declared["_MetallicGlossMap"] = null;
                }
            }
            else if (shaderName.StartsWith("Mobile/", StringComparison.Ordinal) || shaderName.StartsWith("Legacy Shaders/", StringComparison.Ordinal))
            {
                declared["_MainTex"] = null;
                if (shaderName.Contains("Bump"))
                {
                    declared["_BumpMap"] = null;
                }
                if (shaderName.Contains("Specular"))
                {
                    declared["_Shininess"] = 0.078125f;
                }
            }
            else if (shaderName.StartsWith("Unlit/", StringComparison.Ordinal))
            {
                declared["_MainTex"] = null;
                if (shaderName.Contains("Color"))
                {
                    declared["_Color"] = Color.white;
                }
                if (shaderName.Contains("Cutout"))
                {
                    declared["_Cutoff"] = 0.5f;
                }
                if (shaderName.Contains("Transparent"))
                {
                    renderQueue = 3000;
                }
            }
            else if (shaderName.StartsWith("Skybox/", StringComparison.Ordinal))
            {
                declared["_Tint"] = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                declared["_Exposure"] = 1f;
                declared["_Rotation"] = 0f;
            }
        }
    }

    public class Material : Object
    {
        private Shader materialShader;
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        private readonly List<string> keywords = new List<string>();
        private int customRenderQueue = -1;

        public Material(Shader shader)
        {
            materialShader = shader;
            name = "";
        }

        public Material(Material source)
        {
            materialShader = source.materialShader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader
        {
            get { return materialShader; }
            set { materialShader = value; }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public int renderQueue
        {
            get { return customRenderQueue >= 0 ? customRenderQueue : (materialShader != null ? materialShader.renderQueue : 2000); }
            set { customRenderQueue = value; }
        }

        public string[] shaderKeywords
        {
            get { return keywords.ToArray(); }
            set
            {
                keywords.Clear();
                if (value != null)
                {
                    keywords.AddRange(value.Distinct());
                }
            }
        }

        public bool HasProperty(string propertyName)
        {
            // This also gives true for any property that was merely set on the material, even one
            // the shader does not declare. Unity checks only the shader's properties.
            return floats.ContainsKey(propertyName) || colors.ContainsKey(propertyName) || vectors.ContainsKey(propertyName)
                || textures.ContainsKey(propertyName) || (materialShader != null && materialShader.declared.ContainsKey(propertyName));
        }

        public float GetFloat(string propertyName)
        {
            float value;
            if (floats.TryGetValue(propertyName, out value))
            {
                return value;
            }
            object declaredValue = Declared(propertyName);
            return declaredValue is float ? (float)declaredValue : 0f;
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        // As in Unity, integer properties are floats underneath.
        public int GetInt(string propertyName)
        {
            return (int)GetFloat(propertyName);
        }

        public void SetInt(string propertyName, int value)
        {
            SetFloat(propertyName, value);
        }

        public Color GetColor(string propertyName)
        {
            Color value;
            if (colors.TryGetValue(propertyName, out value))
            {
                return value;
            }
            Vector4 vector;
            if (vectors.TryGetValue(propertyName, out vector))
            {
                return vector;
            }
            object declaredValue = Declared(propertyName);
            return declaredValue is Color ? (Color)declaredValue : new Color(0f, 0f, 0f, 0f);
        }

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
            vectors.Remove(propertyName);
        }

        public Vector4 GetVector(string propertyName)
        {
            Vector4 value;
            if (vectors.TryGetValue(propertyName, out value))
            {
                return value;
            }
            if (colors.ContainsKey(propertyName) || Declared(propertyName) is Color)
            {
                return GetColor(propertyName);
            }
            return Vector4.zero;
        }

        public void SetVector(string propertyName, Vector4 value)
        {
            vectors[propertyName] = value;
            colors.Remove(propertyName);
        }

        public Texture GetTexture(string propertyName)
        {
            Texture value;
            return textures.TryGetValue(propertyName, out value) ? value : null;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            textures[propertyName] = value;
        }

        public void EnableKeyword(string keyword)
        {
            if (!keywords.Contains(keyword))
            {
                keywords.Add(keyword);
            }
        }

        public void DisableKeyword(string keyword)
        {
            keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return keywords.Contains(keyword);
        }

        public void SetOverrideTag(string tag, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                tags.Remove(tag);
            }
            else
            {
                tags[tag] = value;
            }
        }

        public string GetTag(string tag, bool searchFallbacks)
        {
            return GetTag(tag, searchFallbacks, "");
        }

        public string GetTag(string tag, bool searchFallbacks, string defaultValue)
        {
            string value;
            // Only tags set through SetOverrideTag are seen, and searchFallbacks is ignored. Unity
            // also returns the shader's own tags.
            return tags.TryGetValue(tag, out value) ? value : defaultValue;
        }

        public void CopyPropertiesFromMaterial(Material source)
        {
            Copy(source.floats, floats);
            Copy(source.colors, colors);
            Copy(source.vectors, vectors);
            Copy(source.textures, textures);
            Copy(source.textureOffsets, textureOffsets);
            Copy(source.textureScales, textureScales);
            Copy(source.tags, tags);
            keywords.Clear();
            keywords.AddRange(source.keywords);
            customRenderQueue = source.customRenderQueue;
        }

        public bool SetPass(int pass)
        {
            // Nothing is activated for rendering, and every pass index gives true.
            return true;
        }

        private object Declared(string propertyName)
        {
            object value = null;
            if (materialShader != null)
            {
                materialShader.declared.TryGetValue(propertyName, out value);
            }
            return value;
        }

        internal override Object CloneObject()
        {
            return new Material(this);
        }

        private static void Copy<T>(Dictionary<string, T> source, Dictionary<string, T> target)
        {
            target.Clear();
            foreach (var pair in source)
            {
                target[pair.Key] = pair.Value;
            }
        }
    }
}
