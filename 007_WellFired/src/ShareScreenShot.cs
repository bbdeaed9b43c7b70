/*
 * Runs a share button that captures the screen and shares it through EasyMobile, using two text
 * objects found by name to show its state. Enabling resets the button to non-interactable with
 * both texts hidden until ActivateMe is called. TakeScreenShot_2 disables the button, logs an
 * analytics event, swaps the texts and starts a coroutine. The coroutine waits for the end of the
 * frame so the capture holds the finished frame, then saves and shares the image and hides both
 * texts a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using System.IO;

public class ShareScreenShot : MonoBehaviour
{

	public GameObject shareGlory1Text;
	public GameObject shareGlory2Text;
	Button myButton;
    public MELNEVIK_IAPManager melnevik_iapManager;

	private void Awake()
	{
		melnevik_iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
	}

	void Start()
	{
		shareGlory1Text = GameObject.Find("Text_ShareGlory01");
		shareGlory2Text = GameObject.Find("Text_ShareGlory02");

		myButton = gameObject.GetComponent<Button>();
		shareGlory2Text.active = false;

	}

	void OnEnable()
	{
		// On the first enable, OnEnable runs before Start has looked up the texts and button, so
		// the reset is skipped while shareGlory1Text is still unset.
		if (shareGlory1Text == null)
		{
			return;
		}
		myButton.interactable = false;
		shareGlory1Text.active = false;
		shareGlory2Text.active = false;
	}

	public void ActivateMe()
	{
		shareGlory1Text.active = true;
		shareGlory2Text.active = false;
		myButton.interactable = true;
	}

	private void Update()
	{

	}

	public void TakeScreenShot()
	{
		TakeScreenShot_2();
	}

	public void TakeScreenShot_2()
	{
		myButton.interactable = false;
		//IOS CUST EVENT------------------------
		var eventName = "RewardScreenShareScreenShot";
		var parameters = new Dictionary<string, object>
		{
			{ "Shared Screenshot Of Reward Screen", 1 }
		};
		UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
		//IOS CUST EVENT------------------------

		print("Taking screenshot");

		shareGlory1Text.active = false;
		shareGlory2Text.active = true;
		StartCoroutine(SaveScreenshot());

	}

	private IEnumerator SaveScreenshot()
	{
		print("Save and share screenshot");

		// Wait for rendering to complete
		yield return new WaitForEndOfFrame();

		// Save and share the screenshot
		string savePath = EasyMobile.MobileNativeShare.SaveScreenshot("MrBombScreenshot");
		// The image is shared from persistentDataPath under the name given to SaveScreenshot plus
		// ".png".
		string loadPath = Path.Combine(Application.persistentDataPath, "MrBombScreenshot.png");
		EasyMobile.MobileNativeShare.ShareImage(loadPath, "Mr Bomb & Friends - Star Jar filled!", "");

		Invoke("ResetText", 1f);
		

	}

	/// <summary>
	/// Only the texts are reset; the button stays non-interactable until ActivateMe runs again.
	/// </summary>
	public void ResetText()
	{
		shareGlory1Text.active = false;
		shareGlory2Text.active = false;
	}
}
