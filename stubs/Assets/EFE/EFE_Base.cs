// Stands in for the EFE panel-flow kit's base (EFE_Base): the panels of the game's screens in panelList.
// OpenPanel shows one panel, hides the other panels that are not open as overlays, makes it the current panel
// and sends EFE_Panel_Opened to each receiver; OpenOverlayPanel shows a panel over the current one;
// CloseCurrentOverlayPanel hides the last overlay opened. At start the current panel (else the first) is shown.
using System.Collections.Generic;
using UnityEngine;

public class EFE_Base : MonoBehaviour
{
    public List<GameObject> panelList = new List<GameObject>();
    public GameObject currentPanel;

    /// <summary>The objects that get EFE_Panel_Opened each time a panel opens.</summary>
    public List<GameObject> receivers = new List<GameObject>();

    private readonly List<GameObject> overlays = new List<GameObject>();

    private void Start()
    {
        if (currentPanel == null && panelList.Count > 0)
        {
            currentPanel = panelList[0];
        }
        if (currentPanel != null)
        {
            Show(currentPanel);
        }
    }

    public void OpenPanel(GameObject panel)
    {
        Show(panel);
        foreach (GameObject receiver in receivers)
        {
            if (receiver != null)
            {
                receiver.SendMessage("EFE_Panel_Opened", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void OpenOverlayPanel(GameObject panel)
    {
        overlays.Remove(panel);
        overlays.Add(panel);
        panel.SetActive(true);
    }

    public void CloseCurrentOverlayPanel()
    {
        if (overlays.Count == 0)
        {
            return;
        }
        GameObject panel = overlays[overlays.Count - 1];
        overlays.RemoveAt(overlays.Count - 1);
        panel.SetActive(false);
    }

    private void Show(GameObject panel)
    {
        overlays.Remove(panel);
        currentPanel = panel;
        foreach (GameObject other in panelList)
        {
            if (other != null && other != panel && !overlays.Contains(other))
            {
                other.SetActive(false);
            }
        }
        panel.SetActive(true);
    }
}
