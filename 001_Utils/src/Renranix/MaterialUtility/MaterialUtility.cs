/*
 * Mirrors in code what the Standard shader's inspector does when a material changes.
 * DetermineWorkflow picks a workflow from the properties the shader exposes. MaterialChanged runs
 * after the caller has set _Mode, the textures and the colours, and turns those values into blend
 * factors, depth writing, render queue and shader keywords. The workflow passed in decides which
 * map keyword is touched, so the result of DetermineWorkflow is the usual argument.
 * ConvertToNormalTexture stands apart: it copies pixels into a new texture and leaves the source
 * unchanged.
 */
using UnityEngine;

namespace Renranix.MaterialUtility
{
    /// <summary>
    /// Sets a material's render state and keywords after its properties are set from code, as the
    /// Standard shader's inspector does in the editor, and lays out normal maps for DXT5.
    /// </summary>
    public static class MaterialUtility
    {
        // UnityEngine.Rendering.BlendMode values
        private const int BlendZero = 0;
        private const int BlendOne = 1;
        private const int BlendSrcAlpha = 5;
        private const int BlendOneMinusSrcAlpha = 10;

        // UnityEngine.Rendering.RenderQueue values
        private const int RenderQueueFromShader = -1;
        private const int RenderQueueAlphaTest = 2450;
        private const int RenderQueueTransparent = 3000;

        /// <summary>
        /// Specular when the material has the specular map and colour, Metallic when it has the
        /// metallic map and value, else Dielectric.
        /// </summary>
        public static WorkflowMode DetermineWorkflow(Material material)
        {
            // Specular is checked first, so a material exposing both sets of properties counts as
            // Specular.
            if (material.HasProperty(ShaderConsts._SpecGlossMap) && material.HasProperty(ShaderConsts._SpecColor))
            {
                return WorkflowMode.Specular;
            }

            if (material.HasProperty(ShaderConsts._MetallicGlossMap) && material.HasProperty(ShaderConsts._Metallic))
            {
                return WorkflowMode.Metallic;
            }

            return WorkflowMode.Dielectric;
        }

        /// <summary>
        /// Sets blending, depth writing, render queue and alpha keywords from _Mode, then the map
        /// keywords from the textures the material holds.
        /// </summary>
        public static void MaterialChanged(Material material, WorkflowMode workflowMode)
        {
            // _Mode is stored as a float and cast to the enum. A value matching none of the four
            // cases skips the switch and leaves blend state and queue as they were, while the
            // keyword steps below still run and turn all three alpha keywords off.
            var blendMode = (BlendMode)material.GetFloat(ShaderConsts._Mode);

            switch (blendMode)
            {
                case BlendMode.Opaque:
                    // An empty tag value removes the override, so the shader's own RenderType
                    // applies.
                    material.SetOverrideTag("RenderType", "");
                    material.SetInt("_SrcBlend", BlendOne);
                    material.SetInt("_DstBlend", BlendZero);
                    material.SetInt("_ZWrite", 1);
                    // -1 takes the queue from the shader again, undoing a queue set earlier for
                    // another mode.
                    material.renderQueue = RenderQueueFromShader;
                    break;
                // Cutout keeps opaque blending and depth writes; pixels are discarded by the alpha
                // test enabled through _ALPHATEST_ON below.
                case BlendMode.Cutout:
                    material.SetOverrideTag("RenderType", "TransparentCutout");
                    material.SetInt("_SrcBlend", BlendOne);
                    material.SetInt("_DstBlend", BlendZero);
                    material.SetInt("_ZWrite", 1);
                    material.renderQueue = RenderQueueAlphaTest;
                    break;
                // Fade scales colour by source alpha and turns depth writes off so surfaces behind
                // stay visible. It is drawn in the transparent queue, after opaque geometry.
                case BlendMode.Fade:
                    material.SetOverrideTag("RenderType", "Transparent");
                    material.SetInt("_SrcBlend", BlendSrcAlpha);
                    material.SetInt("_DstBlend", BlendOneMinusSrcAlpha);
                    material.SetInt("_ZWrite", 0);
                    material.renderQueue = RenderQueueTransparent;
                    break;
                // Transparent differs from Fade only in the source factor One, the
                // premultiplied-alpha form paired with _ALPHAPREMULTIPLY_ON.
                case BlendMode.Transparent:
                    material.SetOverrideTag("RenderType", "Transparent");
                    material.SetInt("_SrcBlend", BlendOne);
                    material.SetInt("_DstBlend", BlendOneMinusSrcAlpha);
                    material.SetInt("_ZWrite", 0);
                    material.renderQueue = RenderQueueTransparent;
                    break;
            }

            // Each alpha keyword follows one mode, so at most one of the three is on; Opaque turns
            // all three off.
            SetKeyword(material, "_ALPHATEST_ON", blendMode == BlendMode.Cutout);
            SetKeyword(material, "_ALPHABLEND_ON", blendMode == BlendMode.Fade);
            SetKeyword(material, "_ALPHAPREMULTIPLY_ON", blendMode == BlendMode.Transparent);

            // A _BumpMap property that exists but holds no texture counts as absent, so the
            // keyword turns off.
            SetKeyword(material, "_NORMALMAP", HasTexture(material, ShaderConsts._BumpMap));
            // Only the given workflow's map keyword is written. The other one, and both under
            // Dielectric, keep whatever state they had.
            if (workflowMode == WorkflowMode.Specular)
            {
                SetKeyword(material, "_SPECGLOSSMAP", HasTexture(material, ShaderConsts._SpecGlossMap));
            }
            else if (workflowMode == WorkflowMode.Metallic)
            {
                SetKeyword(material, "_METALLICGLOSSMAP", HasTexture(material, ShaderConsts._MetallicGlossMap));
            }

            // Without an _EmissionColor property black is used, so _EMISSION turns off. Alpha is
            // ignored, e.g. (0, 0, 0.1, 0) enables it.
            var emission = material.HasProperty(ShaderConsts._EmissionColor) ? material.GetColor(ShaderConsts._EmissionColor) : Color.black;
            SetKeyword(material, "_EMISSION", emission.r > 0 || emission.g > 0 || emission.b > 0);

            // If the shader lacks the channel property, the albedo-alpha keyword is left untouched
            // rather than turned off.
            if (material.HasProperty(ShaderConsts._SmoothnessTextureChannel))
            {
                SetKeyword(material, "_SMOOTHNESS_TEXTURE_ALBEDO_CHANNEL_A",
                    (SmoothnessMapChannel)material.GetFloat(ShaderConsts._SmoothnessTextureChannel) == SmoothnessMapChannel.AlbedoAlpha);
            }
        }

        /// <summary>
        /// Returns a new RGBA32 texture in the DXT5 normal-map layout: X in alpha, Y in the colour
        /// channels.
        /// </summary>
        public static Texture2D ConvertToNormalTexture(Texture2D texture, bool mipChain)
        {
            // Reads only the top mip level; GetPixels throws if the source texture isn't readable.
            var pixels = texture.GetPixels();
            for (int i = 0; i < pixels.Length; i++)
            {
                var c = pixels[i];
                // Red moves to alpha and green fills all three colour channels; blue and the old
                // alpha are dropped, e.g. (0.2, 0.8, 1, 1) becomes (0.8, 0.8, 0.8, 0.2).
                pixels[i] = new Color(c.g, c.g, c.g, c.r);
            }

            var result = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, mipChain);
            result.SetPixels(pixels);
            // Same size as the source, so the array fills level 0 exactly. Apply uploads it and,
            // by default, rebuilds any further mip levels from level 0.
            result.Apply();
            return result;
        }

        private static bool HasTexture(Material material, string name)
        {
            // HasProperty comes first, so a shader without the slot reports false instead of being
            // asked for a missing property.
            return material.HasProperty(name) && material.GetTexture(name) != null;
        }

        private static void SetKeyword(Material material, string keyword, bool state)
        {
            if (state)
            {
                material.EnableKeyword(keyword);
            }
            else
            {
                material.DisableKeyword(keyword);
            }
        }
    }
}
