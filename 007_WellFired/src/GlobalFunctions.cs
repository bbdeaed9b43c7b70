/*
 * Runs a reward-timer scene: Awake caches scene objects by name and applies default settings, then
 * one selected character is moved between the menu, timer and star-reward screens. Settings
 * handlers (music, stop signs, star award range, reward target, current stars, reward image and
 * message) copy UI values into public fields and mostly call dataManager.SaveData.
 * UpdateGameFromLoadedData pushes those fields back into the controls. A reward runs
 * OpenStarRewardScreen, which picks and banks an award, then the SpawnStars coroutine, while
 * IncreaseRewardCounters advances the displayed count one star per call. Character browsing wraps
 * around the characters list, and music goes through MasterAudio's "MusicBus".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UIWidgets;
using TMPro;
using I2.Loc;
using DG.Tweening;
using EasyMobile;
using TextFx;
using UnityEngine.Analytics;

public class GlobalFunctions : MonoBehaviour {
    /// <summary>
    /// prevCharacter and nextCharacter are set by the next/previous selectors so
    /// ScrollCurrentCharacterToCenter knows which outgoing character to tween off screen.
    /// </summary>
    public GameObject currentCharacter, prevCharacter, nextCharacter;
    /// <summary>
    /// Index into characters for the selected character; it is saved whenever
    /// DisableChrSelectButtonInteraction finishes, and UpdateGameFromLoadedData reselects it.
    /// </summary>
    public int currentCharcterId, sharedCharacterUnlockId;
    public List<GameObject> characters = new List<GameObject>();
    public MELNEVIK_CharacterController currentCharacterScript;
    public EFE_Base efe_base;
    public DataManager dataManager;
    private MELNEVIK_IAPManager iap_manager;
    /// <summary>
    /// Multipliers applied to each character's initialScale on the menu and timer screens, so a
    /// character with initialScale (1,1,1) is drawn at 120 and 180.
    /// </summary>
    public int mainMenuCharacterScale = 120;
    public int timerScreenCharacterScale = 180;
    public GameObject timerText, button_Pause, button_Pause_Sea;
    public bool musicEnabled;
    public Toggle musicToggle;
    public bool stopSignInteractionEnabled;
    public Toggle stopSignToggle;
    public TextMeshProUGUI maxStarAwardText, minStarAwardText;
    public RangeSlider rangeSlider_StarAwards;
    /// <summary>
    /// Always multiples of the range slider step: the slider stores value/5 and
    /// SetMaxMinStarsAwarded multiplies by 5.
    /// </summary>
    public int starAwardsMin, starAwardsMax;
    public GameObject rewardTargetInput;
    public int rewardTarget;
    public GameObject currentStarstInput;
    public int currentStars;
    public GameObject text_CurrentStars_mainMenu;
    public GameObject fallingDebris;
    public GameObject button_Stars_MainMenu;
    public TextMeshProUGUI starCounterText, goalMetText, goalMetText2;
    public GameObject button_Home_RewardScreen;
    public float currentMusicVolume;
    public List<Sprite> rewardImages = new List<Sprite>();
    public GameObject nameTag;
    public Image selectScreenChrBG, selectScreenChrStripe;
    public GameObject starPrefab, bg_starPrefab, seawaterMask;
    public TimeManager timeManager;
    public GameObject seaFront, seaBack, starJarFill, starJar, imageStripeRewardScreen;
    /// <summary>
    /// Captured in Start so each reward screen can put the counter back after SpawnStars tweens it
    /// sideways.
    /// </summary>
    public Vector3 starCounterStartPosition;
    public Image rewardImageButton;
    public int currentRewardImageId;
    public GameObject goalRewardImageObject, goalRewardPopup;
    public string currentRewardMessage;
    MobileNativeAlert nativePopup;

    //iap texts
    public GameObject text_buyFullVersion_title, text_unlockFullVersion, text_cancel, textGenericPurchase;
    GameObject inputField_RewardMessage;
    Button nextChrButton, prevChrButton;


    /// <summary>
    /// pickedStarRewardAmount is the award for the current reward sequence, tempRewardCount counts
    /// spawned stars and displayedRewardCount counts stars shown by IncreaseRewardCounters.
    /// </summary>
    public int pickedStarRewardAmount, tempRewardCount, displayedRewardCount;
    /// <summary>
    /// Star total before the award was added, so the jar and counter can animate from the old total
    /// while currentStars already holds the new one.
    /// </summary>
    private int currentStarsBeforeSequence;

    /// <summary>
    /// GameObject.Find only returns active objects, so every named object must be active in the
    /// scene at Awake; a missing one makes the chained GetComponent calls throw and stops the rest
    /// of Awake.
    /// </summary>
    void Awake(){
    	DisableIosOnlyFunctionalityOnAndroid();
    	nextChrButton = GameObject.Find("NextTimerType").GetComponent<Button>();
    	prevChrButton = GameObject.Find("PreviousTimerType").GetComponent<Button>();
    	inputField_RewardMessage = GameObject.Find("InputField_RewardMessage");
    	text_buyFullVersion_title = GameObject.Find("NativeDialogues_Settings/Text_BuyFullVersion_Title");
		text_unlockFullVersion = GameObject.Find("NativeDialogues_Settings/Text_UnlockFullVersion");
		text_cancel = GameObject.Find("NativeDialogues_Settings/Text_Cancel");
		textGenericPurchase = GameObject.Find("NativeDialogues_Settings/Text_Generic_Purchase");
		iap_manager = GetComponent<MELNEVIK_IAPManager>();
		goalRewardPopup = GameObject.Find("GoalRewardPopup");
    	goalRewardImageObject = GameObject.Find("GoalRewardImage");
    	rewardImageButton = GameObject.Find("ButtonChooseRewardImage").GetComponent<Image>();
    	imageStripeRewardScreen = GameObject.Find("ImageStripeRewardScreen");
    	starJar = GameObject.Find("StarJarBase");
    	starJarFill = GameObject.Find("JarFill");
    	seaFront = GameObject.Find("SeaFront");
    	seaBack = GameObject.Find("SeaBack");
    	timeManager = GetComponent<TimeManager>();
    	seawaterMask = GameObject.Find("SeaCovering");
		text_CurrentStars_mainMenu = GameObject.Find("Text_CurrentStars_MainMenu");
    	timerText = GameObject.Find("TimerText");
		button_Pause = GameObject.Find("Button_Pause_Main");
		button_Pause_Sea=GameObject.Find("Button_Pause_Sea");
		fallingDebris = GameObject.Find("FallingDebris");
    	dataManager = GetComponent<DataManager>();
    	musicToggle = GameObject.Find("Toggle_Music").GetComponent<Toggle>();
    	stopSignToggle = GameObject.Find("Toggle_StopSign").GetComponent<Toggle>();
    	maxStarAwardText= GameObject.Find("MaxStarAward").GetComponent<TextMeshProUGUI>();
    	minStarAwardText= GameObject.Find("MinStarAward").GetComponent<TextMeshProUGUI>();
    	rangeSlider_StarAwards = GameObject.Find("RangeSlider_StarAwards").GetComponent<RangeSlider>();
    	rewardTargetInput = GameObject.Find("SpinnerInput_RewardTarget");
    	currentStarstInput = GameObject.Find("SpinnerInput_CurrentStars");
		button_Stars_MainMenu = GameObject.Find("Button_Stars_MainMenu");
		starCounterText = GameObject.Find("StarCounter").GetComponent<TextMeshProUGUI>();
    	goalMetText = GameObject.Find("GoalMetText").GetComponent<TextMeshProUGUI>();
    	goalMetText2 = GameObject.Find("GoalMetText2").GetComponent<TextMeshProUGUI>();
		nameTag = GameObject.Find("NameTag");
		button_Home_RewardScreen = GameObject.Find("Button_Home_RewardScreen");

    	// set initial values
    	SetDefaultSettings();
    	selectScreenChrBG = GameObject.Find("BGColourPlate").GetComponent<Image>();
    	selectScreenChrStripe = GameObject.Find("BGStripe01").GetComponent<Image>();
    }

	void Start () {
		// Stored before anything moves the counter text, because SpawnStars later tweens its local
		// x to 0.
		starCounterStartPosition = starCounterText.gameObject.transform.localPosition;		
		// Keeps the device screen awake for as long as the timer runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        efe_base = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
		// Selects the first character at once, with no scroll animation, so a character is shown
		// before any saved selection is applied.
		SelectCharacter(0, "instant");
	}

	/// <summary>
	/// Only fields change here; the toggles, slider and spinners stay as they are until
	/// UpdateGameFromLoadedData writes these values into them.
	/// </summary>
	public void SetDefaultSettings(){
		musicEnabled = true;
		stopSignInteractionEnabled = true;
		starAwardsMin = 5;
		starAwardsMax = 50;
		rewardTarget = 100;
		currentStars = 0;
		print("DATA reset. starAwardsMax= "+ starAwardsMax);
	}

	//==========================================================================
	//  	TOGGLE ROAD STOP SIGNS
	//==========================================================================


	public void ToggleStopSignInteraction(){
		stopSignInteractionEnabled = stopSignToggle.isOn;
		dataManager.SaveData();
		print("save/load: 1");
	}

	/// <summary>
	/// The slider is fed value/5 to undo the ×5 in SetMaxMinStarsAwarded, so min 10 and max 40 set
	/// slider values 2 and 8. The music volume is applied before main menu music starts, so a
	/// disabled setting plays it at volume 0.
	/// </summary>
	public void UpdateGameFromLoadedData(){
		SelectCharacter(currentCharcterId, "instant");
		musicToggle.isOn = musicEnabled;
		stopSignToggle.isOn = stopSignInteractionEnabled;
		minStarAwardText.text = string.Empty + starAwardsMin;
		maxStarAwardText.text = string.Empty + starAwardsMax;
		print("updating:stars min:" + starAwardsMin + " max:" + starAwardsMax);
		rangeSlider_StarAwards.SetValue(starAwardsMin/5, starAwardsMax/5);
		rewardTargetInput.GetComponent<Spinner>().Value = rewardTarget;
		currentStarstInput.GetComponent<Spinner>().Value = currentStars;
		SetMusicVolumeFromSettings();
		PlayMainMenuMusic();
		SetRewardImageWithoutSave();
		inputField_RewardMessage.GetComponent<TMP_InputField>().text = currentRewardMessage;
	}



	/// <summary>
	/// Redrawn every frame from currentStars and rewardTarget: 40 stars with a target of 100 shows
	/// "40/&lt;sub&gt;100&lt;/sub&gt;" and fills the star button to 0.4.
	/// </summary>
	void Update () {
		text_CurrentStars_mainMenu.GetComponent<TextMeshProUGUI>().text = string.Empty + currentStars + "/<sub>" + rewardTarget + "</sub>";
		button_Stars_MainMenu.GetComponent<Image>().fillAmount = (float)currentStars/rewardTarget;
	}

	//==========================================================================
	//  	CHARACTER SELECT/REPOSITION FUNCTIONS
	//==========================================================================

	public void InitSelectedCharacterOnTimerScreen(){
		// Position is set before parenting, so the character lands on the locator's world position
		// and keeps it when reparented.
		currentCharacter.transform.position = GameObject.Find("CharacterLocator_TimerScreen").transform.position;
		currentCharacter.transform.parent = GameObject.Find("CharacterLocator_TimerScreen").transform;
		currentCharacter.transform.localScale = currentCharacterScript.initialScale * timerScreenCharacterScale;
		currentCharacter.SendMessage("DoTimerScreenStartAnim");
		currentCharacter.SendMessage("SetCharacterInitialBgColour");
		ShowTimerGUI();
		// Only the character named "PirateShip_01" gets the seawater covering; every other
		// character hides it.
		if(currentCharacter.name=="PirateShip_01"){seawaterMask.active = true;} else {seawaterMask.active = false;}
	}

	public void RepositionSelectedCharacterOnSelectionScreen(){
		print("today -repos NOW");
		// Unlike the timer screen, this parents first and then zeroes localPosition, which centres
		// the character on the menu locator.
		currentCharacter.transform.parent = GameObject.Find("CharacterLocator_MenuScreen").transform;
		currentCharacter.transform.localPosition = Vector3.zero;
		currentCharacter.transform.localScale = currentCharacterScript.initialScale * mainMenuCharacterScale;
		currentCharacter.SendMessage("DoSelectScreenAnim");

		// If the root object has its own MeshRenderer only that one is enabled; otherwise every
		// MeshRenderer in its children is enabled.
		MeshRenderer checkForMeshRenderer= currentCharacter.GetComponent<MeshRenderer>();
		if(checkForMeshRenderer){
			currentCharacter.GetComponent<MeshRenderer>().enabled = true;
		} else EnableMeshRenderers(currentCharacter);

		currentCharacter.SendMessage("StartFuse");
		currentCharacter.SendMessage("InitializeCharacterForMainMenu");
		print("SMOKE OFF");
		// Turns off the smoke effect when the character has one, and the debris is put back at its
		// start, so the menu shows the character fresh.
		if(currentCharacter.GetComponent<MELNEVIK_CharacterController>().mySmokeEffect!=null){currentCharacter.GetComponent<MELNEVIK_CharacterController>().mySmokeEffect.active = false;}
		ResetFallingDebris();
		HideOtherCharacters();
	}

	public void RepositionSelectedCharacterOnStarRewardScreen(){
		currentCharacter.transform.position = GameObject.Find("CharacterLocator_StarsAwardedScreen").transform.position;
		currentCharacter.transform.parent = GameObject.Find("CharacterLocator_StarsAwardedScreen").transform;
		// Uses a fixed 120 instead of mainMenuCharacterScale, so changing that field does not
		// resize the character here.
		currentCharacter.transform.localScale = currentCharacterScript.initialScale*120;
		currentCharacter.SendMessage("DoSelectScreenAnim");
		currentCharacter.SendMessage("SetCharacterInitialBgColour");

		MeshRenderer checkForMeshRenderer= currentCharacter.GetComponent<MeshRenderer>();
		if(checkForMeshRenderer){
			currentCharacter.GetComponent<MeshRenderer>().enabled = true;
		} else EnableMeshRenderers(currentCharacter);
		currentCharacter.SendMessage("StartFuse");
		// Hides the timer circle, which would otherwise stay visible behind the reward screen.
		timeManager.timerCircleFront.gameObject.active = false;
	}

	/// <summary>
	/// SendMessage with default options expects the character to have a receiver method with this
	/// name and logs an error if none exists.
	/// </summary>
	public void IncrementCharacterEvents(){
		currentCharacter.SendMessage("IncrementCharacterEvents");
	}

	public void IncrementCharacterEvents2(){
		currentCharacter.SendMessage("IncrementCharacterEvents2");
	}

	public void DoTimeUpPopup(){
		// Opens panel index 8 as an overlay instead of replacing the current panel.
		efe_base.OpenOverlayPanel(efe_base.panelList[8]);
	}

	public void OpenMainMenuScreen(){
    	efe_base.OpenPanel(efe_base.panelList[0]);
		print("today - main menu opened");
		RepositionSelectedCharacterOnSelectionScreen();
    	// Turns off every reward-screen element, so the main menu is not drawn with leftovers from
    	// a finished reward sequence.
    	starCounterText.enabled = false;
    	goalMetText.enabled = false;
    	goalMetText2.enabled = false;
    	starJar.active = false;
    	imageStripeRewardScreen.active = false;
    	goalRewardPopup.active = false;

    	// These texts are null-checked because Find returns null once they are already inactive or
    	// absent.
    	GameObject goalTextObj1 = GameObject.Find("Text_ShareGlory01");
    	if(goalTextObj1!=null){goalTextObj1.active=false;}
    	GameObject goalTextObj2 = GameObject.Find("Text_ShareGlory02");
    	if(goalTextObj2!=null){goalTextObj2.active=false;}
    	StopTimerMusic();
    	PlayMainMenuMusic();

	}

	public void OpenStarRewardScreen(){
		efe_base.OpenPanel(efe_base.panelList[3]);
		starJar.active = true;
    	imageStripeRewardScreen .active = true;
    	RepositionSelectedCharacterOnStarRewardScreen();
    	button_Home_RewardScreen.active = false;
    	// The award is picked and saved before SpawnStars starts, because SpawnStars reads
    	// currentStarsBeforeSequence and pickedStarRewardAmount.
    	PickStarRewardAmount();
    	StartCoroutine(SpawnStars());
    	starCounterText.gameObject.active = true;
    	starCounterText.gameObject.transform.localPosition = starCounterStartPosition;
    	goalRewardPopup.active = false;
	}

	public void PickStarRewardAmount(){
		// Random.Range with ints excludes its maximum, so the +1 lets starAwardsMax itself be
		// picked.
		pickedStarRewardAmount = UnityEngine.Random.Range(starAwardsMin, starAwardsMax + 1);
		// Rounds to the nearest multiple of 5: a pick of 23 gives 23/5f = 4.6, which rounds to 5
		// and becomes 25, and a pick of 12 gives 2.4, which becomes 10.
		pickedStarRewardAmount = Mathf.RoundToInt(pickedStarRewardAmount/5f)*5;
		print("Picked:"+pickedStarRewardAmount+" stars");
		// The award is added to currentStars and saved here, before any star is shown, so leaving
		// the screen early still keeps the award.
		currentStarsBeforeSequence = currentStars;
		currentStars = currentStars+pickedStarRewardAmount;
		currentStarstInput.GetComponent<Spinner>().Value = currentStars;
		dataManager.SaveData();
		print("save/load: 2");
	}


	//------------------------SPAWN JAR STARS-----------------------------

	public IEnumerator SpawnStars() {
		// Before the two-second pause, the counter is blanked and the jar fill and "old/target"
		// text are set from the total before the award.
		Transform starSpawner = GameObject.Find("StarSpawner").transform;
		starCounterText.enabled = true;
		starCounterText.text = string.Empty;
		goalMetText.enabled = false;
		goalMetText2.text = currentStarsBeforeSequence + "/" + rewardTarget;
		goalMetText2.enabled = true;
		starJarFill.GetComponent<Image>().fillAmount = (float)(currentStarsBeforeSequence)/rewardTarget;
		yield return new WaitForSeconds(2);
		tempRewardCount = 0;
		displayedRewardCount=0;
		// Spawns one star every 0.25 s until the award is used up or the jar would reach the
		// target. With 90 stars before, a target of 100 and an award of 25, it spawns 10 stars and
		// stops.
		while (tempRewardCount < pickedStarRewardAmount) {			
			tempRewardCount ++;
			print ("today - Spawn star.Count =" + tempRewardCount);
			// Each star gets a random sideways offset of -100..99 and an upward value of 350..749.
			float offset = UnityEngine.Random.Range(-100,100);
			float upForce = UnityEngine.Random.Range (350,750);
			GameObject newStar = Instantiate (starPrefab, starSpawner.position, Quaternion.identity) as GameObject;
			newStar.transform.SetParent(starSpawner.transform,false);
			Vector2 forceAmount = new Vector2 (offset, -upForce);		
			newStar.GetComponent<Rigidbody2D>().freezeRotation = false;
			yield return new WaitForSeconds(0.25f);
			if(currentStarsBeforeSequence+tempRewardCount>=rewardTarget){
				break;
			}
		}
		// The home button returns only after spawning ends, so the sequence cannot be left
		// halfway.
		button_Home_RewardScreen.active = true;
		starCounterText.transform.DOLocalMoveX(0,0.5f);

		// Checks the banked total, not the spawned count: in the example above currentStars is
		// 115, which counts as reaching the goal.
		if(currentStars>=rewardTarget){
			//goal reached VICTORY!
			MasterAudio.PlaySound ("Victory02",1,1,0,null);
			starCounterText.text = string.Empty;
			goalMetText.enabled = true;
			starCounterText.gameObject.active = false;
			// A custom reward message from SetCurrentRewardMessageAndSave takes priority; an empty
			// one falls back to the localized text for the Localize component's term.
			if(currentRewardMessage!=string.Empty){
				goalMetText.text = currentRewardMessage;
			} else {
				goalMetText.text = ScriptLocalization.Get(goalMetText.GetComponent<Localize>().mTerm);
			}
			goalRewardPopup.active = true;
			ShareScreenShot toggleShareButton = GameObject.Find("ShareScreenShotButton").GetComponent<ShareScreenShot>();
			toggleShareButton.ActivateMe();
			// Reaching the goal resets the total to 0, and any award above the target (15 in the
			// example) is dropped before saving.
			currentStars = 0;
			currentStarstInput.GetComponent<Spinner>().Value = currentStars;

			dataManager.SaveData();
			print("save/load: 3");

		} else {
			//goal not reached aww mann
			MasterAudio.PlaySound ("Victory03",1,1,0,null);
		}

	}

	/// <summary>
	/// Each call advances the display by one star: with 90 before and the third call, the counter
	/// shows "+3", the text shows "93/100" and the jar fills to 0.93.
	/// </summary>
	public void IncreaseRewardCounters(){
		MasterAudio.PlaySound ("star01",0.5f,1,0,null);
		displayedRewardCount++;
		starCounterText.text = "+" + displayedRewardCount;
		goalMetText2.text = (currentStarsBeforeSequence + displayedRewardCount) + "/" + rewardTarget;
		starJarFill.GetComponent<Image>().fillAmount = (float)(currentStarsBeforeSequence + displayedRewardCount)/rewardTarget;
	}

	//==========================================================================
	//  	TOGGLE TIMER SCREEN GUI
	//==========================================================================

	public void HideTimerGUI(){
		button_Pause.active=false;
		button_Pause_Sea.active=false;
		timerText.active=false;
	}

	public void ShowTimerGUI(){
		button_Pause.active=true;
		button_Pause_Sea.active=true;
		timerText.active=true;
	}

	public void ResetFallingDebris(){
		// Returns the debris to a fixed local position with its physics off, so it hangs still
		// until SwitchOnFallingDebrisPhysics turns simulation back on.
		fallingDebris.transform.localPosition = new Vector3(172,811,0);
		fallingDebris.GetComponent<Rigidbody2D>().simulated = false;
	}

	public void SwitchOnFallingDebrisPhysics(){
		fallingDebris.GetComponent<Rigidbody2D>().simulated = true;
	}


	//==========================================================================
	//  	SETTINGS RELATED
	//==========================================================================

	public void SetMaxMinStarsAwarded(){
		// Slider values are in steps of 5 stars, so slider values 1 and 10 give a range of 5 to
		// 50.
		starAwardsMin = rangeSlider_StarAwards.ValueMin*5;
		starAwardsMax = rangeSlider_StarAwards.ValueMax*5;
		minStarAwardText.text = string.Empty + starAwardsMin;
		maxStarAwardText.text = string.Empty + starAwardsMax;
		// Only saves while the settings panel is current, so values set through the slider while
		// another panel is open, such as during load, are not written back.
		if(efe_base.currentPanel.name == "Panel_Settings"){
			dataManager.SaveData();
			print("save/load: 4");
		}
	}

	public void RewardTargetChanged(){
		// The target is kept above the current total: with 40 stars, a requested target of 30 or
		// 40 is raised to 45.
		if(rewardTargetInput.GetComponent<Spinner>().Value <= currentStars){
			rewardTargetInput.GetComponent<Spinner>().Value = currentStars+5;
		}
		rewardTarget = rewardTargetInput.GetComponent<Spinner>().Value;
		dataManager.SaveData();
		print("save/load: 5");
	}

	public void CurrentStarsChanged(){
		// The current total is kept below the target: with a target of 100, a requested 100 or
		// more drops to 95, so the goal cannot already be met.
		if(currentStarstInput.GetComponent<Spinner>().Value >= rewardTarget){
			currentStarstInput.GetComponent<Spinner>().Value = rewardTarget - 5;
		}
		currentStars = currentStarstInput.GetComponent<Spinner>().Value;
		// Writes only the bare number; Update overwrites this with the "n/target" form on the next
		// frame.
		text_CurrentStars_mainMenu.GetComponent<TextMeshProUGUI>().text = string.Empty + currentStars;
		dataManager.SaveData();
		print("save/load: 6");
	}

	//==========================================================================
	//  	SELECT/SCROLL CHARACTERS
	//==========================================================================

	public void SelectCharacter(int id, string positionType){
	    currentCharcterId = id;
	    // A null slot falls back to index 0, which is assumed to hold a character.
	    if(characters[id] == null){
   			Debug.LogWarning("No character asssigned in the inspector for character id "+id+". Choosing another slot");
   			currentCharcterId = 0;
   		}
	    // The character is deactivated first; only the "instant" branch turns it back on here,
	    // while the scroll branches do so inside ScrollCurrentCharacterToCenter.
	    characters[currentCharcterId].active = false;
	    currentCharacter = characters[currentCharcterId];
	    currentCharacterScript = currentCharacter.GetComponent<MELNEVIK_CharacterController>();

    	selectScreenChrBG.DOColor(currentCharacterScript.normal_bg_color, 0.5f);
    	// The stripe is the background colour with each channel lowered by 0.1 at full alpha:
    	// (0.8, 0.5, 0.3) gives (0.7, 0.4, 0.2, 1).
    	Color stripeColour = new Color( currentCharacterScript.normal_bg_color.r-0.1f, 
    									currentCharacterScript.normal_bg_color.g-0.1f, 
    									currentCharacterScript.normal_bg_color.b-0.1f, 
    									1);
    	selectScreenChrStripe.DOColor(stripeColour, 0.5f);
    	RefreshNameTag();

    	if(positionType == "instant"){
    		characters[currentCharcterId].active = true;
			RepositionSelectedCharacterOnSelectionScreen();
			HideOtherCharacters();
		}

    	if(positionType == "scrollFromRight"){
			ScrollCurrentCharacterToCenter("fromRight");
			// Other characters are hidden after 0.5 s, the length of the scroll tweens, so the
			// outgoing character can finish sliding off before it is switched off.
			Invoke("HideOtherCharacters", 0.5f);
    	}

    	if(positionType == "scrollFromLeft"){
			ScrollCurrentCharacterToCenter("fromLeft");
			Invoke("HideOtherCharacters", 0.5f);
    	}
	}

	public void ScrollCurrentCharacterToCenter(string fromDirection){

		// Renderers are turned off while the character is reparented and rescaled, then turned
		// back on at the end of this method; the same root-or-children rule as elsewhere applies.
		MeshRenderer checkForMeshRenderer= currentCharacter.GetComponent<MeshRenderer>();
		if(checkForMeshRenderer){
			currentCharacter.GetComponent<MeshRenderer>().enabled = false;
		} else DisableMeshRenderers(currentCharacter);

		//set positions and scale
		currentCharacter.transform.parent = GameObject.Find("CharacterLocator_MenuScreen").transform;
		currentCharacter.transform.localPosition = Vector3.zero;
		currentCharacter.transform.localScale = currentCharacterScript.initialScale * mainMenuCharacterScale;
		
		if(fromDirection =="fromRight"){
			// The character starts 900 local units to one side and then tweens its world x to 0
			// over 0.5 s.
			currentCharacter.transform.localPosition = new Vector3(900,0,0);	
		}
		if(fromDirection =="fromLeft"){
			currentCharacter.transform.localPosition = new Vector3(-900,0,0);
		}

		currentCharacter.transform.DOMoveX(0,0.5f);
		currentCharacter.active = true;

		currentCharacter.SendMessage("DoSelectScreenAnim");

		currentCharacter.SendMessage("StartFuse");

		if(currentCharacter.GetComponent<MELNEVIK_CharacterController>().mySmokeEffect!=null){currentCharacter.GetComponent<MELNEVIK_CharacterController>().mySmokeEffect.active = false;}
		ResetFallingDebris();

		//move the outgoing character offscreen
		if(fromDirection =="fromRight"){
			prevCharacter.transform.DOMoveX(-6,0.5f);
		}
		if(fromDirection =="fromLeft"){
			nextCharacter.transform.DOMoveX(6,0.5f);	
		}

		if(checkForMeshRenderer){
			currentCharacter.GetComponent<MeshRenderer>().enabled = true;
		} else EnableMeshRenderers(currentCharacter);
	}

	/// <summary>
	/// Locks both arrow buttons for 0.5 s, the same length as the scroll tween, so a second tap
	/// cannot start a new scroll mid-animation. The save at the end stores the newly selected
	/// character id.
	/// </summary>
	public IEnumerator DisableChrSelectButtonInteraction(){
		prevChrButton.interactable = false;
		nextChrButton.interactable = false;
		while(true){
			yield return new WaitForSeconds(0.5f);
			break;
		}
		prevChrButton.interactable = true;
		nextChrButton.interactable = true;
		dataManager.SaveData();
		print("save/load: 7");
	}

	public void SelectNextCharacter(){
		StartCoroutine(DisableChrSelectButtonInteraction());

		MasterAudio.PlaySound ("Swipe01",100,1,0,null);

		//basic list iterator with loop
		currentCharcterId++;
      	
      	// Wraps past the end: with 4 characters, moving on from id 3 gives id 0, with prev =
      	// characters[3] and next = characters[1].
      	if(currentCharcterId>=characters.Count){
      		print("A");
      		prevCharacter = characters[characters.Count-1];
      		currentCharcterId =0;
      		currentCharacter = characters[0];
      		nextCharacter = characters[1];
      		SelectCharacter(currentCharcterId, "scrollFromRight");
      		return;
      	}

      	if(currentCharcterId<characters.Count){
      		print("E");
      		prevCharacter = characters[currentCharcterId-1];
      		currentCharacter = characters[currentCharcterId];
      		// The last slot wraps its next neighbour to the first: with 4 characters, id 3 gets
      		// next = characters[0].
      		if(currentCharcterId == characters.Count-1){
      			nextCharacter = characters[0];
      		} else {
      			nextCharacter = characters[currentCharcterId+1];
      		}
      		SelectCharacter(currentCharcterId, "scrollFromRight");
      				
      	}
      	
	}

	public void SelectPreviousCharacter(){
		StartCoroutine(DisableChrSelectButtonInteraction());

		MasterAudio.PlaySound ("Swipe01",100,1,0,null);

		//basic list iterator with loop
		currentCharcterId--;
      	
      	// Landing on id 0 uses the last slot as prev and slot 1 as next.
      	if(currentCharcterId==0){
      		prevCharacter = characters[characters.Count-1];
      		currentCharcterId = 0;
      		currentCharacter = characters[0];
      		nextCharacter = characters[1];
      		SelectCharacter(currentCharcterId, "scrollFromLeft");
      		return;
      	}

      	// Stepping back from id 0 wraps to the last slot: with 4 characters, id becomes 3, prev =
      	// characters[2] and next = characters[0].
      	if(currentCharcterId<0){
      		currentCharcterId =characters.Count-1;
      		currentCharacter = characters[characters.Count-1];
      		prevCharacter = characters[characters.Count-2];
      		nextCharacter = characters[0];
      		SelectCharacter(currentCharcterId, "scrollFromLeft");
      		return;
      	}

      	// Any middle id uses its direct neighbours: with 4 characters, moving back from 3 to 2
      	// gives prev = characters[1] and next = characters[3].
      	if(currentCharcterId>0){
      		currentCharacter = characters[currentCharcterId];
      		prevCharacter = characters[currentCharcterId-1];
      		nextCharacter = characters[currentCharcterId+1];
      		SelectCharacter(currentCharcterId, "scrollFromLeft");
      		return;
      	}
      	
	}


	//====HIDE OTHER CHARACTERS

	public void HideOtherCharacters(){
		// Null slots are skipped, so empty inspector entries do not throw here.
		for(int i =0;i<characters.Count;i++){
      		if(currentCharcterId!=i){if(characters[i]!=null){characters[i].active=false;}}
      	}
	}

	//====NAME TAG REFRESH

	public void RefreshNameTag(){
		TextFxUGUI nameTagScript = nameTag.GetComponent<TextFxUGUI>();
		nameTagScript.text = currentCharacterScript.prettyName;

		// Replays the name tag's first animation, so each selection change animates the new name
		// in.
		nameTagScript.AnimationManager.PlayAnimation(0,0);
	}

	//==========================================================================
	//  	AUDIO CONTROLS
	//==========================================================================

	public string PickRandomTrack(){
		string trackName;
		// Int Random.Range excludes 5, so this returns "Track1" to "Track4".
		int trackToPlay = UnityEngine.Random.Range(1,5);
		trackName = "Track"+trackToPlay;
		return trackName;
	}


	public void StartTimerMusic(){
		string trackName = PickRandomTrack();
		print("today - started music " + trackName);
		// Stops whatever is on the bus first, so menu music and the timer track never play
		// together.
		MasterAudio.StopBus("MusicBus");
		MasterAudio.PlaySound ("MusicGroup",currentMusicVolume,1,0,trackName);
	}

	public void PauseTimerMusic(){
		MasterAudio.PauseBus("MusicBus");
	}

	public void UnPauseTimerMusic(){
		MasterAudio.UnpauseBus("MusicBus");
	}

	public void StopTimerMusic(){
		MasterAudio.StopBus("MusicBus");
	}

	public void PlayMainMenuMusic(){
		print("today - play main menu music at volume "+currentMusicVolume);
		// The bus volume is set before playing, so a disabled music setting leaves the menu track
		// silent.
		MasterAudio.SetBusVolumeByName("MusicBus", currentMusicVolume);
		MasterAudio.PlaySound("MusicGroup",1,1,0,"MainMenuMusic");
	}

	public void PlayTimerAlarm(){
		print("today- alarm");
		// Fades the music bus to 0 over 1 second and then stops it through StopMusicBus, while the
		// alarm sound plays over it.
		MasterAudio.FadeBusToVolume("MusicBus",0,1,StopMusicBus);
		MasterAudio.PlaySound("FogHorn01",50,1,0,null);
	}

	public void StopMusicBus(){
		MasterAudio.StopBus("MusicBus");
	}

	/// <summary>
	/// Reads the toggle, saves, then applies the volume, so the saved value and the bus volume
	/// agree.
	/// </summary>
	public void ToggleMusic(){
		musicEnabled = musicToggle.isOn;
		dataManager.SaveData();
		print("save/load: 8");
		SetMusicVolumeFromSettings();
	}

	/// <summary>
	/// Music is either full (1) or silent (0); StartTimerMusic and PlayMainMenuMusic both use this
	/// stored value.
	/// </summary>
	public void SetMusicVolumeFromSettings(){
		if(musicEnabled){
			currentMusicVolume = 1;
			MasterAudio.SetBusVolumeByName("MusicBus", currentMusicVolume);
		} else {
			currentMusicVolume = 0;
			MasterAudio.SetBusVolumeByName("MusicBus", currentMusicVolume);
		}
	}

	public void Audio_ButtonTap(){
		MasterAudio.PlaySound ("Tap02",100,1,0,null);
	}

	//==========================================================================
	//  	TOOLS
	//==========================================================================

	public void DisableMeshRenderers(GameObject go){
		// Includes the object's own renderer and those of its children; GetComponentsInChildren
		// without an argument skips inactive children.
		MeshRenderer[] AllMyChildren = go.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer mr in AllMyChildren){
			mr.enabled = false;
		}
	}

	public void EnableMeshRenderers(GameObject go){
		MeshRenderer[] AllMyChildren = go.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer mr in AllMyChildren){
			mr.enabled = true;
		}
	}

	//==reward images==

	public void SetRewardImage(int rewardImageId){
		//if full version is unlocked
		if(rewardImageId==0 || iap_manager.unlockedFullVersion){	
			//change button image
			Sprite selectedSprite = rewardImages[rewardImageId];
			rewardImageButton.sprite = selectedSprite;
			//change goal reachedimage	
			goalRewardImageObject.GetComponent<Image>().sprite = selectedSprite;
			currentRewardImageId = rewardImageId;
			//save data
			dataManager.SaveData();
			print("save/load: 9");
		} 

		//if full version is not unlocked
		else {
			// The alert texts are read from Text objects found in Awake, so the native popup can
			// use the scene's localized strings.
			nativePopup = MobileNativeUI.ShowTwoButtonAlert(text_buyFullVersion_title.GetComponent<Text>().text, textGenericPurchase.GetComponent<Text>().text, text_unlockFullVersion.GetComponent<Text>().text, text_cancel.GetComponent<Text>().text);
			nativePopup.OnComplete += OnAlertCompleteHandler;
		
		}

		
	}

	public void SetRewardImageWithoutSave(){
		// Restores the saved image choice without saving again, for use while applying loaded
		// data.
		Sprite selectedSprite = rewardImages[currentRewardImageId];
		//change button image
		rewardImageButton.sprite = selectedSprite;
		//change goal reachedimage	
		goalRewardImageObject.GetComponent<Image>().sprite = selectedSprite;
	}

	private void OnAlertCompleteHandler(int buttonIndex)
    {
        // Button index 0 starts the full-version purchase; index 1 closes the alert without doing
        // anything.
        switch (buttonIndex)
        {
            // 'Ok' button was clicked.
        case 0:
            iap_manager.PurchaseFullVersion();
            break;

            // 'Cancel' button was clicked.
        case 1:

            break;
        }
    }

	//==message for goal reach
	public void SetCurrentRewardMessageAndSave () {
		// Takes the message from the input field, records it as the "RewardMessageEntered"
		// analytics event, then saves it; an empty message makes SpawnStars use the localized
		// default.
		currentRewardMessage = inputField_RewardMessage.GetComponent<TMP_InputField>().text;
		//Analytics - log reward text
		string eventName = "RewardMessageEntered";
		Dictionary<string, object> eventParam = new Dictionary<string, object>();
		eventParam.Add("Edited Reward Message", currentRewardMessage);
		Analytics.CustomEvent (eventName, eventParam);

		//save data
		dataManager.SaveData();
		print("save/load: 10");
	}

	public void DisableIosOnlyFunctionalityOnAndroid(){
		// Hides the restore-purchases button on every platform; Find here needs the button active
		// at Awake or this line throws.
		GameObject.Find("Button_RestorePurchases_iOS").active = false;
	}

	public void OpenSettingsPanel(){
		// Settings open only through the IAP manager's parental gate coroutine, with 5 passed in
		// as its argument.
		StartCoroutine(iap_manager.OpenParentalGate(5));
	}

	public IEnumerator OpenSettingsPanel_2() {
		// Waits 0.65 s and then opens panel index 2.
		yield return new WaitForSeconds(0.65f);
    	efe_base.OpenPanel(efe_base.panelList[2]);
	}

	public void AdSpotLoaded(){
		
	}

}
