/*
 * Walks a GameObject hierarchy and turns it into an Object3DDataContainer, recording each node's
 * world transform, mesh arrays and materials and recursing into children in transform order.
 * Materials and textures are deduplicated into the container's shared dictionaries, which live in
 * ResultContainer for the length of one CreateFromGameObject call. Each texture is hashed from its
 * raw data and then compressed by the platform compressor chosen in the constructor from
 * TargetPlatform.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Renranix.MaterialUtility;
using Renranix.TextureCompressor;
using UnityEngine;
using Utils;

namespace Renranix.SmartObject
{
    internal abstract class SELVIRIOCreatorBase : ITBSOCreator
    {
        /// <summary>
        /// The base constructor reads this before any subclass constructor body runs, so an
        /// override must not depend on subclass instance state.
        /// </summary>
        protected abstract Platform TargetPlatform { get; }

        /// <summary>
        /// Each CreateFromGameObject call replaces this, and the material and texture helpers write
        /// into it, so they only work during that call.
        /// </summary>
        protected Object3DDataContainer ResultContainer { get; private set; }

        protected virtual ITextureCompressor TextureCompressor { get; set; }

        protected SELVIRIOCreatorBase()
        {
            var texCompressorService = ServiceLocator.Instance.GetService<IPlatformSpecificService<ITextureCompressor>>();
            TextureCompressor = texCompressorService.Get(TargetPlatform);
        }

        public Object3DDataContainer CreateFromGameObject(GameObject gameObject)
        {
            // A fresh container on each call means materials and textures are deduplicated within
            // one capture only.
            ResultContainer = new Object3DDataContainer();
            ResultContainer.Materials = new Dictionary<string, MaterialData>();
            ResultContainer.Textures = new Dictionary<string, TextureData>();

            ResultContainer.ObjectData = CreateObject3DDataFromGameObject(gameObject);
            return ResultContainer;
        }

        /// <summary>
        /// Depth-first: a node's own materials enter the container before any child's, and Children
        /// keeps the order of the transform's child list.
        /// </summary>
        protected virtual Object3DData CreateObject3DDataFromGameObject(GameObject obj)
        {
            var result = new Object3DData();
            result.Name = obj.name;
            result.Transform = CreateTransformDataForGameObject(obj);
            result.Mesh = CreateMesh3DDataFromGameObject(obj);
            result.Materials = CreateMaterialDatasFromGameObject(obj);

            var childrenList = new List<Object3DData>();

            foreach (Transform tChild in obj.transform)
            {
                childrenList.Add(CreateObject3DDataFromGameObject(tChild.gameObject));
            }

            result.Children = childrenList.ToArray();

            return result;
        }

        protected virtual TransformData CreateTransformDataForGameObject(GameObject obj)
        {
            // Captures world-space position, rotation and lossy scale rather than local values,
            // for children as well as the root.
            var data = new TransformData
            {
                position = obj.transform.position,
                rotation = obj.transform.rotation,
                scale = obj.transform.lossyScale
            };
            return data;
        }

        /// <summary>
        /// Returns null when there is no MeshFilter or it has no shared mesh, so Object3DData.Mesh
        /// can be null.
        /// </summary>
        protected virtual Mesh3DData CreateMesh3DDataFromGameObject(GameObject obj)
        {
            var objMesh = obj.GetComponent<MeshFilter>();
            if (objMesh == null)
            {
                return null;
            }

            if (objMesh.sharedMesh == null)
            {
                return null;
            }

            Mesh originalMesh = objMesh.sharedMesh;
            var mesh3D = new Mesh3DData();

            mesh3D.Vertices = originalMesh.vertices;
            mesh3D.UVs = originalMesh.uv;
            mesh3D.Normals = originalMesh.normals;
            mesh3D.Tangents = originalMesh.tangents;

            // Submesh i is stored at index i, so TrianglesLst lines up one to one with the source
            // mesh's submeshes.
            for (int i = 0; i < originalMesh.subMeshCount; i++)
            {
                mesh3D.SetTriangles(originalMesh.GetTriangles(i), i);
            }
            return mesh3D;
        }

        protected virtual string CalculateTextureHash(Texture2D texture)
        {
            // SHA-1 yields a 20-byte digest that Base64 turns into a 28-character key; the same
            // raw data in the same format gives the same key, whatever the texture's name.
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                return System.Convert.ToBase64String(sha1.ComputeHash(texture.GetRawTextureData()));
            }
        }

        protected virtual TextureData CreateTextureData(Texture2D texture, bool normalMap = false)
        {
            var tData = new TextureData();
            tData.Name = texture.name;
            
            // The hash is taken from the source texture before compression, so it identifies the
            // input rather than the output bytes.
            tData.ByteHash = CalculateTextureHash(texture);

            // Compression runs for every texture slot, including ones whose hash the container
            // already holds.
            var ctex = TextureCompressor.GetCompressedTexture(texture, normalMap);

            tData.Width = ctex.Width;
            tData.Height = ctex.Height;
            tData.RawBytes = ctex.RawBytes;

            tData.Format = (int)ctex.Format;
            return tData;
        }

        /// <summary>
        /// Materials are identified by the decimal string of GetHashCode. The returned IDs keep the
        /// renderer's slot order, and a repeated material yields repeated IDs while the container
        /// stores it only once. An empty slot is skipped.
        /// </summary>
        protected virtual string[] CreateMaterialDatasFromGameObject(GameObject obj)
        {
            var resultMaterialIDs = new List<string>();

            Renderer objRenderer = obj.GetComponent<Renderer>();
            if (objRenderer != null)
            {
                MaterialData m;
                foreach (Material material in objRenderer.sharedMaterials)
                {
                    if (material == null) continue;
                    resultMaterialIDs.Add(material.GetHashCode().ToString());

                    if (!ResultContainer.Materials.ContainsKey(material.GetHashCode().ToString()))
                    {
                        m = CreateMaterialDataFromMaterial(material);
                        ResultContainer.Materials.Add(material.GetHashCode().ToString(), m);
                    }

                }
            }

            return resultMaterialIDs.ToArray();
        }

        protected virtual MaterialData CreateMaterialDataFromMaterial(Material mat)
        {
            var materialdata = new MaterialData();
            materialdata.Name = mat.name;
            materialdata.ShaderName = mat.shader.name;

            // Each public field of ShaderConsts is read as a static string property name and must
            // carry a ShaderType attribute; without one the lookup returns null and reading Type
            // throws.
            var shaderConsts = typeof(ShaderConsts).GetFields();
            
            foreach (var constField in shaderConsts)
            {
                var shaderPropertyName = (string)constField.GetValue(null);

                var fieldType = ((ShaderType)System.Attribute.GetCustomAttribute(constField, typeof(ShaderType))).Type;

                // A value is recorded only when the material's shader has the property; a name
                // listed twice under the same type makes Dictionary.Add throw.
                if (fieldType == typeof(float) && mat.HasProperty(shaderPropertyName))
                    materialdata.ShaderFloats.Add(shaderPropertyName, mat.GetFloat(shaderPropertyName));

                else if (fieldType == typeof(int) && mat.HasProperty(shaderPropertyName))
                    materialdata.ShaderInts.Add(shaderPropertyName, mat.GetInt(shaderPropertyName));

                else if (fieldType == typeof(Vector4) && mat.HasProperty(shaderPropertyName))
                    materialdata.ShaderVector4s.Add(shaderPropertyName, mat.GetVector(shaderPropertyName));

                else if (fieldType == typeof(Color) && mat.HasProperty(shaderPropertyName))
                    materialdata.ShaderColors.Add(shaderPropertyName, mat.GetColor(shaderPropertyName));

                else if (fieldType == typeof(Texture2D) && mat.HasProperty(shaderPropertyName))
                {
                    // An empty slot returns null and is skipped; a texture here that is not a
                    // Texture2D makes the cast throw.
                    var tex = (Texture2D)mat.GetTexture(shaderPropertyName);
                    if (tex != null)
                    {
                        // The normal-map flag is taken from the field's name in ShaderConsts, not
                        // from the property string it holds.
                        TextureData tData = CreateTextureData(tex, constField.Name == "_BumpMap");
                        materialdata.ShaderTexturesHashes.Add(shaderPropertyName, tData.ByteHash);

                        // Textures with identical raw data share one container entry, even across
                        // different materials or slots.
                        if (!ResultContainer.Textures.ContainsKey(tData.ByteHash))
                        {
                            ResultContainer.Textures.Add(tData.ByteHash, tData);
                        }
                    }
                }
            }
            return materialdata;
        }
    }
}
