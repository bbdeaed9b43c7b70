// Stand-in for Unity's renderers (Renderer, MeshRenderer, SpriteRenderer) and the
// UnityEngine.Rendering enums they use: nothing is drawn; materials, flags and bounds are kept.
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0,
        On = 1,
    }

    public enum LightProbeUsage
    {
        Off = 0,
        BlendProbes = 1,
    }

    public enum ReflectionProbeUsage
    {
        Off = 0,
        BlendProbes = 1,
    }

    public enum AmbientMode
    {
        Skybox = 0,
        Custom = 4,
    }

    public enum DefaultReflectionMode
    {
        Skybox = 0,
        Custom = 1,
    }
}

namespace UnityEngine
{
    public enum MotionVectorGenerationMode
    {
        Camera = 0,
        Object = 1,
        ForceNoMotion = 2,
    }

    public class Renderer : Component
    {
        [SerializeField]
        private Material[] rendererMaterials = new Material[0];
        // Slots whose material is already this renderer's own copy (made by materials/material); a clone owns none.
        [System.NonSerialized]
        private bool[] instanced = new bool[0];
        [SerializeField]
        private bool rendererEnabled = true;

        public bool enabled
        {
            get { return rendererEnabled; }
            set { rendererEnabled = value; }
        }

        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public MotionVectorGenerationMode motionVectorGenerationMode { get; set; } = MotionVectorGenerationMode.Object;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public Transform probeAnchor { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial
        {
            get { return rendererMaterials.Length > 0 ? rendererMaterials[0] : null; }
            set
            {
                var result = rendererMaterials.Length > 0 ? (Material[])rendererMaterials.Clone() : new Material[1];
                result[0] = value;
                SetMaterials(result);
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])rendererMaterials.Clone(); }
            set { SetMaterials(value != null ? (Material[])value.Clone() : new Material[0]); }
        }

        /// <summary>
        /// As in Unity, the first material, copied for this renderer on first access.
        /// </summary>
        public Material material
        {
            get
            {
                if (rendererMaterials.Length == 0)
                {
                    return null;
                }
                Instance(0);
                return rendererMaterials[0];
            }
            set { sharedMaterial = value; }
        }

        /// <summary>
        /// As in Unity, copies of the materials owned by this renderer (made on first access); the
        /// array itself is a copy, so changes to the slots apply only when it is assigned back.
        /// </summary>
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < rendererMaterials.Length; i++)
                {
                    Instance(i);
                }
                return (Material[])rendererMaterials.Clone();
            }
            set { sharedMaterials = value; }
        }

        private void SetMaterials(Material[] value)
        {
            rendererMaterials = value;
            instanced = new bool[value.Length];
        }

        private void Instance(int slot)
        {
            if (instanced.Length != rendererMaterials.Length)
            {
                instanced = new bool[rendererMaterials.Length];
            }
            if (instanced[slot] || rendererMaterials[slot] == null)
            {
                return;
            }
            var copy = new Material(rendererMaterials[slot]);
            copy.name = rendererMaterials[slot].name + " (Instance)";
            // A fresh array, so a clone sharing the old one keeps its own materials.
            var result = (Material[])rendererMaterials.Clone();
            result[slot] = copy;
            var flags = (bool[])instanced.Clone();
            flags[slot] = true;
            rendererMaterials = result;
            instanced = flags;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
    }
}
