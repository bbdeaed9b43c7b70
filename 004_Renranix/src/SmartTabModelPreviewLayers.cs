using UnityEngine;
using UnityEngine.SceneManagement;

namespace Renranix
{
	/// <summary>
	/// Renders the preview object isolated from scene lighting, either by giving it its own layer
	/// or, when no layer is free, by switching scene lights off for the duration of the preview
	/// camera's render.
	/// </summary>
	class SmartTabModelPreviewLayers : SmartTabModelPreviewRendererBase
	{
        readonly UnityEngine.ILogger logger = Logging.LoggerFactory.Get(typeof(SmartTabModelPreviewLayers));
        int layer = -1;

        private Light previewLight;
        private Light[] sceneLights;
        int[] sceneLightsCullMasks;
        bool[] sceneLightsEnabled;
        Material sceneSkybox;
        UnityEngine.Rendering.AmbientMode sceneAmbientMode;
        float sceneAmbientIntensity;
        UnityEngine.Rendering.DefaultReflectionMode sceneReflectionMode;
        float sceneReflectionIntensity;
        Light sceneSun;
        Material smartTabSkyboxMat;

        protected override void Init() {
		    // Create and settups light of our branch
            previewLight = new GameObject("RenranixLight", typeof(Light)).GetComponent<Light>();
            previewLight.type = LightType.Directional;
            previewLight.shadows = LightShadows.None;
            previewLight.transform.SetParent(transform);
            previewLight.transform.localRotation = Quaternion.Euler(45, -45, 0);

            // Lights are re-collected on every scene load, because the arrays below must match the
            // current scene's lights index for index.
            CollectLights();
            SceneManager.sceneLoaded += OnSceneLoaded;

            smartTabSkyboxMat = Resources.Load<Material>("Preview3DSkybox");

            // When no layer is free the own light is kept off except during the preview render, so
            // it cannot light the main scene.
            layer = GetFreeLayer();
			if (layer != -1)
			{
				// Set cam and light cull masks to ignore every layer but our
				cam.cullingMask = 1 << layer;
				previewLight.cullingMask = 1 << layer;
			}
			else
			{
                // disable global lights so it doesn't burden performance
                previewLight.gameObject.SetActive(false);
            }

            // register pre-render and post-render callbacks
            cam.GetComponent<Utils.CameraCallbacks>().OnPreCullAction += OnPreCull;
            cam.GetComponent<Utils.CameraCallbacks>().OnPostRenderAction += OnPostRender;
        }

        protected void CollectLights()
        {
            // The saved-state arrays are sized here, so OnPreCull and OnPostRender may index them
            // with the same i; a light destroyed after collection (e.g. with an unloaded scene) is
            // skipped by those loops.
            sceneLights = FindObjectsOfType<Light>();
            sceneLightsCullMasks = new int[sceneLights.Length];
            sceneLightsEnabled = new bool[sceneLights.Length];
        }

        void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            CollectLights();
        }

        // Override to set preview layer for object and activate it
        public override void SetObjectForPreview(GameObject obj, ExtendedBounds bounds) {
            base.SetObjectForPreview(obj, bounds);
            if (layer != -1)
            {
                // The copy and all its descendants are re-layered, not the locator itself.
                foreach (Transform item in objectLocator.GetComponentsInChildren<Transform>(true))
                {
                    if (item != objectLocator)
                        item.gameObject.layer = layer;
                }
            }

            objectLocator.gameObject.SetActive(true);
        }

        // Find free layer from the end
        // We assume that layers 0-7 are already taken
        private int GetFreeLayer()
		{
			int freeLayer = -1;

			// Scans 31 down to 8, so the highest unnamed user layer is used; -1 means every layer
			// from 8 to 31 has a name.
			for (int i = 31; i > 7; i--)
			{
				if (string.IsNullOrEmpty(LayerMask.LayerToName(i)))
				{
					freeLayer = i;
					break;
				}
			}

			return freeLayer;
		}

        /// <summary>
        /// Runs before the preview camera culls; it swaps global RenderSettings and light state,
        /// and OnPostRender must undo exactly what was done here.
        /// </summary>
        void OnPreCull()
        {
            // Must be captured before any RenderSettings change so the restore has the scene's
            // values.
            RememberAmbientSettings();
            try
            {
                // Make k-level ambient and skybox settings to make our model as purely as possible
                RenderSettings.skybox = smartTabSkyboxMat;
                RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Skybox;
                RenderSettings.ambientIntensity = 1f;
                RenderSettings.defaultReflectionMode = UnityEngine.Rendering.DefaultReflectionMode.Custom;
                RenderSettings.reflectionIntensity = 0f;
                RenderSettings.sun = previewLight;

                if (layer != -1)
                {
                    for (int i = 0; i < sceneLights.Length; i++)
                    {
                        // Skip object of Renranix VM
                        if (sceneLights[i] == previewLight || sceneLights[i] == null)
                            continue;

                        // For all light sources of GO-scene
                        //  Remove the layer of 3d preview from the light rays
                        sceneLightsCullMasks[i] = sceneLights[i].cullingMask;
                        // Clears the preview layer bit, e.g. layer 31 gives mask 1<<31, so scene
                        // lights stop lighting the preview object while keeping every other layer.
                        sceneLights[i].cullingMask = sceneLights[i].cullingMask & ~cam.cullingMask;
                    }
                }
                else
                {
                    for (int i = 0; i < sceneLights.Length; i++)
                    {
                        // Skip object of Renranix VM
                        if (sceneLights[i] == previewLight || sceneLights[i] == null)
                            continue;

                        // Disable all light object of GO-scene since we can't add layers
                        sceneLightsEnabled[i] = sceneLights[i].gameObject.activeSelf;
                        // activeSelf is saved rather than activeInHierarchy, so a light under a
                        // parent that is inactive now, or made inactive later, keeps its own flag
                        // and lights again when the parent is reactivated.
                        sceneLights[i].gameObject.SetActive(false);
                    }
                    previewLight.gameObject.SetActive(true);
                }

                // Enable 3dPreview-mesh
                objectLocator.gameObject.SetActive(true);
            }
            catch (System.Exception e)
            {
                // On an exception only RenderSettings are restored here; light masks or enable
                // states changed before the failure are restored by OnPostRender.
                logger.Log(LogType.Exception, "Error while setting up 3d preview render. Error message: " + e);
                
                // Restore Ambient setting in case of some error
                RestoreAmbientSettings();
            }
        }

        void OnPostRender()
        {
            // Restoring on every post-render keeps the scene's skybox, ambient and sun unchanged
            // for cameras that render after the preview.
            RestoreAmbientSettings();

            if (layer != -1)
            {
                for (int i = 0; i < sceneLights.Length; i++)
                {
                    // Skip object of Renranix VM
                    if (sceneLights[i] == previewLight || sceneLights[i] == null)
                        continue;

                    // For all light sources of GO-scene restore cull mask
                    sceneLights[i].cullingMask = sceneLightsCullMasks[i];
                }
            }
            else
            {
                for (int i = 0; i < sceneLights.Length; i++)
                {
                    // Skip object of Renranix VM
                    if (sceneLights[i] == previewLight || sceneLights[i] == null)
                        continue;

                    // Restore enable state
                    sceneLights[i].gameObject.SetActive(sceneLightsEnabled[i]);
                }
                previewLight.gameObject.SetActive(false);
            }

            // Disable 3dPreview-mesh if possible
            objectLocator.gameObject.SetActive(false);
        }

        void RememberAmbientSettings()
        {
            sceneSkybox = RenderSettings.skybox;
            sceneAmbientMode = RenderSettings.ambientMode;
            sceneAmbientIntensity = RenderSettings.ambientIntensity;
            sceneReflectionMode = RenderSettings.defaultReflectionMode;
            sceneReflectionIntensity = RenderSettings.reflectionIntensity;
            sceneSun = RenderSettings.sun;
        }

        void RestoreAmbientSettings()
        {
            RenderSettings.skybox = sceneSkybox;
            RenderSettings.ambientMode = sceneAmbientMode;
            RenderSettings.ambientIntensity = sceneAmbientIntensity;
            RenderSettings.defaultReflectionMode = sceneReflectionMode;
            RenderSettings.reflectionIntensity = sceneReflectionIntensity;
            RenderSettings.sun = sceneSun;
        }

        // unregister pre-render and post-render callbacks on object destruction
        protected override void OnDestroy() {
            // cam may already be gone when the object is destroyed, so the unsubscribe is guarded.
            base.OnDestroy();
            SceneManager.sceneLoaded -= OnSceneLoaded;
            if (cam != null) {
                cam.GetComponent<Utils.CameraCallbacks>().OnPreCullAction -= OnPreCull;
                cam.GetComponent<Utils.CameraCallbacks>().OnPostRenderAction -= OnPostRender;
            }
        }
    }
}
