using UnityEngine;

public class SortingFix : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// While enabled, this canvas draws at order 100 above the others for 0.6 s, then returns to
	/// order 0 with no override.
	/// </summary>
	private void OnEnable()
	{
		GetComponent<Canvas>().overrideSorting = true;
		GetComponent<Canvas>().sortingOrder = 100;
		Invoke("ReturnSortOrder", 0.6f);
	}

	private void ReturnSortOrder()
	{
		GetComponent<Canvas>().sortingOrder = 0;
		GetComponent<Canvas>().overrideSorting = false;
	}
}
