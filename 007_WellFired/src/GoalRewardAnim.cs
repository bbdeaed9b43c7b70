using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
using System.Collections.Generic;

public class GoalRewardAnim : MonoBehaviour {

	private RectTransform myImageObject;
	private Image myImageObjectImage;
	private Tween bobTween;
	private Tween fadeTween;
	private Tween spinTween;

	public GameObject prefabBGTriangle;
	public GameObject goalRewardBG;

	public List<GameObject> bgTriangles = new List<GameObject>();




	// Use this for initialization
	void Awake () {

		myImageObject = transform.Find ("GoalRewardImage").GetComponent<RectTransform>();
		myImageObjectImage = transform.Find ("GoalRewardImage").GetComponent<Image>();
		goalRewardBG = transform.Find("GoalRewardBG").gameObject;

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}





	void OnEnable(){

		// Awake sets the references before the first OnEnable, so the first showing animates too.
		if(myImageObjectImage == null){
			return;
		}


		// Color takes 0-1 components, so 255 clamps to white; only the zero alpha matters so the
		// image can fade in from invisible.
		myImageObjectImage.color = new Color(255,255,255,0);

		bobTween = myImageObject.DOLocalMoveY(myImageObject.anchoredPosition.y - 50f, 0.5f).SetLoops(-1, LoopType.Yoyo);
		fadeTween = myImageObjectImage.DOFade(1, 2f);
		// LocalAxisAdd with 360 adds a full turn per 15-second loop, so Restart continues the spin
		// without a visible jump.
		spinTween = goalRewardBG.transform.DORotate(new Vector3(0,0,360), 15f, RotateMode.LocalAxisAdd).SetLoops(-1,LoopType.Restart);
		spinTween.SetEase(Ease.Linear);

		// The triangles appear four seconds after enabling, once the reward image has faded in
		// over two seconds.
		Invoke("CreateBackgroundTriangles", 4.00f);

	}

	void OnDisable(){

		CancelInvoke("CreateBackgroundTriangles");
		// Rewinding puts the image back where the bob started, so the next enable bobs from there.
		bobTween.Rewind();
		bobTween.Kill(false);
		fadeTween.Kill(false);
		spinTween.Kill(false);

		// Destroy leaves the list entries in place, so the next enable fills the same count of
		// slots again.
		for(var k = 0; k < bgTriangles.Count; k++){

			Destroy(bgTriangles[k]);

		}

	}


	public void CreateBackgroundTriangles(){
		
		// The triangle count is the list length set up beforehand; an empty list creates nothing.
		for(var k = 0; k < bgTriangles.Count; k++){

			bgTriangles[k] = Instantiate(prefabBGTriangle, Vector3.zero, Quaternion.identity) as GameObject;
			bgTriangles[k].transform.SetParent(goalRewardBG.transform);

			bgTriangles[k].transform.localPosition = new Vector3(0,0,0);
			bgTriangles[k].transform.localScale = new Vector3(100.00f,100.00f,100.00f);

			// The triangles share the full turn evenly, e.g. 5 slots give 72-degree steps.
			bgTriangles[k].transform.localEulerAngles = new Vector3(0, 0, k*(360f/bgTriangles.Count));


			 
			bgTriangles[k].GetComponent<Image>().color = new Color(255,255,255,0);


			bgTriangles[k].GetComponent<Image>().DOFade(0.5f, 2f);

		}

	}

}
