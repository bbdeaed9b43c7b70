/*
 * Drives one Spine-animated countdown character through a timer: menu reset, step-by-step
 * progress, and a finale when time runs out. Behaviour branches on the GameObject's name (Dino_01,
 * Baby_01, Rocket_01, PirateShip_01, Valkano_01, Bomb_01), with a default path for other names.
 * External callers advance the counter through IncrementCharacterEvents, and named Spine events
 * from the animations call back into HandleEvent to chain follow-up loops, smoke and popups. Awake
 * must resolve the skeleton and globalFunctions before Start subscribes the Spine callbacks,
 * resolves timeManager and resets the character for the main menu.
 */
using UnityEngine;
using System.Collections;
using Spine;
using Spine.Unity;
using System.Linq;
using ES2Types;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using DG.Tweening;
using WellFired;

public class MELNEVIK_CharacterController : MonoBehaviour {
    #region Public Variables
    //#####################################################
    public string prettyName = "";
    /// <summary>
    /// Set again in Awake. For PirateShip_01 it points at the child skeleton, so every later
    /// skeleton call drives the ship rather than the root.
    /// </summary>
    public SkeletonAnimation mySkeletonComponent;
    [HideInInspector]
    public TimeManager timeManager;
    public Transform myFuseObject;
    public GlobalFunctions globalFunctions;
    public GameObject mySmokeEffect;
    public Vector3 initialScale;
    public Color normal_bg_color;
    public Color death_scene_bg_color;
    /// <summary>
    /// Loop condition of DoStarField. Reset_Rocket clears it, which ends star spawning after the
    /// coroutine's current wait.
    /// </summary>
    public bool doingStarfield = false;
    public GameObject mainRocketParticle;
    /// <summary>
    /// When unassigned, DoPostDeathSequence opens the main menu directly instead of playing a
    /// sequence.
    /// </summary>
    public USSequencer deathSequence;
    /// <summary>
    /// When unassigned, DoWin opens the star reward screen instead of playing a sequence.
    /// </summary>
    public USSequencer winSequence;
    //#####################################################
    #endregion

    #region Private Variables
    //#####################################################
    public int currentCharacterEvent = 0;
    /// <summary>
    /// Guards DoEggHatchedLoop so a repeated HatchComplete event queues the hatched loop only once
    /// per reset.
    /// </summary>
    public bool eggHasHatched = false;
    /// <summary>
    /// While true, IncrementPirateShipEvents ignores further calls. Only ResetPirateShip clears it.
    /// </summary>
    public bool sinking = false;
    /// <summary>
    /// Local position of the ship child, recorded just before the sinking tween starts.
    /// </summary>
    public Vector3 oldPosition;
    /// <summary>
    /// The sinking tween from IncrementPirateShipEvents. ResetPirateShip and StopSinking kill it so
    /// it stops moving the ship.
    /// </summary>
    public Tween myTween;

    //#####################################################
    #endregion

    #region Main Methods
    // Use this for initialization
    void Awake () {
        // Both global services come from the GameObject named GameManager. This one is resolved in
        // Awake, the other in Start.
        globalFunctions = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
        initialScale = this.gameObject.transform.localScale;
        mySkeletonComponent = this.GetComponent<SkeletonAnimation>();
        // The pirate ship's animated skeleton sits on the child "PirateShip", not on the root, so
        // the root lookup above is replaced.
        if (this.gameObject.name == "PirateShip_01")
        {
            mySkeletonComponent = this.transform.Find("PirateShip").GetComponent<SkeletonAnimation>();
        }
    }
    #endregion

    // Use this for initialization
    void Start () {
        // Update reads timeManager every frame, and Unity runs Start before the first Update, so
        // the reference is set in time.
        timeManager = GameObject.Find("GameManager").GetComponent<TimeManager>();
       
        // Returns null if the child path is absent. ExtinguishFuse and StartFuse then do nothing.
        myFuseObject = this.gameObject.transform.Find("Fuse/Spine_Fuse");
        
        mainRocketParticle = GameObject.Find("New_RocketParticleMain");
        // Complete, Start and End go to empty handlers; only the Event subscription below does any
        // work.
        mySkeletonComponent.state.Complete += delegate
        {
            HandleAnimsOnComplete();
        };

        mySkeletonComponent.state.Start += delegate
        {
            HandleAnimsOnStart();
        };

        mySkeletonComponent.state.End += delegate
        {
           HandleAnimsOnEnd();
        };

        // Named events keyed inside the animations arrive here and trigger the follow-up steps in
        // HandleEvent.
        mySkeletonComponent.state.Event += HandleEvent;

        // The debris smoke stays hidden until SwitchOnDebrisSmoke turns it on after a death.
        if (mySmokeEffect != null)
        {
            mySmokeEffect.active = false;
        }

        // Start ends in the same state as a return to the main menu.
        this.InitializeCharacterForMainMenu();
    }

    public void InitializeCharacterForMainMenu()
    {
        print("init char for main menu");
        // Resets the shared step counter and skeleton speed for every name before the per-name
        // reset. Bomb_01 and Rocket_01 increments change that speed.
        currentCharacterEvent = 0;
        mySkeletonComponent.timeScale = 1f;
        if (this.gameObject.name == "Valkano_01")
        {
            this.Reset_Valkano();
        }
        if (this.gameObject.name == "Dino_01")
        {
            print("Dino initialized");
            this.Reset_Dino_01();
        }
        if (this.gameObject.name == "Baby_01")
        {
            this.Reset_Baby();
        }
        if (this.gameObject.name == "Rocket_01")
        {
            this.Reset_Rocket();
        }
        if (this.gameObject.name == "Astronaut_01")
        {
            // Returns before the root renderer is re-enabled. Reset_Rocket is what hides the
            // Astronaut_01 child.
            return;
        }
        if (this.gameObject.name == "PirateShip_01")
        {
            print("today -RESETTING PIRATE SHIP");
            this.ResetPirateShip();
            // Skips the root renderer line: ResetPirateShip re-enables the ship's renderers
            // through EnableMeshRenderers.
            return;
        }
        // Every name that reaches here gets its root renderer back, including Bomb_01 after
        // HideBomb.
        this.gameObject.GetComponent<UnityEngine.MeshRenderer>().enabled = true;
    }


    #region Methods
    //#####################################################

    // Update is called once per frame
    void Update () {

        this.AnimateBasedOnTimeRemaining();
    }

    public void AnimateBasedOnTimeRemaining()
    {
        if (timeManager.remainingTimeAsPercentage > 90f)
        {
            return;
        }
    }

    public void IncrementCharacterEvents()
    {
        // The counter rises before any branch, so each per-name handler sees the new count. For
        // example, the third call lets Bomb_01's checks and Dino's crack logic see 3.
        currentCharacterEvent++;
        // Dino returns before the shared jump restart below, so its skeleton only gets the shake
        // from Increment_Dino_Events.
        if (this.gameObject.name == "Dino_01") {
            this.Increment_Dino_Events();
            return;
        }

        print("Doing test anim");
        // Restarts the jump only when the current animation name contains "jump_01". A reset that
        // cleared the tracks leaves no current animation, so no name.
        if (mySkeletonComponent.AnimationName != null && mySkeletonComponent.AnimationName.Contains("jump_01"))
        {
            mySkeletonComponent.state.SetAnimation(0, "jump_01", false);
        }

        // Speeds up the whole skeleton as events pile up. Counts 5 to 7 give 1.2 and counts of 8
        // or more give 1.5. For example, at count 6 the first test passes and the second fails,
        // leaving 1.2.
        if (this.gameObject.name == "Bomb_01")
        {
            if(this.currentCharacterEvent > 4)
            {
                mySkeletonComponent.timeScale = 1.2f; }
            if (this.currentCharacterEvent > 7)
            {
                mySkeletonComponent.timeScale = 1.5f;
            }

            // The track's 2x speed multiplies the skeleton speed. At count 8 the jump plays at 2 ×
            // 1.5 = 3 times normal.
            mySkeletonComponent.state.SetAnimation(0, "jump_01", false).timeScale = 2f;
            // Delay 0 queues idle to start when the jump finishes.
            mySkeletonComponent.state.AddAnimation(0, "idle_01", true, 0f);
        }

        if (this.gameObject.name == "Valkano_01")
        {
            // Valkano's speed goes back to normal each step, and idle is queued after whatever is
            // playing.
            mySkeletonComponent.timeScale = 1f;
            mySkeletonComponent.state.AddAnimation(0, "idle_01", true, 0f);
        }

        if (this.gameObject.name == "Baby_01")
        {
            this.IncrementBabyEvents();
            return;
        }

        if (this.gameObject.name == "Rocket_01")
        {
            // Both schedules read the same counter, so the steps interleave. At 1 the door opens,
            // at 2 the astronaut walks on, at 6 they jump up, and at 8 the door closes.
            this.IncrementRocketEvents();
            this.IncrementAstronautEvents();
            return;
        }


        if (this.gameObject.name == "PirateShip_01")
        {
            this.IncrementPirateShipEvents();
            return;
        }

    }

    public void IncrementCharacterEvents2()
    {

        // Only Dino_01 responds here, with a full egg reset; calls for every other name do
        // nothing.
        if (this.gameObject.name == "Dino_01")
        {
            this.Reset_Dino_01();
            return;
        }
      

    }

    public void DoSelectScreenAnim()
    {
        print("Doing preview idle anim");


        // Dino keeps the idle that Reset_Dino_01 put on track 30.
        if (this.gameObject.name == "Dino_01")
        {
            return;
        }
        // The ship is put back at its rest position rather than given an idle.
        if (this.gameObject.name == "PirateShip_01")
        {
            this.StopSinking();
            return;
        }

        // All other names loop idle at normal skeleton speed.
        mySkeletonComponent.state.SetAnimation(0, "idle_01", true);
        mySkeletonComponent.timeScale = 1f;

    }

    public void DoTimerScreenStartAnim()
    {
        print("Doing initial anim");

        if (this.gameObject.name == "Dino_01")
        {
            return;
        }
        // Delay 0 queues idle to start after the current animation, so an animation already
        // playing is not cut.
        mySkeletonComponent.state.AddAnimation(0, "idle_01", true, 0f);

    }

    //When time has reached 0
    public void DoCharacterFinalEvent()
    {
        // Hiding the timer, putting out the fuse and starting the 2-second background fade run for
        // every name before the per-name finale.
        globalFunctions.HideTimerGUI();
        ExtinguishFuse();
        FadeBackgroundColourTo(death_scene_bg_color);
        if (this.gameObject.name == "Dino_01")
        {
            this.DinoFinale();
            return;
        }

        if (this.gameObject.name == "Baby_01")
        {
            this.BabyFinale();
            return;
        }

        if (this.gameObject.name == "Rocket_01")
        {
            this.RocketFinale();
            return;
        }
        if (this.gameObject.name == "PirateShip_01")
        {
            this.PirateShipFinale();
            return;
        }

        // Names with no finale of their own, such as Bomb_01 and Valkano_01, play death_01. Their
        // Bomb_Death_Finished or ValkanoDeathFinished events then lead to DoPostDeathSequence.
        mySkeletonComponent.state.SetAnimation(0, "death_01", false);
    }

    #endregion

    #region Coroutine Methods

    #endregion

    #region Event Handling
    //#####################################################

    public void HandleAnimsOnComplete()
    {

    }

    /// <summary>
    /// Each test is independent and matches the event's name exactly, so one event runs at most one
    /// of these follow-ups. Events come only from mySkeletonComponent's state, as subscribed in
    /// Start.
    /// </summary>
    public void HandleEvent(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == "HatchComplete")
        {
            print("TODAY - EGG HATCHED");
            // DoEggHatchedLoop ignores repeats after the first hatch since the last reset.
            this.DoEggHatchedLoop();
        }

        if (e.Data.Name == "EggTopCracked")
        {
            print("TODAY - EGG Cracked Fully");
            this.DoEggTopLoop();
        }

        if (e.Data.Name == "Bomb_Death_Finished")
        {
            print("TODAY - Bomb_Death_Finished");
            this.DoPostDeathSequence();
        }

        if (e.Data.Name == "ValkanoDeathFinished")
        {
            print("TODAY - ValkanoDeathFinished");
            this.DoPostDeathSequence();
        }

      
        if (e.Data.Name == "nappy_explodes")
        {
            print("TODAY - nappy_explodes");
            Baby_Nappy_Explodes();
        }

        if (e.Data.Name == "nappy_explode_finished")
        {
            print("TODAY - baby finished");
            Baby_Finale_Finished();
        }

        if (e.Data.Name == "astro_walk_on_finished")
        {
            print("TODAY - astro walked on finishedd");
            // This handler and AstroLandedInDoorway find the astronaut by global name, not through
            // this transform, so they work whichever instance receives the event.
            Do_Astronaut_Rocket_Base_Idle();
        }

        if (e.Data.Name == "astro_landed_in_doorway")
        {
            AstroLandedInDoorway();
        }
    }

    public void HandleAnimsOnStart()
    {
    }

    public void HandleAnimsOnEnd()
    {
    }
    #endregion


    /// <summary>
    /// Rewinding to 0 before Play makes the death sequence replay from its start on every death.
    /// </summary>
    public void DoPostDeathSequence()
    {
        if (deathSequence != null)
        {
            this.deathSequence.SetPlaybackTime(0);
            this.deathSequence.Play();
        }
        else
        {
            globalFunctions.OpenMainMenuScreen();
        }

        // Invoke calls the method by its name string, so renaming SwitchOnDebrisSmoke silently
        // stops the smoke.
        Invoke("SwitchOnDebrisSmoke", 0.25f);
        print("DOING EXPLOSION SEQUUENCE");
        
    }

    public void SwitchOnDebrisSmoke()
    {
        print("today - switching on smoke 1");
        if (mySmokeEffect != null)
        {
            print("today - switching on smoke 2");
            // Hidden again by Start; nothing else shown turns it off.
            mySmokeEffect.gameObject.active = true;
        }
           
    }

    public void ExtinguishFuse()
    {
        if (myFuseObject != null)
        {
            print("Fuse Extinguished");
            // Only the fuse's renderer is toggled; the object and its children stay active.
            myFuseObject.gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void StartFuse()
    {
        if (myFuseObject != null)
        {
            print("Fuse Lit");
            myFuseObject.gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public void DoWin()
    {
        globalFunctions.HideTimerGUI();
        print("DO WIN FUNCTION");
        // Mirrors DoPostDeathSequence: it plays the win sequence from its start, or goes straight
        // to the star reward screen when none is assigned.
        if (winSequence == null)
        {
            globalFunctions.OpenStarRewardScreen();
        }
        else
        {
            winSequence.SetPlaybackTime(0);
            winSequence.Play();
        }
    }

    public void SetCharacterInitialBgColour()
    {
        // Looks up the timer panel by name on each call, not once in advance.
        Image bg = GameObject.Find("Panel_TimerScreen").GetComponent<Image>();
        bg.color = normal_bg_color;
    }

    public void FadeBackgroundColourTo(Color toColor)
    {
        Image bg = GameObject.Find("Panel_TimerScreen").GetComponent<Image>();
       // DOTween animates the panel's colour to the target over 2 seconds.
       bg.DOColor(toColor, 2f);
    }

    public void HideBomb()
    {
        // Only the renderer is hidden. InitializeCharacterForMainMenu turns it back on.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
    }


    //_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+
    
    public void Reset_Valkano()
    {
        // Stops the eruption effects and restarts the ambient smoke. MoveValkanoIntoDeathPosition
        // does the reverse.
        transform.Find("New_ValkanoEruption").GetComponent<ParticleSystem>().Stop();
        transform.Find("New_ValkanoEruptionFire").GetComponent<ParticleSystem>().Stop();
        transform.Find("New_Smoke_Valkano").GetComponent<ParticleSystem>().Play();

    }

    public void MoveValkanoIntoDeathPosition()
    {
        // Moves 200 units down from the current local Y over 1.5 seconds. The move is relative, so
        // each call sinks it another 200.
        this.gameObject.transform.DOLocalMoveY(this.gameObject.transform.localPosition.y - 200f, 1.5f);
        mySkeletonComponent.state.SetAnimation(0, "death_loop_01", true);
        transform.Find("New_ValkanoEruption").GetComponent<ParticleSystem>().Play();
        transform.Find("New_ValkanoEruptionFire").GetComponent<ParticleSystem>().Play();
        transform.Find("New_Smoke_Valkano").GetComponent<ParticleSystem>().Stop();
        // Unlike the other finales, which wait 3 seconds through Invoke, this shows the time-up
        // popup at once.
        globalFunctions.DoTimeUpPopup();
    }

    //_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+
    
    public void Reset_Dino_01()
    {
        // Sets the setup pose both before and after clearing the tracks, because clearing tracks
        // alone leaves the pose where the last animation put it.
        mySkeletonComponent.skeleton.SetToSetupPose();
        mySkeletonComponent.state.ClearTracks();
        mySkeletonComponent.skeleton.SetToSetupPose();
        
        // Idle runs on track 30, apart from tracks 0, 3, 4, 5, 15 and 20 used by the hatching
        // steps.
        this.mySkeletonComponent.state.SetAnimation(30, "idle_01", true);

        // Hides every crack, tail and broken-egg piece, then shows only the whole egg.
        mySkeletonComponent.skeleton.SetAttachment("crack_01", null);
        mySkeletonComponent.skeleton.SetAttachment("crack_02", null);
        mySkeletonComponent.skeleton.SetAttachment("crack_03", null);
        mySkeletonComponent.skeleton.SetAttachment("crack_04", null);
        mySkeletonComponent.skeleton.SetAttachment("crack_05", null);
        mySkeletonComponent.skeleton.SetAttachment("Tail_crack", null);
        mySkeletonComponent.skeleton.SetAttachment("Tail_01", null);
        mySkeletonComponent.skeleton.SetAttachment("EggTop_01", null);
        mySkeletonComponent.skeleton.SetAttachment("EggBase_01", null);

        mySkeletonComponent.skeleton.SetAttachment("EggComplete_01", "EggComplete_01");
        this.transform.Find("New_EggCrackParticle1_Hatch").GetComponent<ParticleSystem>().Stop();
        this.transform.Find("New_EggCrackParticle1_Tail").GetComponent<ParticleSystem>().Stop();
        currentCharacterEvent = 0;
        eggHasHatched = false;
        // Starts the round with the dino's head hidden; ShowDinoHead reveals it at step 9.
        HideDinoHead();
    }

    public void HideDinoHead()
    {
        mySkeletonComponent.skeleton.SetAttachment("Neck01", null);
        mySkeletonComponent.skeleton.SetAttachment("Jaw_01", null);
        mySkeletonComponent.skeleton.SetAttachment("head_01", null);
        mySkeletonComponent.skeleton.SetAttachment("farEyesocket_01", null);
        mySkeletonComponent.skeleton.SetAttachment("eyeball", null);
        mySkeletonComponent.skeleton.SetAttachment("eyeball2", null);
        mySkeletonComponent.skeleton.SetAttachment("eye_shut2", null);
        mySkeletonComponent.skeleton.SetAttachment("eye_shut", null);
        mySkeletonComponent.skeleton.SetAttachment("pupil", null);
        mySkeletonComponent.skeleton.SetAttachment("pupil2", null);
    }

    public void ShowDinoHead()
    {
        mySkeletonComponent.skeleton.SetAttachment("Neck01", "Neck01");
        mySkeletonComponent.skeleton.SetAttachment("Jaw_01", "Jaw_01");
        mySkeletonComponent.skeleton.SetAttachment("head_01", "head_01");
        mySkeletonComponent.skeleton.SetAttachment("farEyesocket_01", "farEyesocket_01");
        mySkeletonComponent.skeleton.SetAttachment("eyeball", "eyeball");
        // Both eyes use the "eyeball" attachment, and both shut-eye slots use "eye_shut".
        mySkeletonComponent.skeleton.SetAttachment("eyeball2", "eyeball");
        mySkeletonComponent.skeleton.SetAttachment("eye_shut2", "eye_shut");
        mySkeletonComponent.skeleton.SetAttachment("eye_shut", "eye_shut");
        mySkeletonComponent.skeleton.SetAttachment("pupil", "pupil");
        mySkeletonComponent.skeleton.SetAttachment("pupil2", "pupil");
    }

    public void Increment_Dino_Events()
    {
        // Every call shakes the egg on track 0 at double speed. Count 1 and counts above 10 do
        // only this.
        mySkeletonComponent.state.SetAnimation(0, "idle_shake_01", false).timeScale = 2;

        print("dino - increment dino event. Event#"+ currentCharacterEvent);
        // Counts 2 to 6 each reveal one more crack; count 7 reveals the tail crack. Attachments
        // stay until a setup pose or a reset, so the cracks add up.
        if (this.currentCharacterEvent == 2)
        { this.mySkeletonComponent.skeleton.SetAttachment("crack_01", "crack_01"); }
        if (this.currentCharacterEvent == 3)
        { this.mySkeletonComponent.skeleton.SetAttachment("crack_02", "crack_02"); }
        if (this.currentCharacterEvent == 4)
        { this.mySkeletonComponent.skeleton.SetAttachment("crack_03", "crack_03"); }
        if (this.currentCharacterEvent == 5)
        { this.mySkeletonComponent.skeleton.SetAttachment("crack_04", "crack_04"); }
        if (this.currentCharacterEvent == 6)
        { this.mySkeletonComponent.skeleton.SetAttachment("crack_05", "crack_05"); }
        if (this.currentCharacterEvent == 7)
        {
            this.mySkeletonComponent.skeleton.SetAttachment("Tail_crack", "Tail_crack"); 
            }
        // Count 8 clears tracks, returns to the setup pose and hides the head. It then plays the
        // shake on 0, the tail emerging on 5, the tail loop queued on 4 and idle on 3.
        if (this.currentCharacterEvent == 8)
        {
            print("today - tail out!");
            this.mySkeletonComponent.skeleton.SetAttachment("Tail_01", "Tail_01");
            mySkeletonComponent.state.ClearTracks();
            mySkeletonComponent.skeleton.SetToSetupPose();
            HideDinoHead();
            mySkeletonComponent.state.SetAnimation(0, "idle_shake_01", false).timeScale = 2;
            mySkeletonComponent.state.SetAnimation(5, "move_tail_out", false);
            this.transform.Find("New_EggCrackParticle1_Tail").GetComponent<ParticleSystem>().Play();
            // With looping off, the burst plays once rather than repeating.
            this.transform.Find("New_EggCrackParticle1_Tail").GetComponent<ParticleSystem>().loop = false;
            mySkeletonComponent.state.AddAnimation(4, "tail_loop", true, 0f).timeScale = 2;
            mySkeletonComponent.state.SetAnimation(3, "idle_01", true);
        }

        // Count 9 swaps the whole egg for separate top, base and back pieces and shows the head.
        // The top break on track 15 raises EggTopCracked, which leads to DoEggTopLoop.
        if (this.currentCharacterEvent == 9)
        {
            // Clearing every track here also drops the idle on track 30 that the reset set up.
            mySkeletonComponent.state.ClearTracks();
            ShowDinoHead();
            mySkeletonComponent.state.AddAnimation(4, "tail_loop", true, 0f).timeScale = 2;
            mySkeletonComponent.skeleton.SetAttachment("EggComplete_01", null);
            mySkeletonComponent.skeleton.SetAttachment("EggTop_01", "EggTop_01");
            mySkeletonComponent.skeleton.SetAttachment("EggBase_01", "EggBase_01");
            mySkeletonComponent.skeleton.SetAttachment("EggBack", "EggBack");
            mySkeletonComponent.state.SetAnimation(15, "egg_top_break01", false);
            this.transform.Find("New_EggCrackParticle1_Hatch").GetComponent<ParticleSystem>().Play();
            this.transform.Find("New_EggCrackParticle1_Hatch").GetComponent<ParticleSystem>().loop = false;
        }

        // Count 10 runs the same finale that DoCharacterFinalEvent uses when time runs out.
        if (this.currentCharacterEvent == 10)
        {
            this.DinoFinale();
        }
    }

    public void DoEggTopLoop()
    {
        // With track 15 cleared, the queued loop has nothing ahead of it and starts at once.
        mySkeletonComponent.state.ClearTrack(15);
        mySkeletonComponent.state.AddAnimation(15, "egg_top_loop", true, 0f);
    }

    public void DoEggHatchedLoop()
    {
        if (eggHasHatched)
        {
            return;
        }
        // Clears track 20 so the queued loop starts at once instead of waiting behind egg_hatch01.
        mySkeletonComponent.state.ClearTrack(20);
            eggHasHatched = true;
        print("today - EGG HATCH LOOP!");
            mySkeletonComponent.state.AddAnimation(20, "egg_hatched_loop", true, 0f);
    }

    public void DinoFinale()
    {
        // Clears all tracks, shows the neck and plays the hatch on track 20, with tail loop and
        // idle on tracks 4 and 3. The hatch's HatchComplete event then loops on track 20.
        mySkeletonComponent.state.ClearTrack(15);
        mySkeletonComponent.state.ClearTrack(0);
        mySkeletonComponent.state.ClearTrack(20);
        mySkeletonComponent.state.ClearTracks();
        this.mySkeletonComponent.skeleton.SetAttachment("Neck01", "Neck01");
        mySkeletonComponent.state.SetAnimation(20, "egg_hatch01", false);
        mySkeletonComponent.state.AddAnimation(4, "tail_loop", true, 0f).timeScale = 2;
        this.mySkeletonComponent.skeleton.SetAttachment("Neck01", "Neck01");
        mySkeletonComponent.state.SetAnimation(3, "idle_01", true);
        
        // The popup appears 3 seconds after the hatch starts, whatever its length.
        Invoke("DoTimeUpPopup", 3f);
    }

    //BaBy
    public void Reset_Baby()
    {
        mySkeletonComponent.state.ClearTracks();
        mySkeletonComponent.skeleton.SetToSetupPose();

        // On reset, idle_01 plays once, not looped.
        mySkeletonComponent.state.SetAnimation(0, "idle_01", false);
        // Stops fart emission left on by IncrementBabyEvents or Baby_Nappy_Explodes.
        this.transform.Find("Fart_Particle").GetComponent<ParticlePlayground.PlaygroundParticlesC>().emit = false;
    }

    public void IncrementBabyEvents()
    {
        print("today -incr BABY event");
        // Count 10 is skipped, so that step gives no fart. Counts above 10 fart again.
        if (this.currentCharacterEvent == 10)
        { return; }

        mySkeletonComponent.state.SetAnimation(0, "pedo_01", false);
                print("PEDO!!!!!!!!!!!!!!!!!!!!!");
                var pedoSmoke = this.transform.Find("Fart_Particle").GetComponent<ParticlePlayground.PlaygroundParticlesC>();
                // Looping is turned off each time so the effect does not repeat on its own.
                pedoSmoke.loop = false;
                // Reset_Baby stops the emission, so each fart turns it back on.
                pedoSmoke.emit = true;
        MasterAudio.PlaySound("Fart_Group");
        // Delay 0 queues a looping idle after the one-shot fart animation ends.
        mySkeletonComponent.state.AddAnimation(0, "idle_01", true, 0f);
    }

    public void BabyFinale()
    {
        // The nappy_explodes and nappy_explode_finished events in this animation drive the next
        // two methods.
        this.mySkeletonComponent.state.SetAnimation(0, "nappy_finale_01", false);
        
    }

    public void Baby_Nappy_Explodes()
    {
        MasterAudio.PlaySound("Fart_Group");
        var pedoSmoke = this.transform.Find("Fart_Particle").GetComponent<ParticlePlayground.PlaygroundParticlesC>();
        pedoSmoke.loop = false;
        pedoSmoke.emit = true;
        // Idle goes on track 1, so it runs alongside the finale still playing on track 0.
        mySkeletonComponent.state.AddAnimation(1, "idle_01", true, 0f);
    }

    public void Baby_Finale_Finished()
    {
        // The popup appears 3 seconds after the finale's finish event.
        Invoke("DoTimeUpPopup", 3f);
    }
    //ROCKET ONE AND ASTRONAUT

    public void Reset_Rocket()
    {
        // Returns the rocket and its child astronaut to the setup pose. It also sets the astronaut
        // to sort in front (layer Front, order 4) until AstroLandedInDoorway lowers it.
        mySkeletonComponent.state.ClearTracks();
        mySkeletonComponent.skeleton.SetToSetupPose();
        mySkeletonComponent.timeScale = 1;

        //reset astronaut
        SkeletonAnimation astronautSpine = this.transform.Find("Astronaut_01").GetComponent<SkeletonAnimation>();
        astronautSpine.state.ClearTracks();
        astronautSpine.skeleton.SetToSetupPose();
        astronautSpine.gameObject.GetComponent<MeshRenderer>().sortingOrder = 4;
        astronautSpine.gameObject.GetComponent<MeshRenderer>().sortingLayerName = "Front";

        // The particle is stopped before its object is deactivated. RocketFinale reactivates it
        // before playing.
        mainRocketParticle.GetComponent<ParticleSystem>().Stop();
        mainRocketParticle.active = false;
        //switch rocket man view back on
        this.transform.Find("RocketetInside").GetComponent<SpriteRenderer>().enabled = true;
        // The astronaut stays hidden until event 1 in IncrementRocketEvents shows it.
        this.transform.Find("Astronaut_01").GetComponent<MeshRenderer>().enabled = false;
        doingStarfield = false;
        // Stars from DoStarField are parented to this transform, so the broadcast reaches them.
        // DontRequireReceiver avoids an error when there are none.
        this.BroadcastMessage("KillStars", SendMessageOptions.DontRequireReceiver);
    }

    public void IncrementRocketEvents()
    {
        // Event 1 shows the astronaut and opens the door at 0.3 speed. Timers started under 10
        // seconds double the whole skeleton's speed.
        if (this.currentCharacterEvent == 1)
        {
            this.transform.Find("Astronaut_01").GetComponent<MeshRenderer>().enabled = true;
            mySkeletonComponent.state.SetAnimation(0, "rocket_door_open", false).timeScale = .3f;
            if (timeManager.start_total_seconds < 10)
            {
                mySkeletonComponent.timeScale = 2f;
            }
        }

        // Event 8 closes the door faster (0.6) when under 2 seconds remain, otherwise at 0.3.
        if (this.currentCharacterEvent == 8)
        {
            if (timeManager.remaining_total_seconds < 2)
            {
                mySkeletonComponent.state.SetAnimation(0, "rocket_door_close", false).timeScale = 0.6f;
            }
            else
            {
                mySkeletonComponent.state.SetAnimation(0, "rocket_door_close", false).timeScale = 0.3f;
            }
        }
    }

    public void Reset_Astronaut()
    {
    }

    public void IncrementAstronautEvents()
    {
        print("today- astronaut event incrementing");
        // This uses the child under this rocket, unlike the global lookups in the event handlers.
        SkeletonAnimation astronautSpine = this.transform.Find("Astronaut_01").GetComponent<SkeletonAnimation>();
        if (this.currentCharacterEvent == 2)
        {
            astronautSpine.state.SetAnimation(0, "astro_walk_on", false).timeScale = 1f;
            // Shorter timers speed up the walk. A 7-second start gives 3x, and a 4-second start
            // first sets 3x and then 5x.
            if (timeManager.start_total_seconds < 10)
            {
                astronautSpine.timeScale = 3f;
                if (timeManager.start_total_seconds < 5)
                {
                    astronautSpine.timeScale = 5f;
                }
            }
        }

        if (this.currentCharacterEvent == 6)
        {
            // Event 6 jumps up to the rocket, then queues a looping wave on the rocket.
            astronautSpine.state.SetAnimation(0, "jump_up_to_rocket", false).timeScale = 1f;
            astronautSpine.state.AddAnimation(0, "idle_wave_on_rocket", true, 0f);
            if (timeManager.start_total_seconds < 10)
            {
                astronautSpine.timeScale = 3f;
            }
        }
    }

    public void Do_Astronaut_Rocket_Base_Idle()
    {
        SkeletonAnimation astronautSpine = GameObject.Find("Astronaut_01").GetComponent<SkeletonAnimation>();
        astronautSpine.state.SetAnimation(0, "idle_01_rocketBase", true);
    }

    public void RocketFinale()
    {
        //remove inside with astro
        this.transform.Find("RocketetInside").GetComponent<SpriteRenderer>().enabled = false;
        this.transform.Find("Astronaut_01").GetComponent<MeshRenderer>().enabled = false;

        mySkeletonComponent.state.SetAnimation(0, "rocket_lift_off", false).timeScale=1f;
        mySkeletonComponent.state.AddAnimation(0, "rocket_fly_loop", true, 0f).timeScale=1f;
        //main rocket particle on
        mainRocketParticle.active = true;
        mainRocketParticle.GetComponent<ParticleSystem>().Play();
        // The starfield and the popup are both invoked 3 seconds after lift-off begins.
        Invoke("BeginStarField", 3f);
        Invoke("DoTimeUpPopup", 3f);
    }

    public void AstroLandedInDoorway()
    {
        print("today - astro landed in doorway");
        SkeletonAnimation astronautSpine = GameObject.Find("Astronaut_01").GetComponent<SkeletonAnimation>();
        // Lowers the astronaut to the Default layer, order 3, so it draws as inside the doorway
        // rather than in front.
        astronautSpine.gameObject.GetComponent<MeshRenderer>().sortingOrder = 3;
        astronautSpine.gameObject.GetComponent<MeshRenderer>().sortingLayerName = "Default";
    }

    public void BeginStarField()
    {
        StartCoroutine(DoStarField());
    }

    public IEnumerator DoStarField()
    {
        doingStarfield = true;
        while (doingStarfield)
        {
            // The integer overload of Random.Range excludes its maximum, so x is a whole number
            // from -4 to 3. The star spawns at height 8.
            var randomStarPosition = new Vector3(UnityEngine.Random.Range(-4, 4), 8, 0);
            var passingStar = GameObject.Instantiate(globalFunctions.bg_starPrefab, randomStarPosition, Quaternion.identity);
            // Parenting under this transform is what lets Reset_Rocket's KillStars broadcast reach
            // the stars.
            passingStar.transform.SetParent(this.transform);
            // One star every 0.2 to 0.5 seconds until doingStarfield turns false.
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.5f));
        }
        yield break;
    }

    //PIRATE SHIP
    public void IncrementPirateShipEvents()
    {
        // Only the first call after a reset starts sinking; later calls return here until
        // ResetPirateShip clears the flag.
        if(sinking)
        {
            return;
        }
        print("Today- SINK THAT SHIP!");
        sinking = true;
        Transform currentTransform = this.transform.Find("PirateShip");
        oldPosition = currentTransform.localPosition;
        print("Today- SINK THAT SHIP old pos= "+oldPosition);
        // The tween lasts the seconds still remaining, so the ship reaches local Y -3.35 as the
        // timer ends. With 30 seconds left it sinks over 30 seconds.
        myTween = currentTransform.DOLocalMoveY(-3.35f, timeManager.remaining_total_seconds);
    }

    public void PirateShipFinale()
    {
        // The popup appears 3 seconds after time runs out.
        Invoke("DoTimeUpPopup", 3f);
    }

    public void ResetPirateShip()
    {
        sinking = false;
        // Kills the tween before restoring the position so the tween cannot keep moving the ship
        // afterwards.
        myTween.Kill();

        Transform currentTransform = this.transform.Find("PirateShip");
        currentTransform.localPosition = new Vector3(0, -0.42f, 0);
        globalFunctions.EnableMeshRenderers(this.gameObject);
        print("today -RESET SHIP!!");
        // Shows both sea layers again.
        globalFunctions.seaBack.active = true;
        globalFunctions.seaFront.active = true;
    }

    public void StopSinking()
    {
        //**VERY IMPORTANT - it goes right down when the code is stopped and doesn't engage the up if you have selected anything else before. Must have it in

        Transform currentTransform = this.transform.Find("PirateShip");
        // Unlike ResetPirateShip, this leaves sinking set, so later increments stay ignored until
        // a reset.
        currentTransform.localPosition = new Vector3(0, -0.42f, 0);
        myTween.Kill();
        // Hides the water mask only when one is assigned.
        if (globalFunctions.seawaterMask != null)
        {
            globalFunctions.seawaterMask.active = false;
        }
    }

    //THE CALLBACK FOR THE POP UPS

    public void DoTimeUpPopup()
    {
        // This wrapper is the target of the Invoke("DoTimeUpPopup", …) calls, which can only name
        // methods on this component.
        globalFunctions.DoTimeUpPopup();
    }

    //---------------------------------
    #region Save and Load
    //#####################################################

    //#####################################################
    #endregion
}
