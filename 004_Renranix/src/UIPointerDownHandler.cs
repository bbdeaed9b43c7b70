using Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Renranix
{
    // UIPointerDownHandler handler class for UI elements
    // Add this script your UI element and set pointer down event handler.
    
    // ReSharper disable once InconsistentNaming Reason: This class is exposed to end-customers.
    [ExcludeFromDocsAttribute]
    public class UIPointerDownHandler : MonoBehaviour, IPointerDownHandler
    {
        public UnityEvent PointerDown;

        public void OnPointerDown(PointerEventData eventData)
        {
            // An event left unassigned in the inspector is skipped, so a pointer down then does
            // nothing.
            if (PointerDown != null)
            {
                PointerDown.Invoke();
            }
        }
    }
}
