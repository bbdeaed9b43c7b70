/*
 * Runs a swipe-direction parental check. On each enable it randomly picks horizontal or vertical
 * and shows the matching instruction text, and the swipe handlers compare the swipe with that
 * pick. Either result clears the IAP manager's waiting flag and stores pass or fail there.
 */
using UnityEngine;
using EasyMobile;

using TMPro;
using UnityEngine.UI;

public class ParentalGate : MonoBehaviour {

	public EFE_Base efe_base;
	public TextMeshProUGUI instructionText;
	public MELNEVIK_IAPManager iapManager;

	private GameObject horizText;
	private GameObject vertText;

	public string requiredInput;


	/// <summary>
	/// GameObject.Find only finds active objects, so both instruction texts must be active when
	/// Awake runs, before one of them is hidden.
	/// </summary>
	void Awake () {
		horizText = GameObject.Find("Text_ParentInstruction_Horizontal");
		vertText = GameObject.Find("Text_ParentInstruction_Vertical");

		efe_base = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();

		iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
	}
	

	void Start () {
	
	}
	

	void Update () {
	
	}

	void OnEnable(){



		Debug.Log("gate -parental gate started");

		ChooseRequiredInput();

	}

	void ChooseRequiredInput(){

		// The integer form of Random.Range excludes the max, so rand is 0 or 1 with equal odds.
		int rand = Random.Range(0,2);

		if(rand == 0) {
			requiredInput = "Horizontal";

			horizText.SetActive(true);
			vertText.SetActive(false);

		}
		if(rand == 1){
			requiredInput = "Vertical";

			horizText.SetActive(false);
			vertText.SetActive(true);
		}


		Debug.Log("gate -required input is " + requiredInput);

	}

	void OnDisable(){
		Debug.Log("gate -parental gate closed");


	}


	public void SwipedHorizontal(){

		Debug.Log("gate -Swiped horizontal");

		if(requiredInput == "Horizontal"){
			GateTestPassed();
		}else{
			GateTestFailed();
		}
	}
	
	public void SwipedVertical(){

		Debug.Log("gate -Swiped vertical");
		
		if(requiredInput == "Vertical"){
			GateTestPassed();
		}else{
			GateTestFailed();
		}
	}

	public void GateTestPassed(){
		iapManager.waitingForParentalGateResult = false;
		iapManager.parentalGateResult = true;

		Debug.Log("gate -test passed");
	}
	
	public void GateTestFailed(){
		iapManager.waitingForParentalGateResult = false;
		iapManager.parentalGateResult = false;

		Debug.Log("gate -test failed");
	}
	
	
	
}
