/*
 * Shows a spinning copy of a 3D object through a dedicated camera into a RenderTexture.
 * InitRenderer must run first to find the locator and camera children. SetObjectForPreview then
 * clones the object under the locator, centres it and moves the camera to fit its bounds.
 * UpdateRenderTextureForCamera supplies the texture the camera draws into, and Update turns the
 * locator each frame.
 */
using UnityEngine;
using Utils;

namespace Renranix
{
    abstract class SmartTabModelPreviewRendererBase : MonoBehaviour
    {
        public const float ObjectRotationSpeed = 20.0f;
        

        protected Transform objectLocator;
        protected Camera cam;
        private int textureWidth;
        private int textureHeight;
        private RenderTexture rt = null;
        private ExtendedBounds objectBounds;

        protected abstract void Init();


        public void SetObjectForPreview(GameObject obj)
        {
            // The bounds come back in world space. Subtracting the object's position makes the
            // centre relative to its pivot, which the overload below negates to centre the clone
            // on the locator.
            var r = ExtendedBounds.GetExtendedBounds(obj.transform, null);
            r.Center = r.Center - obj.transform.position;
            SetObjectForPreview(obj, r);
        }


        /// <summary>
        /// Components must be found before Init, because subclasses use cam and objectLocator
        /// there.
        /// </summary>
        public void InitRenderer()
        {
            FindAndAssignComponents();
            Init();
        }

        private void FindAndAssignComponents()
        {
            objectLocator = transform.Find("SmartTab3dModelLocator");
            cam = transform.Find("SmartTab3dModelCamera").GetComponent<Camera>();
        }

        public virtual void SetObjectForPreview(GameObject obj, ExtendedBounds bounds) {
            objectBounds = bounds;
            //remove prev models
            while (objectLocator.childCount > 0)
            {
                // DestroyImmediate is needed because Destroy is deferred to the end of the frame,
                // so childCount would never drop and the loop would not end.
                Object.DestroyImmediate(objectLocator.GetChild(0).gameObject);
            }

            var go = Object.Instantiate<GameObject>(obj);
            go.name += "_3dPreview";

            foreach (MeshRenderer mr in go.GetComponentsInChildren<MeshRenderer>())
            {
                mr.receiveShadows = false;
                mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
            go.transform.SetParent(objectLocator.transform, false);
            go.transform.localPosition = Vector3.zero;
            go.transform.localPosition = -bounds.Center;
            go.SetActive(true);

            UpdateCameraDistance(objectBounds);
        }

        private void UpdateCameraDistance(ExtendedBounds bounds)
        {
            if (objectLocator.transform.childCount == 0)
                return;

            float maxSize = Mathf.Max(bounds.Size.x, bounds.Size.y, bounds.Size.z);

            // This is the distance at which the largest dimension fills the vertical field of
            // view. For size 2 and FOV 60 it gives 1 / tan 30° ≈ 1.73, and the camera then sits
            // 1.3 times farther, at about 2.25.
            float cameraDistance = maxSize * .5f / Mathf.Tan(0.5f * cam.fieldOfView * Mathf.Deg2Rad);

            cam.transform.localPosition = new Vector3(0f, 0f, -cameraDistance * 1.3f);
            // With unit scale, that example's far plane is 1.73 + 4 = 5.73.
            cam.farClipPlane = cameraDistance + (maxSize * 2 * cam.transform.lossyScale.x);
        }

        private void Update()
        {
            if (objectLocator != null)
            {
                // Turns the locator 20 degrees per second about its own up axis, independent of
                // frame rate.
                objectLocator.transform.Rotate(Vector3.up, ObjectRotationSpeed * Time.deltaTime);
            }
        }

        public RenderTexture UpdateRenderTextureForCamera(Vector2 size)
        {
            return UpdateRenderTextureForCamera((int)size.x, (int)size.y);
        }

        public RenderTexture UpdateRenderTextureForCamera(int width, int height)
        {
            // A request for the same size reuses the current texture. A new size releases and
            // destroys the old texture before creating another.
            if (rt != null && width == textureWidth && height == textureHeight) return rt;

            if (rt == null)
            {
                rt = CreateNewRenderTexture(width, height);
            }
            else
            {
                rt.Release();
                Destroy(rt);
                rt = null;
                rt = CreateNewRenderTexture(width, height);
            }

            cam.targetTexture = rt;
            UpdateCameraDistance(objectBounds);
            return rt;
        }

        /// <summary>
        /// Also records the size that the reuse check compares against, and enables 4x
        /// multisampling on non-mobile platforms.
        /// </summary>
        private RenderTexture CreateNewRenderTexture(int width, int height)
            {
                textureWidth = width;
                textureHeight = height;
                rt = new RenderTexture(textureWidth, textureHeight, 24, RenderTextureFormat.ARGB32);

                if (!PlatformInfo.IsMobilePlatform())
                {
                    rt.antiAliasing = 4;
                }

                return rt;
            }

        private Vector2 GetRenderTextureSize()
        {
            if (PlatformInfo.IsMobilePlatform())
            {
                return new Vector2(256, 256);
            }
            else
                return new Vector2(512, 256);
        }

        /// <summary>
        /// Frees the render texture together with the component.
        /// </summary>
        protected virtual void OnDestroy()
        {
            if (rt != null)
            {
                rt.Release();
                Destroy(rt);
            }
            rt = null;
        }
    }
}
