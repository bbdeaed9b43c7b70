/*
 * Builds a Unity GameObject hierarchy from an Object3DDataContainer, spreading the work over
 * frames by yielding idle steps to a JobScheduler. Textures are created first and cached by key.
 * Materials are built next and look their textures up in that cache. Last comes the object tree,
 * whose renderers look materials up by name. Both caches are instance fields that outlive a call,
 * so one creator reused for several containers shares them.
 */
namespace Renranix.SmartObject
{
    using UnityEngine;
    using System.Collections.Generic;
    using System.Collections;
    using global::Utils;
    using Utils = global::Utils;
    using Logging;
    using MaterialUtility;

    class GameObjectCreator : IGameObjectCreator
    {
        private static UnityEngine.ILogger logger = LoggerFactory.Get(typeof(GameObjectCreator));

        private Dictionary<string, Texture2D>  unityTextures = new Dictionary<string, Texture2D>();
        private Dictionary<string, Material>   unityMaterials = new Dictionary<string, Material>();

        /// <summary>
        /// Runs the staged build through a JobScheduler and hands the scheduler's Result to
        /// onComplete. If the scheduler does not report completion after the run, it throws
        /// instead, and the callback is not invoked.
        /// </summary>
        public IEnumerator CreateFromObject3DDataContainer(System.Action<GameObject> onComplete, Utils.CancellationToken ct, Object3DDataContainer obj)
        {
            var scheduler = new JobScheduler<GameObject>();

            yield return scheduler.Run(CreateFromObject3DDataContainerImpl(ct, obj));

            if (!scheduler.IsComplete)
            {
                throw new System.InvalidOperationException("Unable to crate GameObject from Object3DDataContainer");
            }

            onComplete(scheduler.Result);
        }

        /// <summary>
        /// The order of the three phases matters. Materials read unityTextures, and AddMeshRenderer
        /// reads unityMaterials, so both must be filled before the object tree is built.
        /// </summary>
        private IEnumerable<SchedulerIteration<GameObject>> CreateFromObject3DDataContainerImpl(Utils.CancellationToken ct, Object3DDataContainer obj)
        {
            foreach (var t in CreateUnityTextures(obj.Textures))
            {
                unityTextures[t.Key] = t.Value;
                // Every step checks the token, so a cancel stops the build at the next frame and
                // onComplete is never called.
                ct.ThrowIfCancellationRequested();
                yield return SchedulerIteration<GameObject>.Idle();
            }

            foreach (var m in CreateUnityMaterials(obj.Materials, unityTextures))
            {
                unityMaterials[m.Key] = m.Value;
                ct.ThrowIfCancellationRequested();
                yield return SchedulerIteration<GameObject>.Idle();
            }

            // Only the root's iterations reach the scheduler. Children are consumed inside
            // CreateFromObject3DData, so the single non-idle value passed through here is the
            // finished root.
            foreach (var go in CreateFromObject3DData(obj.ObjectData))
            {
                ct.ThrowIfCancellationRequested();
                yield return go;
            }            
        }

        /// <summary>
        /// Recursive builder that yields idle steps between stages and ends with one iteration
        /// holding the built object. Callers treat an iteration whose Interruption is false as that
        /// final result.
        /// </summary>
        protected virtual IEnumerable<SchedulerIteration<GameObject>> CreateFromObject3DData(Object3DData objData)
        {
            var go = new GameObject(objData.Name);
            // The object stays inactive while it is built across frames. A child is activated once
            // parented, so it wakes with its root; the callback receives the root inactive.
            go.SetActive(false);
            yield return SchedulerIteration<GameObject>.Idle();

            // Forwards each mesh-building step as a frame of this build. It stops at the first
            // iteration whose Interruption is false, which is how AddMeshFilter's closing default
            // value is read.
            foreach (var r in AddMeshFilter(go, objData.Mesh))
            {
                if (!r.Interruption)
                {
                    break;
                }

                yield return SchedulerIteration<GameObject>.Idle();
            }

            AddMeshRenderer(go, objData.Materials);
            yield return SchedulerIteration<GameObject>.Idle();

            ApplyTransformData(go, objData.Transform);
            yield return SchedulerIteration<GameObject>.Idle();

            foreach (var chData in objData.Children)
            {
                foreach (var r in CreateFromObject3DData(chData))
                {
                    // A child's transform was applied while it had no parent, so its position and
                    // rotation are world values. Passing true to SetParent keeps that world pose
                    // under the new parent.
                    if (r.Interruption == false)
                    {
                        r.Value.transform.SetParent(go.transform, true);
                        r.Value.SetActive(true);
                        continue;
                    }

                    yield return SchedulerIteration<GameObject>.Idle();
                }
            }

            yield return new SchedulerIteration<GameObject>(go);
        }

        /// <summary>
        /// Keys already in the cache are skipped. A texture key seen in an earlier call on this
        /// creator is reused rather than rebuilt.
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, Texture2D>> CreateUnityTextures(Dictionary<string, TextureData> textureData)
        {
            foreach (var t in textureData)
            {
                if (!unityTextures.ContainsKey(t.Key))
                {
                    yield return new KeyValuePair<string, Texture2D>(t.Key, CreateUnityTexture(t.Value));
                }
            }
        }

        protected virtual Texture2D CreateUnityTexture(TextureData textureData)
        {
            // Format is cast straight to TextureFormat and mipmaps are enabled. RawBytes must
            // therefore match that format, the given size and its mip chain for LoadRawTextureData
            // to accept it; Apply then uploads the result.
            var unityTexture = new Texture2D(textureData.Width, textureData.Height, (TextureFormat)textureData.Format, true);
            unityTexture.LoadRawTextureData(textureData.RawBytes);
            unityTexture.Apply();

            return unityTexture;
        }

        /// <summary>
        /// Unlike textures, materials are never skipped. Each call rebuilds them and overwrites any
        /// cached entry with the same key.
        /// </summary>
        protected virtual IEnumerable<KeyValuePair<string, Material>> CreateUnityMaterials(Dictionary<string, MaterialData> materialsData, Dictionary<string, Texture2D> unityTextures)
        {
            foreach (var m in materialsData)
            {
                yield return new KeyValuePair<string, Material>(m.Key, CreateUnityMaterial(m.Value, unityTextures));
            }
        }

        /// <summary>
        /// Returns null when the shader is not found. That null is still stored under the
        /// material's key by the caller.
        /// </summary>
        protected virtual Material CreateUnityMaterial(MaterialData matData, Dictionary<string, Texture2D> unityTextures)
        {
            Material unityMaterial = null;

            var unityShader = Shader.Find(matData.ShaderName);

            if (unityShader == null)
            {
                logger.LogFormat(LogType.Error, "Can't find shader:{0} in the system, while trying to create matreial:{1}", matData.ShaderName, matData.Name);
            }
            else
            {
                unityMaterial = new Material(unityShader);
                unityMaterial.name = matData.Name;

                SetParametersForMat(unityMaterial, matData, unityTextures);

                // Runs only after every parameter and texture is set, so it sees the material's
                // final values.
                MaterialUtility.MaterialChanged(unityMaterial, MaterialUtility.DetermineWorkflow(unityMaterial));
            }

            return unityMaterial;
        }

        protected virtual void SetParametersForMat(Material unityMaterial, MaterialData matData, Dictionary<string, Texture2D> textures)
        {
            foreach (var s in matData.ShaderFloats) unityMaterial.SetFloat(s.Key, s.Value);
            foreach (var s in matData.ShaderInts) unityMaterial.SetInt(s.Key, s.Value);
            foreach (var s in matData.ShaderVector4s) unityMaterial.SetVector(s.Key, s.Value);
            foreach (var s in matData.ShaderColors) unityMaterial.SetColor(s.Key, s.Value);            

            // Each entry maps a shader property name to a texture key. A key missing from the
            // cache is skipped, leaving that property at the shader's default.
            foreach (var t in matData.ShaderTexturesHashes)
            {
                if (textures.ContainsKey(t.Value))
                {
                    unityMaterial.SetTexture(t.Key, textures[t.Value]);
                }
            }
        }

        /// <summary>
        /// Yields after adding the component, after the vertex data and after each submesh. A null
        /// meshData yields only the closing value. sharedMesh is assigned last, so the filter only
        /// ever receives a complete mesh.
        /// </summary>
        protected virtual IEnumerable<SchedulerIteration<Utils.Nothing>> AddMeshFilter(GameObject go, Mesh3DData meshData)
        {
            if (meshData != null)
            {
                var meshFilter = go.AddComponent<MeshFilter>();
                yield return SchedulerIteration<Utils.Nothing>.Idle();

                var mesh = new Mesh();
                mesh.subMeshCount = meshData.SubMeshCount;

                // Vertices go first because Unity checks the lengths of the uv, normal and tangent
                // arrays against the vertex count.
                mesh.vertices = meshData.Vertices;
                mesh.uv = meshData.UVs;
                mesh.normals = meshData.Normals;
                mesh.tangents = meshData.Tangents;

                yield return SchedulerIteration<Utils.Nothing>.Idle();

                for (int i = 0; i < meshData.SubMeshCount; ++i)
                {
                    var triangles = meshData.GetTriangles(i);
                    mesh.SetTriangles(triangles, i);

                    yield return SchedulerIteration<Utils.Nothing>.Idle();
                }

                meshFilter.sharedMesh = mesh;
            }

            yield return default(SchedulerIteration<Utils.Nothing>);
        }

        /// <summary>
        /// Names not in the cache are dropped, which can shift material slots. For example,
        /// ["a","x","b"] with x missing gives [a,b], so b lands in slot 1. A renderer is added
        /// whenever names were given, even if none resolved.
        /// </summary>
        protected virtual void AddMeshRenderer(GameObject go, string[] materials)
        {
            var usedMats = new List<Material>();
            foreach (var m in materials)
            {
                if (unityMaterials.ContainsKey(m))
                {
                    usedMats.Add(unityMaterials[m]);
                }
            }

            if (materials.Length != 0)
            {
                var meshRenderer = go.AddComponent<MeshRenderer>();
                meshRenderer.sharedMaterials = usedMats.ToArray();
            }
        }

        /// <summary>
        /// position and rotation are world-space setters. They act as local values here only
        /// because this runs before the object is parented.
        /// </summary>
        protected virtual void ApplyTransformData(GameObject obj, TransformData transformData)
        {
            obj.transform.position = transformData.position;
            obj.transform.rotation = transformData.rotation;
            obj.transform.localScale = transformData.scale;
        }
    }
}
