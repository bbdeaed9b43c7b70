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
            material.EnableKeyword("_ALPHABLEND_ON");

            MaterialUtility.MaterialChanged(material, MaterialUtility.DetermineWorkflow(material));

            Assert.Equal(srcBlend, material.GetInt("_SrcBlend"));
            Assert.Equal(dstBlend, material.GetInt("_DstBlend"));
            Assert.Equal(zWrite, material.GetInt("_ZWrite"));
            Assert.Equal(mode == BlendMode.Opaque ? "" : mode == BlendMode.Cutout ? "TransparentCutout" : "Transparent", material.GetTag("RenderType", false));
            foreach (var alphaKeyword in AlphaKeywords)
            {
                Assert.Equal(alphaKeyword == keyword, material.IsKeywordEnabled(alphaKeyword));
            }
        }

        [Theory]
        [InlineData(ShaderConsts._SpecGlossMap, ShaderConsts._SpecColor, WorkflowMode.Specular, "_SPECGLOSSMAP")]
        [InlineData(ShaderConsts._MetallicGlossMap, ShaderConsts._Metallic, WorkflowMode.Metallic, "_METALLICGLOSSMAP")]
        [InlineData(ShaderConsts._MetallicGlossMap, null, WorkflowMode.Dielectric, null)]
        public void WorkflowAndMapKeywordsFollowProperties(string map, string value, WorkflowMode workflow, string keyword)
        {
            var material = new Material(Shader.Find(ShaderNames.StandardSpecular));
            material.SetTexture(map, new Texture2D(2, 2));
            material.SetTexture(ShaderConsts._BumpMap, new Texture2D(2, 2));
            if (value == ShaderConsts._SpecColor)
            {
                material.SetColor(value, Color.white);
            }
            else if (value != null)
            {
                material.SetFloat(value, 1);
            }

            var determined = MaterialUtility.DetermineWorkflow(material);
            MaterialUtility.MaterialChanged(material, determined);

            Assert.Equal(workflow, determined);
            Assert.True(material.IsKeywordEnabled("_NORMALMAP"));
            Assert.Equal(keyword == "_SPECGLOSSMAP", material.IsKeywordEnabled("_SPECGLOSSMAP"));
            Assert.Equal(keyword == "_METALLICGLOSSMAP", material.IsKeywordEnabled("_METALLICGLOSSMAP"));
        }
    }
}
