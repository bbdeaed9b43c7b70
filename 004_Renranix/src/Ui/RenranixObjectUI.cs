/*
 * Attaches a statistics debug panel to a scene object. On Start it instantiates the panel prefab
 * from Resources under the shared canvas, then flips the visibility flag on. SetData refreshes the
 * panel's text and moves it beside the object's screen position, but only while the flag is set.
 * Releasing the mouse over the object toggles the flag, and destroying the object destroys its
 * panel.
 */
using Renranix.Statistics;
using UnityEngine;

namespace Renranix.Ui
{
    [AddComponentMenu("")]
    internal class RenranixObjectUI : MonoBehaviour
    {
        private GameObject debugPanel;

        private GameObject baseObj;

        private bool isPanelActive;

        private void Start()
        {
            Init();
            // The flag starts false, so this first toggle turns it on and shows the panel.
            OnMouseUp();
        }

        private void Init()
        {
            baseObj = gameObject;

            AddDebugPanel();
        }

        private void AddDebugPanel()
        {
            if (debugPanel == null)
            {
                var resourceObject = Resources.Load("Prefabs/StatisticalDebugPanel", typeof(GameObject));
                debugPanel = (GameObject)Instantiate(resourceObject);

            }

            var canvasObj = RenranixCanvas.Instance;
            debugPanel.transform.SetParent(canvasObj.transform);


            // Hidden here; the toggle that follows in Start decides whether it is visible.
            debugPanel.SetActive(false);
    }

        public void SetData(RenranixStatisticalData statData)
        {
            if (debugPanel == null)
            {
                return;
            }

            if (!isPanelActive)
            {
                debugPanel.SetActive(false);
                return;
            }

            debugPanel.SetActive(true);

            var panelController = debugPanel.GetComponent<StatisticPanelController>();

            panelController.SetStatInfo(statData);

            SetPositionOfThePanel();
    }

        private void SetPositionOfThePanel()
        {
            if (debugPanel != null)
            {
                var panelTransform = debugPanel.GetComponent<RectTransform>();

                var viewportPosition = Camera.main.WorldToViewportPoint(baseObj.transform.position);
                // Shifts the anchor right and down in viewport units. For example, an object at
                // viewport (0.5, 0.5) on a 1920x1080 UI becomes (0.585, 0.45), which gives a local
                // position of (163.2, -54).
                viewportPosition += new Vector3(0.085f, -0.05f, 0);

                var uiResolution = RenranixCanvas.GetUIResolution();
                var width = uiResolution.x;
                var height = uiResolution.y;

                // Subtracting half the resolution maps viewport 0..1 onto coordinates centred on
                // the canvas origin.
                panelTransform.localPosition = new Vector3(
                    width*viewportPosition.x - width/2,
                    height*viewportPosition.y - height/2,
                    0
                );
            }
        }

        private void OnMouseUp()
        {
            isPanelActive = !isPanelActive;

            if (debugPanel != null)
            {
                debugPanel.SetActive(isPanelActive);
            }
        }

        private void OnDestroy()
        {
            if (debugPanel == null)
            {
                return;
            }

            Destroy(debugPanel);
            debugPanel = null;
        }
    }
}
