// Stands in for the EFE panel-flow kit's base (EFE_Base): the panels of the game's screens in panelList.
// OpenPanel shows one panel at once, makes it the current panel, sends EFE_Panel_Opened to each receiver, and
// hides the other panels that are not open as overlays once its transition has passed; OpenOverlayPanel
// shows a panel over the current one; CloseCurrentOverlayPanel hides the last overlay opened once its
// transition has passed. A transition takes 0.6 s of game time (the game waits that long for one to finish).
// At start the current panel (else the first) is shown and the others hidden at once.
using System.Collections.Generic;
using UnityEngine;

public class EFE_Base : MonoBehaviour
{
    public List<GameObject> panelList = new List<GameObject>();
    public GameObject currentPanel;

    /// <summary>The objects that get EFE_Panel_Opened each time a panel opens.</summary>
    public List<GameObject> receivers = new List<GameObject>();

    private const float TransitionTime = 0.6f;

    private readonly List<GameObject> overlays = new List<GameObject>();
    private readonly Dictionary<GameObject, float> hiding = new Dictionary<GameObject, float>();

    private void Start()
    {
        if (currentPanel == null && panelList.Count > 0)
        {
            currentPanel = panelList[0];
        }
        if (currentPanel == null)
        {
            return;
        }
        Show(currentPanel);
        foreach (GameObject panel in new List<GameObject>(hiding.Keys))
        {
            panel.SetActive(false);
        }
        hiding.Clear();
    }

    private void Update()
    {
        foreach (KeyValuePair<GameObject, float> pair in new List<KeyValuePair<GameObject, float>>(hiding))
        {
            if (Time.time >= pair.Value)
            {
                hiding.Remove(pair.Key);
                if (pair.Key != null)
                {
                    pair.Key.SetActive(false);
                }
            }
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
        hiding.Remove(panel);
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
        hiding[panel] = Time.time + TransitionTime;
    }

    private void Show(GameObject panel)
    {
        overlays.Remove(panel);
        hiding.Remove(panel);
        currentPanel = panel;
        panel.SetActive(true);
        foreach (GameObject other in panelList)
        {
            if (other != null && other != panel && other.activeSelf && !overlays.Contains(other) && !hiding.ContainsKey(other))
            {
                hiding[other] = Time.time + TransitionTime;
            }
        }
    }
}
