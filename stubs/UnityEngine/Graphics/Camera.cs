// Stand-in for Unity's Camera and Graphics: nothing is drawn. Camera.Render clears its target
// RenderTexture to the background colour and raises the render callbacks and messages in Unity's
// order, so a host or a test can hand the camera what it "sees" (Graphics.Blit in onPreRender).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public enum RenderingPath
    {
        UsePlayerSettings = -1,
        VertexLit = 0,
        Forward = 1,
    }

    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        public static CameraCallback onPreRender;

        private float? customAspect;
        private Matrix4x4? customProjection;

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192156866f, 0.3019608f, 0.4745098f, 0f);
        public int cullingMask { get; set; } = -1;
        public float fieldOfView { get; set; } = 60f;
        public float farClipPlane { get; set; } = 1000f;
        public RenderTexture targetTexture { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;

        /// <summary>The camera being rendered, during its callbacks.</summary>
        public static Camera current { get; private set; }

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
            }
        }

        public int pixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : Screen.width; }
        }

        public int pixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : Screen.height; }
        }

        public float aspect
        {
            get { return customAspect ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
            set { customAspect = value; }
        }

        public Matrix4x4 projectionMatrix
        {
            get { return customProjection ?? BuildProjection(); }
            set { customProjection = value; }
        }

        /// <summary>Nothing is drawn, so the replacement changes nothing.</summary>
        public void SetReplacementShader(Shader shader, string replacementTag)
        {
        }

        /// <summary>
        /// Clears the target to the background colour (for a solid-colour or skybox clear), then
        /// raises OnPreCull, onPreRender, OnPreRender and OnPostRender.
        /// </summary>
        public void Render()
        {
            Camera previous = current;
            current = this;
            try
            {
                if (targetTexture != null && (clearFlags == CameraClearFlags.SolidColor || clearFlags == CameraClearFlags.Skybox))
                {
                    targetTexture.Clear(backgroundColor);
                }
                Message("OnPreCull");
                if (onPreRender != null)
                {
                    onPreRender(this);
                }
                Message("OnPreRender");
                Message("OnPostRender");
            }
            finally
            {
                current = previous;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float x = local.x / (local.z * tan * aspect);
            float y = local.y / (local.z * tan);
            return new Vector3((x + 1f) * 0.5f, (y + 1f) * 0.5f, local.z);
        }

        private Matrix4x4 BuildProjection()
        {
            Matrix4x4 m = new Matrix4x4();
            // Unity's default near clip plane: nothing sets it.
            float near = 0.3f;
            float far = farClipPlane;
            float f = 1f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            m.m00 = f / aspect;
            m.m11 = f;
            m.m22 = -(far + near) / (far - near);
            m.m23 = -2f * far * near / (far - near);
            m.m32 = -1f;
            return m;
        }

        // Sent to the enabled scripts on the camera's object, as Unity sends its render messages.
        private void Message(string methodName)
        {
            foreach (MonoBehaviour b in gameObject.GetComponents<MonoBehaviour>().ToList())
            {
                if (b.enabled && PlayerLoop.HasMethod(b, methodName))
                {
                    PlayerLoop.Invoke(b, methodName, null);
                }
            }
        }
    }

    public static class Graphics
    {
        /// <summary>
        /// Copies the source's pixels into the destination (nearest neighbour when the sizes differ);
        /// a null destination is the screen, which the stand-in does not keep.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (source == null || dest == null)
            {
                return;
            }
            Color32[] src = source.ReadAllPixels();
            int sw = source.width;
            int sh = source.height;
            int dw = dest.width;
            int dh = dest.height;
            var result = new Color32[dw * dh];
            for (int y = 0; y < dh; y++)
            {
                int sy = sh == dh ? y : y * sh / dh;
                for (int x = 0; x < dw; x++)
                {
                    int sx = sw == dw ? x : x * sw / dw;
                    result[y * dw + x] = src[sy * sw + sx];
                }
            }
            dest.WriteAllPixels(result);
        }

        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix, int materialIndex)
        {
        }
    }
}
