/*
 * Repositions and rescales a UI element to suit the screen's aspect ratio, both in the editor and
 * at runtime. Each OnGUI call samples the screen size and camera aspect. When the camera aspect
 * differs from the previous call, CalcAspect rounds width over height and applies the matching
 * preset's anchored position and scale. Awake must cache the RectTransform first; without one
 * nothing is applied.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
	public class AnchorsAwayAspect
	{
		public Vector3 aspect_position;
		/// <summary>
		/// Unit scale by default, so a preset left unedited applies no scaling rather than
		/// shrinking the element to nothing.
		/// </summary>
		public Vector3 aspect_scale = new Vector3(1,1,1);

	}

[ExecuteInEditMode]
public class AnchorsAway : MonoBehaviour 
{
	GameObject awBase;
	public string currentRatio;
	public float screenWidth;
	public float screenHeight;
	public float cameraAspect;
	/// <summary>
	/// Camera aspect from the previous OnGUI call; it starts at zero, so the first call with a
	/// nonzero aspect recalculates.
	/// </summary>
	float oldCameraAspect;

	public AnchorsAwayAspect originalTransforms;
	
	[Header("<<<<<<<<<<<< Portrait Aspect Ratios >>>>>>>>>>>>>>")]
	[Header("2:3 Portrait")]
	public AnchorsAwayAspect portrait_2_3;
	[Header("9:16 Portrait")]
	public AnchorsAwayAspect portrait_9_16;
	[Header("10:16 Portrait")]
	public AnchorsAwayAspect portrait_10_16;
	[Header("3:4 Portrait")]
	public AnchorsAwayAspect portrait_3_4;
	
	[Header("<<<<<<<<<<< Landscape Aspect Ratios >>>>>>>>>>>>>>")]
	[Header("3:2 Landscape")]
	public AnchorsAwayAspect landscape_3_2;
	[Header("16:9 Landscape")]
	public AnchorsAwayAspect landscape_16_9;
	[Header("16:10 Landscape")]
	public AnchorsAwayAspect landscape_16_10;
	[Header("4:3 Landscape")]
	public AnchorsAwayAspect landscape_4_3;

	RectTransform myRectTransform; 

	private void Awake()
	{
		myRectTransform = GetComponent<RectTransform>();
	}

	private void Start()
	{
		// Records the current layout into originalTransforms only in edit mode; in play mode Start
		// returns at once.
		if(Application.isPlaying) return;
		print("Anchors Away component defaults set on "+this.gameObject.name);
		originalTransforms.aspect_position = (Vector3)myRectTransform.anchoredPosition;
		originalTransforms.aspect_scale = transform.localScale;
	}

	void OnGUI()
	{
		//may not be able to use this (useful for scale but for position?)
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		// Keep the old value before overwriting it so CalcAspect can skip repeated calls with an
		// unchanged aspect, since OnGUI can run several times per frame.
		oldCameraAspect = cameraAspect;
		cameraAspect = Camera.main.aspect;
		CalcAspect();

		transform.position = transform.position+new Vector3(0f,0f,0f);
		
	}
	
	static Dictionary<string, int > acs;

	void CalcAspect()
	{
		if(myRectTransform == null) return;

		//if camera aspect has not changed then dont proceed to calc
		if(cameraAspect == oldCameraAspect) return;

		float aspect;
		// The bucket uses the screen's pixel ratio, while the change check uses the camera's
		// aspect.
		aspect = screenWidth/screenHeight;

		string aspectString;
		// Rounded half away from zero, as the cases expect. Examples: 1920x1080 gives 1.777... and
		// "1.78", 1024x768 gives "1.33", 3:2 gives "1.50" and 800x1280 (0.625) gives "0.63".
		aspectString = System.Math.Round(aspect, 2, System.MidpointRounding.AwayFromZero).ToString("F2");

		// Only eight rounded ratios have presets, e.g. 2560x1600 gives "1.60" and the 16:10
		// preset. A ratio such as 2340x1080 (2.17) matches no case and leaves position, scale and
		// currentRatio as they were.
		switch(aspectString.Substring(0,4))
		{
			case "0.75":
				currentRatio = "3:4";
				//portrait 3/4 (3:4)
				myRectTransform.anchoredPosition = portrait_3_4.aspect_position;
				transform.localScale = portrait_3_4.aspect_scale;
			break;

			case "0.67":
				currentRatio = "2:3";
				//portrait 2/3 (2:3)
				myRectTransform.anchoredPosition = portrait_2_3.aspect_position;
				transform.localScale = portrait_2_3.aspect_scale;
			break;
			
			case "0.63":
				currentRatio = "10:16";
				//portrait 10/16 (10:16)
				myRectTransform.anchoredPosition = portrait_10_16.aspect_position;
				transform.localScale = portrait_10_16.aspect_scale;
			break;
		
			case "0.56":
				currentRatio = "9:16";
				//portrait 9/16 (9:16)
				myRectTransform.anchoredPosition = portrait_9_16.aspect_position;
				transform.localScale = portrait_9_16.aspect_scale;
			break;

			case "1.50":
				currentRatio = "3:2";
				//landscape 3/2 (3:2)
				myRectTransform.anchoredPosition = landscape_3_2.aspect_position;
				transform.localScale = landscape_3_2.aspect_scale;
			break;
		
			case "1.33":
				currentRatio = "4:3";
				//landscape 4/3 (4:3)
				myRectTransform.anchoredPosition = landscape_4_3.aspect_position;
				transform.localScale = landscape_4_3.aspect_scale;
			break;
		
			case "1.60":
				currentRatio = "16:10";
				//landscape 16/10 (1.6)
				myRectTransform.anchoredPosition = landscape_16_10.aspect_position;
				transform.localScale = landscape_16_10.aspect_scale;
			break;
		
			case "1.78":
			currentRatio = "16:9";
				//landscape 16/9 (1.78)
				myRectTransform.anchoredPosition = landscape_16_9.aspect_position;
				transform.localScale = landscape_16_9.aspect_scale;
			break;

			
		}
	}

	public void ChangeResolution()
	{
	}

}
