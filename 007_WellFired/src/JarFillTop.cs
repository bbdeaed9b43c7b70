/*
 * Keeps this UI element sitting on the surface of the JarFill image. Each frame it sets both
 * vertical anchors to the fill amount (0 is the bottom, 1 the top) and zeroes the offset.
 */
using UnityEngine;
using UnityEngine.UI;

public class JarFillTop : MonoBehaviour {

	public Image jarFill;
	public RectTransform rectTransform;
	
	void Start () {
		
		rectTransform = GetComponent<RectTransform>();
		jarFill = GameObject.Find("JarFill").GetComponent<Image>();
	}
	

	void Update () {
		
		rectTransform.anchorMin = new Vector2(rectTransform.anchorMin.x, jarFill.fillAmount);
		rectTransform.anchorMax = new Vector2(rectTransform.anchorMax.x, jarFill.fillAmount);
		rectTransform.anchoredPosition = Vector2.zero;
		
	}
}
