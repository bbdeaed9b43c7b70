/*
 * Keeps Unity shader names and material property keys as string constants, so material code refers
 * to them by constant instead of by repeated literals. ShaderNames holds shader names.
 * ShaderConsts holds property names, and each one is tagged with the type of value stored under
 * it.
 */
namespace Renranix.MaterialUtility
{
    /// <summary>
    /// Each value is the name of a Unity built-in shader, written as a lookup by shader name
    /// expects it.
    /// </summary>
    public static class ShaderNames
    {
        public const string MobileDiffuse = "Mobile/Diffuse";
        public const string MobileDiffuseBump = "Mobile/Bumped Diffuse";
        public const string MobileDiffuseBumpSpecular = "Mobile/Bumped Specular";
        /// <summary>
        /// The metallic variant of the Standard shader is named plainly "Standard", while the
        /// specular variant carries its setup suffix in the name.
        /// </summary>
        public const string StandardMetallic = "Standard"; // "Standard (Metallic setup)"
        public const string StandardSpecular = "Standard (Specular setup)";
    }

    public static class ShaderConsts
    {
        /// <summary>
        /// Unity's Standard shader keeps its blend mode under _Mode as a float, not as an int or
        /// enum, hence the float tag.
        /// </summary>
        [ShaderType(typeof(float))]
        public const string _Mode = "_Mode";

        [ShaderType(typeof(UnityEngine.Color))]
        public const string _Color              = "_Color";
        [ShaderType(typeof(UnityEngine.Texture2D))]
        public const string _MainTex            = "_MainTex";
        /// <summary>
        /// This is the alpha threshold for cutout rendering: fragments whose alpha falls below it
        /// are discarded.
        /// </summary>
        [ShaderType(typeof(float))]
        public const string _Cutoff = "_Cutoff";
        [ShaderType(typeof(UnityEngine.Texture2D))]
        public const string _MetallicGlossMap   = "_MetallicGlossMap";
        [ShaderType(typeof(UnityEngine.Texture2D))]
        public const string _SpecGlossMap       = "_SpecGlossMap";
        [ShaderType(typeof(float))]
        public const string _Metallic           = "_Metallic";
        [ShaderType(typeof(UnityEngine.Color))]
        public const string _SpecColor          = "_SpecColor";
        [ShaderType(typeof(float))]
        public const string _Glossiness         = "_Glossiness";
        [ShaderType(typeof(float))]
        public const string _GlossMapScale      = "_GlossMapScale";
        /// <summary>
        /// This is stored as a float even though it selects a texture channel. Unity's Standard
        /// shader reads 0 as the metallic or specular map alpha and 1 as the albedo alpha.
        /// </summary>
        [ShaderType(typeof(float))]
        public const string _SmoothnessTextureChannel = "_SmoothnessTextureChannel";
        [ShaderType(typeof(UnityEngine.Texture2D))]
        public const string _BumpMap = "_BumpMap";
        [ShaderType(typeof(float))]
        public const string _BumpScale          = "_BumpScale";
        [ShaderType(typeof(UnityEngine.Texture2D))]
        public const string _OcclusionMap       = "_OcclusionMap";
        [ShaderType(typeof(float))]
        public const string _OcclusionStrength  = "_OcclusionStrength";
        [ShaderType(typeof(UnityEngine.Texture2D))]
        public const string _EmissionMap        = "_EmissionMap";
        [ShaderType(typeof(UnityEngine.Color))]
        public const string _EmissionColor = "_EmissionColor";
        [ShaderType(typeof(float))]
        public const string _Shininess = "_Shininess";
        /// <summary>
        /// Unity fills this per texture property: xy holds the tiling scale of _MainTex and zw its
        /// offset, which is why it is a Vector4.
        /// </summary>
        [ShaderType(typeof(UnityEngine.Vector4))]
        public const string _MainTex_ST = "_MainTex_ST";
    }
}
