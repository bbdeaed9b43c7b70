/*
 * Checks that MaterialUtility sets blend factors, depth writing, the RenderType tag and shader
 * keywords to match a material's blend mode. It also checks that the workflow is picked from the
 * shader and that only that workflow's gloss-map keyword is turned on. Each case builds a fresh
 * material from a named shader, so no state carries over between cases.
 */
using Renranix.MaterialUtility;
using UnityEngine;
using Xunit;

namespace Tests.SmartObject
{
    public class MaterialUtilityTests
    {
        private static readonly string[] AlphaKeywords = { "_ALPHATEST_ON", "_ALPHABLEND_ON", "_ALPHAPREMULTIPLY_ON" };

        [Theory]
        [InlineData(BlendMode.Opaque, 1, 0, 1, null)]
        [InlineData(BlendMode.Cutout, 1, 0, 1, "_ALPHATEST_ON")]
        [InlineData(BlendMode.Fade, 5, 10, 0, "_ALPHABLEND_ON")]
        [InlineData(BlendMode.Transparent, 1, 10, 0, "_ALPHAPREMULTIPLY_ON")]
        public void BlendStateFollowsMode(BlendMode mode, int srcBlend, int dstBlend, int zWrite, string keyword)
        {
            var material = new Material(Shader.Find(ShaderNames.StandardMetallic));
            material.SetFloat(ShaderConsts._Mode, (float)mode);
            // Turned on beforehand, so every mode except Fade shows that MaterialChanged clears a
            // keyword left over from another mode.
            material.EnableKeyword("_ALPHABLEND_ON");

            MaterialUtility.MaterialChanged(material, MaterialUtility.DetermineWorkflow(material));

            Assert.Equal(srcBlend, material.GetInt("_SrcBlend"));
            Assert.Equal(dstBlend, material.GetInt("_DstBlend"));
            Assert.Equal(zWrite, material.GetInt("_ZWrite"));
            // Opaque expects no RenderType tag at all, which GetTag reports as an empty string
            // when fallbacks are not searched.
            Assert.Equal(mode == BlendMode.Opaque ? "" : mode == BlendMode.Cutout ? "TransparentCutout" : "Transparent", material.GetTag("RenderType", false));
            foreach (var alphaKeyword in AlphaKeywords)
            {
                // Exactly one alpha keyword is on for each mode, and none for Opaque.
                Assert.Equal(alphaKeyword == keyword, material.IsKeywordEnabled(alphaKeyword));
            }
        }

        [Theory]
        [InlineData(ShaderNames.StandardSpecular, ShaderConsts._SpecGlossMap, WorkflowMode.Specular)]
        [InlineData(ShaderNames.StandardMetallic, ShaderConsts._MetallicGlossMap, WorkflowMode.Metallic)]
        [InlineData(ShaderNames.MobileDiffuseBump, null, WorkflowMode.Dielectric)]
        public void WorkflowAndMapKeywordsFollowShaderProperties(string shader, string glossMap, WorkflowMode workflow)
        {
            var material = new Material(Shader.Find(shader));
            // Every case gets a bump map, so _NORMALMAP must be on whatever the workflow.
            material.SetTexture(ShaderConsts._BumpMap, new Texture2D(2, 2));
            if (glossMap != null)
            {
                // The MobileDiffuseBump case gets no gloss map, and neither gloss keyword may be
                // on for it.
                material.SetTexture(glossMap, new Texture2D(2, 2));
            }

            var determined = MaterialUtility.DetermineWorkflow(material);
            MaterialUtility.MaterialChanged(material, determined);

            Assert.Equal(workflow, determined);
            Assert.True(material.IsKeywordEnabled("_NORMALMAP"));
            Assert.Equal(workflow == WorkflowMode.Specular, material.IsKeywordEnabled("_SPECGLOSSMAP"));
            Assert.Equal(workflow == WorkflowMode.Metallic, material.IsKeywordEnabled("_METALLICGLOSSMAP"));
        }
    }
}
