/*
 * Draws the preview model by hand with substitute shaders instead of letting the camera render it.
 * Init hooks a post-render callback and empties the camera's culling mask. After each camera
 * render, the locator's first child is drawn once per material slot, with that slot's replacement
 * shader from ShaderSubstitution swapped into the material for the draw. Each object's shader list
 * is built once and cached.
 */
using UnityEngine;
using System.Collections.Generic;
using Renranix.Utils;

namespace Renranix
{
    class SmartTabModelPreviewShaders : SmartTabModelPreviewRendererBase
    {
        /// <summary>
        /// Keyed by GameObject; an entry is built on the first draw and is not rebuilt afterwards.
        /// </summary>
        protected Dictionary<GameObject, List<ShaderData>> objectShaders = new Dictionary<GameObject, List<ShaderData>>(16);

        protected class ShaderData
        {
            public Shader shaderOriginal;
            public Shader shaderSubstitution;
            public int originalIdx;
            /// <summary>
            /// Sort key for the drawing order, taken from the replacement shader rather than from
            /// the material.
            /// </summary>
            public int renderQueue
            {
                get { return shaderSubstitution.renderQueue; }
            }
        }


        protected override void Init()
        {
            var cc = cam.GetComponent<CameraCallbacks>();
            cc.OnPostRenderAction += OnPostRender;
            // A zero culling mask keeps the camera from drawing any scene layer, so only the
            // manual draw appears.
            cam.cullingMask = 0;
        }

        public void OnPostRender()
        {
            RenderMeshWithShader();
        }

        void RenderMeshWithShader()
        {
            if (objectLocator.childCount == 0) return;

            Mesh originMesh = objectLocator.GetChild(0).GetComponent<MeshFilter>().sharedMesh;
            Renderer rend = objectLocator.GetChild(0).GetComponent<Renderer>();

            // Renderer.materials returns per-renderer material instances, so the shader swaps
            // below leave shared material assets alone.
            Material[] originalMaterials = rend.materials;

            Vector3 position = objectLocator.GetChild(0).transform.position;
            Quaternion rotation = objectLocator.GetChild(0).transform.rotation;
            Vector3 scale = objectLocator.GetChild(0).transform.lossyScale;
            // DrawMeshNow takes an explicit matrix, so the model's world transform is rebuilt
            // here.
            Matrix4x4 matrix = Matrix4x4.TRS(position, rotation, scale);

            List<ShaderData> shadersData = GetShadersForObject(objectLocator.GetChild(0).gameObject);

            int originalMatsNum = originMesh.subMeshCount;
            int arrayLength = originalMaterials.Length;

            int idx;
            Material material;
            foreach (ShaderData s in shadersData)
            {
                idx = s.originalIdx;
                // Slots beyond the mesh's submesh count or the materials array are skipped: three
                // materials on a two-submesh mesh draw only slots 0 and 1.
                if (idx < originalMatsNum && idx < arrayLength)
                {
                    material = originalMaterials[idx];

                    material.shader = s.shaderSubstitution;
                    // SetPass activates the material with the substitute shader for the immediate
                    // draw. The original shader is restored right after, so the material is left
                    // as it was found.
                    material.SetPass(0);
                    Graphics.DrawMeshNow(originMesh, matrix, idx);

                    material.shader = s.shaderOriginal;
                }
            }
        }

        void PrintShadersKeyword(Material mat)
        {
            string res = "";
            bool enabled;
            foreach (string k in mat.shaderKeywords)
            {
                enabled = mat.IsKeywordEnabled(k);
                res += ("," + k + ":" + enabled);
            }
        }

        protected List<ShaderData> GetShadersForObject(GameObject go)
        {
            List<ShaderData> shaders;
            bool exist = objectShaders.TryGetValue(go, out shaders);
            if (!exist)
            {
                shaders = CreateShadersForObject(go);
                objectShaders[go] = shaders;
            }
            return shaders;
        }

        protected List<ShaderData> CreateShadersForObject(GameObject go)
        {
            // Reads the renderer of the locator's first child, the same object
            // RenderMeshWithShader passes in.
            Renderer rend = objectLocator.GetChild(0).GetComponent<Renderer>();
            Material[] origMats = rend.materials;

            List<ShaderData> substitutions = new List<ShaderData>(origMats.Length);

            for (int i = 0; i < origMats.Length; i++)
            {
                Material originalMaterial = origMats[i];

                ShaderData st = new ShaderData();
                st.originalIdx = i;
                st.shaderOriginal = originalMaterial.shader;

                st.shaderSubstitution = ShaderSubstitution.GetReplacementShader(originalMaterial);

                substitutions.Add(st);
            }

            // Ascending render queue draws lower queues first, so a slot at 2000 is drawn before
            // one at 3000.
            substitutions.Sort((a, b) => a.renderQueue.CompareTo(b.renderQueue));

            return substitutions;
        }
    }
}
