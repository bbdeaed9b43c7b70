using UnityEngine;
using DG.Tweening;

public class Bg_Starfield : MonoBehaviour 
{
	public GameObject killBroadcaster;

	//-----------------------------------------------------------------------------
	void Start () 
	{
		//generate a new random scale for the star
		float starScaleSizeFactor = Random.Range(0.1f,0.5f);

		//set the new scale for the star
		transform.localScale = new Vector3(starScaleSizeFactor, starScaleSizeFactor, 1);
		
		//the bigger the star appears ,relative to smaller stars the faster it should appear to move down
		float timeTillOffscreen = 5.0f - starScaleSizeFactor*3.0f;//bigger the scale, smaller the time
		// Scale is 0.1 to 0.5, so the time runs from 4.7 s down to 3.5 s and bigger stars fall
		// faster. The star always moves linearly to world y -6, whatever its start, and then
		// destroys itself.
		transform.DOMoveY(-6, timeTillOffscreen, false).SetEase(Ease.Linear).OnComplete(DestroySelf);
	}
	
	public void DestroySelf()
	{
		Destroy(this.gameObject);
	}

	//-----------------------------------------------------------------------------
	void Update () 
	{
	}

	//-----------------------------------------------------------------------------
	public void KillStars()
	{
		// Removes the star at once instead of waiting for its tween to finish.
		print("KILLED STAR FROM ROCKET SCRIPT");
		DestroySelf();
	}



	
}
