/*
 * Holds a single shared options object that exposes debug actions as methods grouped by Category
 * attributes, along with nested attribute types that attach range, step, sort-order and
 * display-name metadata to properties or methods. Subscribers receive property-change notices
 * through the PropertyChanged event. The utility actions find scene objects by name each time they
 * run, then read or set the full-version flag, clear character unlocks or switch the localization
 * language.
 */
using UnityEngine;
using System;
using System.ComponentModel;

public delegate void SROptionsPropertyChanged(object sender, String propertyName);

public class SROptions
{
	#region Nested classes
    /// <summary>
    /// Min and Max are stored as passed; nothing checks that min is below max.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : System.Attribute
    {
        public readonly double Max;

        public readonly double Min;

        public NumberRangeAttribute(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : System.Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            this.Increment = increment;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : System.Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            this.SortPriority = priority;
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : System.Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            this.Name = name;
        }
    }
	#endregion
	
	/// <summary>
	/// Created once when the class is first used, so Current returns this same instance on every
	/// call.
	/// </summary>
	private static readonly SROptions _current = new SROptions();
	  //public instance of SROptions
	  public static SROptions Current
	  { 
		get { return _current; } 
	  }

	  public event SROptionsPropertyChanged PropertyChanged;
	  /// <summary>
	  /// The null check skips the call when nothing is subscribed; the sender is always this
	  /// instance.
	  /// </summary>
	  public void OnPropertyChanged(string propertyName)
	  {
		if (PropertyChanged != null)
		  PropertyChanged.Invoke(this, propertyName);
	  }
	
	#region Mr Bomb Utils
    /// <summary>
    /// Reassigned by each method that uses it from a new scene lookup, so a stale value is never
    /// read.
    /// </summary>
    private MELNEVIK_IAPManager iapManager;
	
	void Start(){
	}
	
	[Category("Mr Bomb Utils")]
	public void ResetFreeCharacter(){
		Debug.Log("Reseting all characters gained through rating.");
		// The scene needs an active object named "Button_Start" with an IAPButtonLock, because
		// GameObject.Find only returns active objects.
		GameObject.Find("Button_Start").GetComponent<IAPButtonLock>().ResetSharingCharacterUnlocks();
	}
	
	[Category("Mr Bomb Utils")]
	public void DoFacebookShare(){
	}
	
    [Category("Mr Bomb Utils")]
    public void PrintDebugDataToConsole()
    {
		// The scene needs an active object named "GameManager" that carries a MELNEVIK_IAPManager.
		iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
		Debug.Log("Unlocked Full Version: " + iapManager.unlockedFullVersion);
    }
	
	[Category("Mr Bomb Utils")]
    public void UnlockFullVersion()
    {
		iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
		iapManager.unlockedFullVersion = true;
		Debug.Log("Unlocked Full Version: " + iapManager.unlockedFullVersion);
    }
	
	[Category("Mr Bomb Utils")]
    public void RevertToFreeVersion()
    {
		iapManager = GameObject.Find("GameManager").GetComponent<MELNEVIK_IAPManager>();
		iapManager.unlockedFullVersion = false;
		Debug.Log("Unlocked Full Version: " + iapManager.unlockedFullVersion);
    }
	
	//Language
	[Category("Language")]
	public void SetLanguage_English(){
		// The language is chosen by its name string, and the four methods below follow the same
		// pattern.
		I2.Loc.LocalizationManager.CurrentLanguage = "English";
	}
	
	[Category("Language")]
	public void SetLanguage_Spanish(){
		I2.Loc.LocalizationManager.CurrentLanguage = "Spanish";
	}	
	
	[Category("Language")]
	public void SetLanguage_Italian(){
		I2.Loc.LocalizationManager.CurrentLanguage = "Italian";
	}	
	
	[Category("Language")]
	public void SetLanguage_German(){
		I2.Loc.LocalizationManager.CurrentLanguage = "German";
	}	
	
	[Category("Language")]
	public void SetLanguage_French(){
		I2.Loc.LocalizationManager.CurrentLanguage = "French";
	}
	#endregion
}
