/*
 * Puts a lock on a character-play button. Each frame it shows or hides a lock icon based on the
 * full-version purchase flag, the current character id and the single character unlocked by
 * sharing. Pressing the button either shows an unlock prompt as a native alert or, when unlocked,
 * opens a panel and starts the main timer. Alert choices lead to purchase or rating calls on the
 * IAP manager, and share unlocks are saved through the data manager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using EasyMobile;
using UnityEngine.Purchasing;


public class IAPButtonLock : MonoBehaviour {

	public MELNEVIK_IAPManager iapManager;
	private GameObject lockIcon;
	private GlobalFunctions globalFunctions;
	private MELNEVIK_IAPManager melnevik_iapManager;
	private TimeManager timeManager;

	private MobileNativeAlert nativePopup;

	// Use this for initialization
	void Start () {
		// All four lookups use the object named GameManager, and iapManager and
		// melnevik_iapManager both get the same component.
		iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
		globalFunctions = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
		melnevik_iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
		timeManager = GameObject.Find("GameManager").GetComponent<TimeManager>();

		lockIcon = transform.Find("Image_Lock").gameObject;

	}

	public void LoadedUnlockStatus(){
		
	}
	

	// Update is called once per frame
	void Update () {

		//once full version is unlocked lock is never active
		if(melnevik_iapManager.unlockedFullVersion){
			lockIcon.SetActive(false);
		}else{
			lockIcon.SetActive(true);
		}

		// The purchase flag sets the icon first, and these two checks can then only hide it, so
		// character 0 and the share-unlocked character never show the lock.
		if(globalFunctions.currentCharcterId == 0){
			lockIcon.SetActive(false);
		}

		if(globalFunctions.currentCharcterId == globalFunctions.sharedCharacterUnlockId){
			lockIcon.SetActive(false);
		}

	}


	public void ChooseTimerOrUnlocks(){

		// This depends on the icon state that Update set. activeInHierarchy is also false when a
		// parent is inactive, and that case takes the unlocked branch.
		if(lockIcon.activeInHierarchy){

			Show_Unlock_Options();

		}else{
			


			globalFunctions.efe_base.OpenPanel(globalFunctions.efe_base.panelList[1]);
			timeManager.StartMainTimer();

		}
	}




	public void Show_Unlock_Options(){

		string charName = globalFunctions.currentCharacter.GetComponent<MELNEVIK_CharacterController>().prettyName;

		var unlockMessage1 = GameObject.Find("Text_Hidden_Purchase1").GetComponent<Text>();
		var unlockMessage2 = GameObject.Find("Text_Hidden_Purchase2").GetComponent<Text>();
		var unlockMessage3 = GameObject.Find("Text_Hidden_Purchase3").GetComponent<Text>();

		var buyFullVersionMessage = GameObject.Find("Text_BuyFullVersion_Title").GetComponent<Text>();
		var unlockFullVersionMessage = GameObject.Find("Text_UnlockFullVersion_Main").GetComponent<Text>();

		var cancelUnlock = GameObject.Find("Text_Cancel").GetComponent<Text>();
		var rateUs = GameObject.Find("Text_RateUs").GetComponent<Text>();



		print ("BUY");

		// A nonzero id means a character is already unlocked by sharing, so a two-button alert
		// (full version or cancel) is shown. Otherwise a three-button alert names the character
		// and adds the rate-us choice.
		if (globalFunctions.sharedCharacterUnlockId != 0) {
			nativePopup = MobileNativeUI.ShowTwoButtonAlert (buyFullVersionMessage.text, unlockMessage3.text + " " + unlockMessage2.text, unlockFullVersionMessage.text, cancelUnlock.text);
			nativePopup.OnComplete += OnAlertCompleteHandler2;
		}else{
			nativePopup = MobileNativeUI.ShowThreeButtonAlert(buyFullVersionMessage.text, unlockMessage1.text + " (" + charName + ")." + unlockMessage2.text, unlockFullVersionMessage.text, rateUs.text, cancelUnlock.text);
			nativePopup.OnComplete += OnAlertCompleteHandler;
		}

	}

	/// <summary>
	/// The indices follow the button order passed to ShowThreeButtonAlert: 0 buys, 1 rates, 2
	/// cancels.
	/// </summary>
	private void OnAlertCompleteHandler(int buttonIndex){
		switch (buttonIndex) {
		case 0:
			//STORE

			melnevik_iapManager.PurchaseFullVersion();
			
			break;
			
		case 1:
			//RATE US

			melnevik_iapManager.DoRatingRequest();			
			
			break;
			
			
		case 2:

			break;
			
		default:
			break;
		}


	}


	/// <summary>
	/// In the two-button alert only index 0 does anything, and index 1 is cancel.
	/// </summary>
	private void OnAlertCompleteHandler2(int buttonIndex){
		switch (buttonIndex) {
		case 0:
			//STORE
			
			melnevik_iapManager.PurchaseFullVersion();
			
			break;
			

			
			
		case 1:
			
			break;
			
		default:
			break;
		}
		
		
	}




	public void UnlockCurrentCharacterViaShare(){

		print ("UNLOCKED CHARACTER ID: " + globalFunctions.currentCharcterId);

		// This replaces any earlier share unlock, so only one character is unlocked this way at a
		// time.
		globalFunctions.sharedCharacterUnlockId = globalFunctions.currentCharcterId;
		globalFunctions.dataManager.SaveData();


	}

	public void ResetSharingCharacterUnlocks(){

		// Zero matches character 0, which is always unlocked, so this removes the share unlock.
		globalFunctions.sharedCharacterUnlockId = 0;
		globalFunctions.dataManager.SaveData();
		print ("save/load: 11");
	}

}
