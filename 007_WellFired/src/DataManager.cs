using UnityEngine;

/// <summary>
/// Every value lives in the one Easy Save file "saveData.txt" under its own tag, and the tags in
/// SaveData and LoadData must match.
/// </summary>
public class DataManager : MonoBehaviour 
{
	[HideInInspector]public GlobalFunctions globalFunctions;
	[HideInInspector]public TimeManager timeManager;
	public MELNEVIK_IAPManager iapManager;

	//-----------------------------------------------------------------------------
	void Awake () 
	{
		// All three components must sit on this GameObject. The GetComponent call replaces any
		// iapManager set in the inspector.
		globalFunctions = GetComponent<GlobalFunctions>();
		timeManager = GetComponent<TimeManager>();
		iapManager = GetComponent<MELNEVIK_IAPManager>();
	}

	void Start () 
	{
	}

	void Update () 
	{
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	public void LoadData()
	{
		//check to see if there is a valid save file exists
		if(ES2.Exists("saveData.txt"))
		{
			//LOAD TIME VALUES
			timeManager.start_hours = ES2.Load<int>("saveData.txt?tag=hoursInput");
			// These loads run only when the save file exists. On a first run the fields keep
			// whatever values they already had.
			timeManager.start_minutes = ES2.Load<int>("saveData.txt?tag=minutesInput");
			timeManager.start_seconds = ES2.Load<int>("saveData.txt?tag=secondsInput");

			//LOAD SWITCH VALUES
			globalFunctions.musicEnabled = ES2.Load<bool>("saveData.txt?tag=musicEnabled");
			globalFunctions.stopSignInteractionEnabled = ES2.Load<bool>("saveData.txt?tag=stopSignInteractionEnabled");

			//LOAD STARS COLLECTED
			globalFunctions.rewardTarget = ES2.Load<int>("saveData.txt?tag=rewardTarget");
			globalFunctions.currentStars = ES2.Load<int>("saveData.txt?tag=currentStars");
			globalFunctions.starAwardsMin = ES2.Load<int>("saveData.txt?tag=starAwardsMin");
			globalFunctions.starAwardsMax = ES2.Load<int>("saveData.txt?tag=starAwardsMax");

			//LOAD SHARED OBJECT ID REWARD
			globalFunctions.sharedCharacterUnlockId = ES2.Load<int>("saveData.txt?tag=sharedCharacterUnlockId");
			globalFunctions.currentRewardImageId = ES2.Load<int>("saveData.txt?tag=currentRewardImageId");
			globalFunctions.currentRewardMessage = ES2.Load<string>("saveData.txt?tag=currentRewardMessage");

			//-------------------
			//Purchasable Characters
			//-------------------

			//LOAD FULL VERSION UNLOCK FLAG
			iapManager.unlockedFullVersion = ES2.Load<bool>("saveData.txt?tag=unlockedFullVersion");

			//LOAD SELECTED CHARACTER
			if(ES2.Exists("saveData.txt?tag=currentCharcterId"))
			{
				// This tag is checked on its own, so a save file without it still loads and keeps
				// the current character id.
				globalFunctions.currentCharcterId = ES2.Load<int>("saveData.txt?tag=currentCharcterId");
			}
		
			print("save/load: <<<<<<<<<<<< DATA LOADED >>>>>>>>>>>");
			print("save/load: CurrentChr id loaded:"+globalFunctions.currentCharcterId);
		}
		else
		{
			// The store is asked about ownership only when there is no save file. When a file
			// exists, the saved flag wins. The product name must match the one configured in Easy
			// Mobile.
			iapManager.unlockedFullVersion = EasyMobile.IAPManager.IsProductOwned("Unlock Full Version");
		}

		//-------------------
		//"GLOBAL" support functions
		//-------------------

		//FIRST update the game with the loaded values
		globalFunctions.UpdateGameFromLoadedData();

		
		// Game state is updated from the loaded values first, then the timer fields are filled,
		// then the buttons are locked. These steps run whether or not a file was loaded.
		timeManager.PopulateTimerInputFields();

		//CALL THIS TO UPDATE THE UI IN OPTIONS VIEW. (IT WONT WORK IN START MENU SINCE OPTIONS WILL BE DISABLED
		//SECOND lock character buttons that are not currently selected

		IAPButtonLock lockingScript = GameObject.Find("Button_Start").GetComponent<IAPButtonLock>();
		// GameObject.Find returns only active objects, so an active "Button_Start" with an
		// IAPButtonLock must exist when this runs.
		lockingScript.LoadedUnlockStatus();



	}


	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------
	public void SaveData()
	{

		//SAVE TIME VALUES
		ES2.Save<int>(timeManager.start_hours, "saveData.txt?tag=hoursInput");
		// Every tag is written on each save, including currentCharcterId with that exact spelling,
		// so a later load finds them all.
		ES2.Save<int>(timeManager.start_minutes, "saveData.txt?tag=minutesInput");
		ES2.Save<int>(timeManager.start_seconds, "saveData.txt?tag=secondsInput");

		//SAVE SETTINGS
		ES2.Save<bool>(globalFunctions.musicEnabled, "saveData.txt?tag=musicEnabled");
		ES2.Save<bool>(globalFunctions.stopSignInteractionEnabled, "saveData.txt?tag=stopSignInteractionEnabled");

		//SAVE STARS COLLECTED
		ES2.Save<int>(globalFunctions.rewardTarget, "saveData.txt?tag=rewardTarget");
		ES2.Save<int>(globalFunctions.currentStars, "saveData.txt?tag=currentStars");
		ES2.Save<int>(globalFunctions.starAwardsMin, "saveData.txt?tag=starAwardsMin");
		ES2.Save<int>(globalFunctions.starAwardsMax, "saveData.txt?tag=starAwardsMax");

		//SAVE SHARED CHARACCTER UNLOCK REWARD
		ES2.Save<int>(globalFunctions.sharedCharacterUnlockId, "saveData.txt?tag=sharedCharacterUnlockId");
		ES2.Save<int>(globalFunctions.currentRewardImageId, "saveData.txt?tag=currentRewardImageId");
		ES2.Save<string>(globalFunctions.currentRewardMessage, "saveData.txt?tag=currentRewardMessage");

		//-------------------
		//Purchasable Characters
		//-------------------

		//SAVE UNLOCK FULL VERSION FLAG
		ES2.Save<bool>( iapManager.unlockedFullVersion, "saveData.txt?tag=unlockedFullVersion");

		//SAVE SELECTED CHARACTER
		ES2.Save<int>( globalFunctions.currentCharcterId, "saveData.txt?tag=currentCharcterId");

		print("save/load: <<<<<<<<<<<< DATA SAVED >>>>>>>>>>>");
		print("save/load: CurrentChr id:"+globalFunctions.currentCharcterId);
	}

	//-----------------------------------------------------------------------------
	//-----------------------------------------------------------------------------

		//-----------------------------------------------------------------------------
	public void DeleteSaveData()
	{
		//----------------------
		//save file for current version 
		//----------------------
		ES2.Delete("saveData.txt");
		//SetDefaultSettings and LoadedData all game values back to new game defaults
		globalFunctions.SetDefaultSettings();
		// Defaults are set before they are applied. The in-memory full-version flag is not reset
		// here, so the next SaveData writes it back.
		globalFunctions.UpdateGameFromLoadedData();
		timeManager.SetDefaultTimeValues();
		// Time defaults must be set before the input fields are filled from them.
		timeManager.PopulateTimerInputFields();
	}
}
