using UnityEngine;

public class OpenUrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// The URL comes from the caller, usually a button's inspector field, and is opened unchanged.
	/// </summary>
	public void DoOpenUrl(string url){
		Application.OpenURL (url);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
