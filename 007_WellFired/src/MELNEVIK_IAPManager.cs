/*
 * Handles the full-version in-app purchase through EasyMobile's IAPManager, along with store
 * rating, a feedback email, image sharing and a parental gate that can guard those actions. Awake
 * finds its collaborators by scene object name. OnEnable and OnDisable add and remove the four
 * purchase and restore handlers, so they run only while this component is enabled. A completed
 * "Unlock Full Version" purchase sets unlockedFullVersion and saves through DataManager, and
 * Update mirrors that flag into a debug text every frame. OpenParentalGate shows an overlay and
 * waits until waitingForParentalGateResult turns false; if parentalGateResult is then true, it
 * runs the action picked by its integer code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using EasyMobile;
using NiobiumStudios;

public class MELNEVIK_IAPManager : MonoBehaviour
{

	public bool unlockedFullVersion;

	private Text fullVersionDebugText;
	private DataManager dataManager;

	public FB_Share fbShareComp;
	public IAPButtonLock buttonLock;
	public GlobalFunctions globalFuntions;

	public Texture2D coverImage;
	public ShareScreenShot shareScreenScript;

	public bool waitingForParentalGateResult;
	public bool parentalGateResult;

	//---------------------START AWAKE
	private void Awake()
	{
		shareScreenScript = GameObject.Find("ShareScreenShotButton").GetComponent<ShareScreenShot>();

		buttonLock = GameObject.Find("Button_Start").GetComponent<IAPButtonLock>();

		dataManager = GetComponent<DataManager>();
		fbShareComp = GameObject.Find("Button_Start").GetComponent<FB_Share>();

		globalFuntions = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
	}

	//---------------------START START
	void Start()
	{
		// The event is scheduled by method name after one second, so renaming
		// GameStartedAnalyticsEvent stops it without any error.
		Invoke("GameStartedAnalyticsEvent", 1f);


		// Update writes to this text every frame, so an object named "FullVersionDebugText" must
		// exist when Start runs.
		fullVersionDebugText = GameObject.Find("FullVersionDebugText").GetComponent<Text>();

	}

	//---------------------START CUSTOM ANALYTICS
	public void GameStartedAnalyticsEvent()
	{
		var eventName = "AppStarted";

		var parameters = new Dictionary<string, object>
		{
			{ "App Started", 1 },
			{ "Device Model" , SystemInfo.deviceModel},
			{ "Device Type", SystemInfo.deviceType},
			{ "Unique Device Id", SystemInfo.deviceUniqueIdentifier},
			{ "System Language", Application.systemLanguage}
		};
		UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
	}
	//---------------------START UPDATE
	void Update()
	{

		fullVersionDebugText.text = "Full Version = " + unlockedFullVersion;
	}

	//---------------------START ONENABLE (EVENTS)  
	void OnEnable()
	{
		IAPManager.PurchaseCompleted += PurchaseCompletedHandler;
		IAPManager.PurchaseFailed += PurchaseFailedHandler;
		IAPManager.RestoreCompleted += RestoreCompletedHandler;
		IAPManager.RestoreFailed += RestoreFailedHandler;
	}

	//---------------------START ONDISABLE
	void OnDisable()
	{
		IAPManager.PurchaseCompleted -= PurchaseCompletedHandler;
		IAPManager.PurchaseFailed -= PurchaseFailedHandler;
		IAPManager.RestoreCompleted -= RestoreCompletedHandler;
		IAPManager.RestoreFailed -= RestoreFailedHandler;
	}

	//-----------------------START PURCHASE ITEM  
	public void PurchaseFullVersion()
	{
		// The product name here must match the case label in PurchaseCompletedHandler exactly for
		// the purchase to unlock anything.
		EasyMobile.IAPManager.Purchase("Unlock Full Version");
	}

	//-----------------------START PURCHASECOMPLETED HANDLER
	void PurchaseCompletedHandler(IAPProduct product)
	{
		// Compare product name to determine which product was bought
		switch (product.Name)
		{
			// Completed purchases of any other product name match no case and change nothing.
			case "Unlock Full Version":
				Debug.Log(product.Name + " was purchased. The user should be granted it now.");

				unlockedFullVersion = true;

				dataManager.SaveData();
				print("save/load: 12");
				break;
		}
	}

	//-----------------------START PURCHASEFAILED HANDLER 
	void PurchaseFailedHandler(IAPProduct product)
	{	// A product purchase attempt did not succeed. Check errors for more info.
		Debug.Log("The purchase of product " + product.Name + " has failed.");
	}

	void RestoreCompletedHandler()
	{
		Debug.Log("All purchases have been restored successfully.");
	}

	//-----------------------START RESTOREFAILED HANDLER  
	void RestoreFailedHandler()
	{   // Restoration of purchases did not succeed. Check errors for more info.
		Debug.Log("The purchase restoration has failed.");
	}

	//-----------------------START SHARE URL 
	public void ShareURL()
	{

		print("Sharing URL");

	}
	//--------------START RATING - STARTS THE PROCEDURE TO RATE THE APP
	public void DoRatingRequest()
	{
		buttonLock.UnlockCurrentCharacterViaShare();
		MobileNativeRatingRequest.RequestRating(RatingCallback);
	}

	private void RatingCallback(MobileNativeRatingRequest.UserAction action)
	{
		switch (action)
		{
			case MobileNativeRatingRequest.UserAction.Refuse:
				// Refusing turns the rating prompt off; Postpone leaves it on, and Feedback opens
				// the support email.
				MobileNativeRatingRequest.DisableRatingRequest();
				break;

			case MobileNativeRatingRequest.UserAction.Postpone:
				// Keep asking later; nothing to do here...
				break;

			case MobileNativeRatingRequest.UserAction.Feedback:
				SendEmail();
				break;

			// The store is chosen from Application.installerName; an install from any other
			// source, or with no installer name, opens nothing.
			case MobileNativeRatingRequest.UserAction.Rate:
				//---------------------- IF ANDROID GO TO GOOGLE OR AMAZON ---------------------
				//---------------------- IF ANDROID GO TO GOOGLE OR AMAZON ---------------------
				//---------------------- IF ANDROID GO TO GOOGLE OR AMAZON ---------------------
				if (Application.installerName == "com.android.vending")
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mrbomb&ah=LHI_V88SduhUYPKn1Nnv9_-5_qQ&hl=en-GB");
				}
				if (Application.installerName == "com.android.venezia")
				{
					Application.OpenURL("amzn://apps/android?p=com.example.mrbomb");
				}

				break;
		}
	}

	//-----------------------START RATE US  
	public void RateUs()
	{
		// The gate's action code 3 calls RateUs_2 directly, so this wrapper is the path that skips
		// the gate.
		RateUs_2();
	}
	public void RateUs_2()
	{

		//---------------------- IF ANDROID GO TO GOOGLE OR AMAZON ---------------------
		//---------------------- IF ANDROID GO TO GOOGLE OR AMAZON ---------------------
		//---------------------- IF ANDROID GO TO GOOGLE OR AMAZON ---------------------
		if (Application.installerName == "com.android.vending")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.mrbomb&ah=LHI_V88SduhUYPKn1Nnv9_-5_qQ&hl=en-GB");
		}
		if (Application.installerName == "com.android.venezia")
		{
			Application.OpenURL("amzn://apps/android?p=com.example.mrbomb");
		}

	}

	//------------------------START SEND EMAIL 	
	public void SendEmail()
	{
		// Same split as RateUs: the gate's action code 1 calls SendEmail_2 directly.
		SendEmail_2();
	}
	public void SendEmail_2()
	{
		var email = "support@mrbomb.example";
		var subject = MyEscapeURL("Mr Bomb & Friends Feedback");
		var body = MyEscapeURL("Device Model: " + SystemInfo.deviceModel + "\nDevice Type: " + SystemInfo.deviceType + "\nApplication Version: " + Application.version);
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+", "%20");
	}


	//------------------------START SHARE COVER IMAGE
	public void ShareCoverImage()
	{
		ShareCoverImage_Allowed();	
	}

	public void ShareCoverImage_Allowed()
	{
		print("gate -SHARE COVER ALLOWED");
		// coverImage is never assigned in this class, so it has to be set on the component before
		// sharing.
		EasyMobile.MobileNativeShare.ShareTexture2D(coverImage, "coverScreenShot", "Mr Bomb & Friends", "");

		//IOS CUST EVENT------------------------
		var eventName = "ShareButtonInHelpMenuPressed";
		var parameters = new Dictionary<string, object>
		{
			{ "Share Button Pressed", 1 }
		};
		UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
		//IOS CUST EVENT------------------------
	}

	public void iOS_RestorePurchases()
	{
		print("RESTORE PURCHASES PRESSED");
		// The outcome arrives through RestoreCompletedHandler or RestoreFailedHandler, which
		// OnEnable subscribes.
		IAPManager.RestorePurchases();
	}

	/// <summary>
	/// Codes: 0 shares the cover image, 1 opens the feedback email, 2 shows the unlock options, 3
	/// opens the store page, 4 shares a screenshot and 5 opens the settings panel; any other code
	/// only opens and closes the gate. It has to be run with StartCoroutine.
	/// </summary>
	public IEnumerator OpenParentalGate(int functionToCall)
	{
		print("gate - opened parent gate...");
		waitingForParentalGateResult = true;
        globalFuntions.efe_base.OpenOverlayPanel(globalFuntions.efe_base.panelList[6]);
        // The flag is first checked one second after the overlay opens, and then once per frame
        // until it turns false.
        yield return new WaitForSeconds(1f);
		while (waitingForParentalGateResult == true)
		{
			yield return null;
		}
		// The overlay is closed whatever the result, before any action runs.
		globalFuntions.efe_base.CloseCurrentOverlayPanel();
		if (parentalGateResult == true)
		{
			if (functionToCall == 0)
			{
				ShareCoverImage_Allowed();
			}
			if (functionToCall == 1)
			{
				SendEmail_2();
			}
			if (functionToCall == 2)
			{
				IAPButtonLock iapButtonLock = GameObject.Find("Button_Start").GetComponent<IAPButtonLock>();
				iapButtonLock.Show_Unlock_Options();
			}
			if (functionToCall == 3)
			{
				RateUs_2();
			}
			if (functionToCall == 4)
			{
				// Started by name on this component, so the ShareScreenShot coroutine below runs
				// here and adds a 0.6 second delay before the capture.
				StartCoroutine("ShareScreenShot");
			}
			if (functionToCall == 5)
			{
				// Started by name on the GlobalFunctions component, so a coroutine named
				// "OpenSettingsPanel_2" must exist there, and it runs on that object.
				globalFuntions.StartCoroutine("OpenSettingsPanel_2");

			}
		}
		if (parentalGateResult == false)
		{
			print("gate - fail result....");
		}
	}

	public IEnumerator ShareScreenShot()
	{
		yield return new WaitForSeconds(0.6f);
		shareScreenScript.TakeScreenShot_2();
	}
}
