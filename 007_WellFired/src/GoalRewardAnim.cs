using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
using System.Collections.Generic;

public class GoalRewardAnim : MonoBehaviour {

	private RectTransform myImageObject;
	private Image myImageObjectImage;
	private Tween tween1;
	private Tween fadeTween;
	private Tween spinTween;

	public GameObject prefabBGTriangle;
	public GameObject goalRewardBG;

	public List<GameObject> bgTriangles = new List<GameObject>();




	// Use this for initialization
	void Start () {

		myImageObject = transform.Find ("GoalRewardImage").GetComponent<RectTransform>();
		myImageObjectImage = transform.Find ("GoalRewardImage").GetComponent<Image>();
		goalRewardBG = transform.Find("GoalRewardBG").gameObject;

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}





	void OnEnable(){

		// OnEnable can run before Start on first activation, when the references are still unset;
		// the tweens then start only on later enables.
		if(myImageObjectImage == default(Image)){
			return;
		}


		// Color takes 0-1 components, so 255 clamps to white; only the zero alpha matters so the
		// image can fade in from invisible.
		myImageObjectImage.color = new Color(255,255,255,0);

		tween1 = myImageObject.DOLocalMoveY(myImageObject.anchoredPosition.y - 50f, 0.5f).SetLoops(-1, LoopType.Yoyo);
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
		tween1.Kill(false);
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

			// Integer division over Count-1 means the first and last triangles both land on 0 and
			// 360 degrees when it divides evenly, e.g. 5 slots give 90-degree steps. A single slot
			// divides by zero.
			bgTriangles[k].transform.localEulerAngles = new Vector3(0, 0, k*(360/(bgTriangles.Count-1)));


			 
			bgTriangles[k].GetComponent<Image>().color = new Color(255,255,255,0);


			bgTriangles[k].GetComponent<Image>().DOFade(0.5f, 2f);

		}

	}

}
