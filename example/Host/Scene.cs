// The scene the host builds: the game's objects as blank placeholders (no art, no layout) with the names,
// components and inspector fields that the game's scripts (007) look up, the characters with their looked-up
// children and the Spine animations their events come from, and an "AdSpot" object carrying Renranix.AdSpot
// for the spot uid on the command line, with the game's AdSpotUtil.
// As when Unity loads a scene, every object exists before the first Awake: the scene is built below an
// inactive loader that is then switched on (Awake and OnEnable run in hierarchy order) and taken away. Start
// runs in the order the components were added: EFE_Base last, so the other panels are still up for the
// scripts that look into them at Start, then it hides them.
using System;
using System.Collections.Generic;
using I2.Loc;
using ParticlePlayground;
using Spine;
using Spine.Unity;
using TextFx;
using TMPro;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;
using Vectrosity;
using WellFired;

namespace Host
{
    /// <summary>
    /// Each Build call makes a complete new set of objects, because the class holds no state beyond
    /// its two constants. Calling it twice leaves two sets of objects with the same names.
    /// </summary>
    public static class Scene
    {
        /// <summary>The AdPlatform stand-in's sample spot, the spot when the command line names none.</summary>
        public const string DefaultSpotUid = "4c5537b8-7b6a-4c52-8854-3c64dca5b3f5";

        /// <summary>How many reward images the settings offer (image 0 is free).</summary>
        public const int RewardImageCount = 4;

        /// <summary>Builds the placeholder objects; args are the host's command line: [spot uid].</summary>
        public static void Build(string[] args)
        {
            // Only args[0] is read, and any later arguments are ignored. An empty array falls back
            // to DefaultSpotUid. args itself must not be null, because its Length is read
            // unguarded.
            string spotUid = args.Length > 0 ? args[0] : DefaultSpotUid;

            // Prefab templates sit below an inactive root outside the scene: never awake, cloned active.
            Transform prefabs = new GameObject("Prefabs").transform;
            // Only this root is switched off. The templates under it keep their own active flag
            // on, so a copy instantiated under an active parent comes out active, while the
            // template itself never runs Awake.
            prefabs.gameObject.SetActive(false);
            GameObject starParticle = Add(prefabs, "StarParticle", typeof(ParticleSystem));
            GameObject star = Add(prefabs, "Star", typeof(RectTransform), typeof(Image), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(StarForce));
            // UI units are pixels: the star falls a 100-pixel jar in half a second.
            star.GetComponent<Rigidbody2D>().gravityScale = 100;
            // The box is 20 by 20 in the same pixel units, a fifth of the width of the 100-wide
            // trigger on the jar top.
            star.GetComponent<BoxCollider2D>().size = new Vector2(20, 20);
            // StarParticle is a sibling of Star, not its child, so Instantiate does not remap this
            // reference. Every star clone points at the same inactive template.
            star.GetComponent<StarForce>().starParticle = starParticle;
            // This template becomes GlobalFunctions.bg_starPrefab. As a SpriteRenderer rather than
            // a UI Image, it draws in the world, not on a canvas.
            GameObject bgStar = Add(prefabs, "BG_Star", typeof(SpriteRenderer), typeof(Bg_Starfield));
            GameObject bgTriangle = Add(prefabs, "BGTriangle", typeof(RectTransform), typeof(Image));

            GameObject loader = new GameObject("SceneLoader");
            // The loader is switched off while still empty. Components added under an object that
            // is inactive in the hierarchy get their Awake and OnEnable only when it is activated,
            // so every field set below is in place before any script code runs.
            loader.SetActive(false);
            Transform scene = loader.transform;

            // The MainCamera tag is what Camera.main searches for.
            Add(scene, "Main Camera", typeof(Camera)).tag = "MainCamera";

            GameObject efe = Add(scene, "EFE_Base", typeof(RectTransform), typeof(Canvas));
            // Each slot's position carries meaning: 0 main menu, 1 timer screen, 2 settings, 3
            // star reward, 6 parental gate, 7 stop sign, 8 time up. The two null entries hold
            // slots 4 and 5, with no panel built for them, so the last three panels keep those
            // indices. Each panel is built as the list is filled, so this is also their child
            // order under EFE_Base.
            List<GameObject> panels = new List<GameObject>
            {
                MainMenu(efe.transform),
                TimerScreen(efe.transform),
                Settings(efe.transform),
                StarReward(efe.transform, bgTriangle),
                null,
                null,
                ParentalGate(efe.transform),
                Panel(efe.transform, "Panel_StopSign"),
                Panel(efe.transform, "Panel_TimeUp"),
            };

            // The death sequences below reach the bomb as characters[0] and the Valkano as
            // characters[1], so any reordering must keep those two first. The astronaut is built
            // inside Rocket and is not in this list.
            List<GameObject> characters = new List<GameObject>
            {
                Bomb(scene),
                Valkano(scene),
                Dino(scene),
                Baby(scene),
                Rocket(scene),
                PirateShip(scene),
            };

            GameObject gameManager = Add(scene, "GameManager", typeof(GlobalFunctions), typeof(TimeManager), typeof(DataManager), typeof(MELNEVIK_IAPManager));
            GlobalFunctions globalFunctions = gameManager.GetComponent<GlobalFunctions>();
            // These fields are assigned while everything is still inactive, so the managers' Awake
            // already sees the character list and both star templates.
            globalFunctions.characters = characters;
            globalFunctions.starPrefab = star;
            globalFunctions.bg_starPrefab = bgStar;
            globalFunctions.currentRewardMessage = string.Empty;
            // rewardImages is appended to, not replaced, so a new GlobalFunctions must already
            // hold a list. With RewardImageCount at 4, it gains RewardImage0 to RewardImage3 after
            // any entries it starts with.
            for (int i = 0; i < RewardImageCount; i++)
            {
                // The rect covers the whole 4x4 blank texture, and the pivot (0.5, 0.5) is its
                // centre.
                Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
                sprite.name = "RewardImage" + i;
                globalFunctions.rewardImages.Add(sprite);
            }
            Texture2D cover = new Texture2D(4, 4);
            cover.name = "CoverImage";
            gameManager.GetComponent<MELNEVIK_IAPManager>().coverImage = cover;

            // The characters' death sequences: what happens between the death animation and the time-up popup.
            characters[0].GetComponent<MELNEVIK_CharacterController>().deathSequence = Sequence(scene, "Sequence_BombDeath", 3f,
                Tuple.Create(characters[0], "HideBomb", 0f), Tuple.Create(gameManager, "SwitchOnFallingDebrisPhysics", 0f),
                Tuple.Create(characters[0], "DoTimeUpPopup", 3f));
            // Only the bomb and the Valkano get a sequence; the other controllers keep their own
            // deathSequence default. The bomb's sequence lasts 3 s: at 0 it sends HideBomb to the
            // bomb and SwitchOnFallingDebrisPhysics to GameManager, and at 3, its last instant,
            // DoTimeUpPopup. The Valkano's sequence lasts 1 s and sends one message to the Valkano
            // at 0.
            characters[1].GetComponent<MELNEVIK_CharacterController>().deathSequence = Sequence(scene, "Sequence_ValkanoDeath", 1f,
                Tuple.Create(characters[1], "MoveValkanoIntoDeathPosition", 0f));

            GameObject adSpot = Add(scene, "AdSpot", typeof(Renranix.AdSpot), typeof(AdSpotUtil));
            // DataModel is used right after AddComponent, before any Awake has run, so
            // Renranix.AdSpot must create it on construction. The uid is the first command-line
            // argument, or DefaultSpotUid.
            adSpot.GetComponent<Renranix.AdSpot>().DataModel.Uid = spotUid;
            // Shader.Find looks the shader up by name at run time, so Unity's built-in
            // Unlit/Transparent shader must be included in the build for this material to get it.
            adSpot.GetComponent<AdSpotUtil>().standardMaterial = new Material(Shader.Find("Unlit/Transparent")) { name = "AdSpotStandard" };

            EFE_Base efeBase = efe.AddComponent<EFE_Base>();
            efeBase.panelList = panels;
            // receivers is appended to, so a new EFE_Base must already hold a list. The AdSpot is
            // the only entry added here.
            efeBase.receivers.Add(adSpot);

            // Awake and OnEnable run during this call. Start waits for the next frame's update, so
            // it runs only after the roots below have been moved out and the loader destroyed.
            loader.SetActive(true);
            List<Transform> roots = new List<Transform>();
            // The children are copied out first. Re-parenting while enumerating would shift the
            // remaining children under the running index and skip every other one.
            foreach (Transform root in scene)
            {
                roots.Add(root);
            }
            foreach (Transform root in roots)
            {
                // With worldPositionStays false, the local position, rotation and scale become
                // world values. The loader never left the origin at unit scale, so nothing shifts.
                // Each root stays active, because only the loader was switched off.
                root.SetParent(null, false);
            }
            // DestroyImmediate removes the now-empty loader at once, instead of at the end of the
            // frame. The Prefabs root is left in place and still inactive.
            UnityEngine.Object.DestroyImmediate(loader);
        }

        private static GameObject MainMenu(Transform efe)
        {
            GameObject panel = Panel(efe, "Panel_MainMenu");
            Transform p = panel.transform;
            Add(p, "CharacterLocator_MenuScreen");
            Add(p, "BGColourPlate", typeof(RectTransform), typeof(Image));
            Add(p, "BGStripe01", typeof(RectTransform), typeof(Image));
            Add(p, "NameTag", typeof(RectTransform), typeof(TextFxUGUI));
            Add(p, "PreviousTimerType", typeof(RectTransform), typeof(Button));
            Add(p, "NextTimerType", typeof(RectTransform), typeof(Button));
            Add(p, "Button_Stars_MainMenu", typeof(RectTransform), typeof(Image), typeof(Button));
            Add(p, "Text_CurrentStars_MainMenu", typeof(RectTransform), typeof(TextMeshProUGUI));
            // Button_Start carries both IAPButtonLock and FB_Share, and its Image_Lock child is
            // the only object nested under a button here.
            GameObject start = Add(p, "Button_Start", typeof(RectTransform), typeof(Button), typeof(IAPButtonLock), typeof(FB_Share));
            Add(start.transform, "Image_Lock", typeof(RectTransform), typeof(Image));
            // The three timer fields sit one level down, under MovableMenuRoot, not directly on
            // the panel.
            Transform timerInputs = Add(p, "MovableMenuRoot", typeof(RectTransform)).transform;
            // These names include the "TextMeshPro - " prefix with its spaces and must be kept
            // exactly as written.
            Add(timerInputs, "TextMeshPro - InputField_Hours", typeof(RectTransform), typeof(TMP_InputField));
            Add(timerInputs, "TextMeshPro - InputField_Minutes", typeof(RectTransform), typeof(TMP_InputField));
            Add(timerInputs, "TextMeshPro - InputField_Seconds", typeof(RectTransform), typeof(TMP_InputField));
            Add(p, "FullVersionDebugText", typeof(RectTransform), typeof(Text));
            // Hidden texts the unlock alert reads, so it follows the UI's language.
            Transform dialogues = Add(p, "NativeDialogues", typeof(RectTransform)).transform;
            Label(dialogues, "Text_BuyFullVersion_Title", "Buy Full Version");
            Label(dialogues, "Text_UnlockFullVersion_Main", "Unlock Full Version");
            Label(dialogues, "Text_RateUs", "Rate Us");
            Label(dialogues, "Text_Cancel", "Cancel");
            Label(dialogues, "Text_Hidden_Purchase1", "Rate us to unlock this character for free");
            Label(dialogues, "Text_Hidden_Purchase2", " Or unlock every character and reward image with the full version.");
            Label(dialogues, "Text_Hidden_Purchase3", "You have already unlocked a character by rating us.");
            return panel;
        }

        private static GameObject TimerScreen(Transform efe)
        {
            // This is the only panel with an extra component: Panel adds its Image after Canvas
            // and SortingFix.
            GameObject panel = Panel(efe, "Panel_TimerScreen", typeof(Image));
            Transform p = panel.transform;
            Add(p, "CharacterLocator_TimerScreen");
            Add(p, "TimerText", typeof(RectTransform), typeof(TextMeshProUGUI));
            Add(p, "TimerCircle", typeof(RectTransform), typeof(Image));
            Add(p, "TimerCircleFront", typeof(RectTransform), typeof(Image));
            Add(p, "Button_Pause_Main", typeof(RectTransform), typeof(Button));
            Add(p, "Button_Pause_Sea", typeof(RectTransform), typeof(Button));
            Add(p, "Button_Stop_Timer", typeof(RectTransform), typeof(Button));
            Add(p, "StopSign", typeof(RectTransform), typeof(Button));
            // The Rigidbody2D keeps Unity's defaults: a dynamic body, gravity scale 1, simulated.
            Add(p, "FallingDebris", typeof(SpriteRenderer), typeof(Rigidbody2D));
            Add(p, "SeaBack", typeof(SpriteRenderer));
            Add(p, "SeaFront", typeof(SpriteRenderer));
            Add(p, "SeaCovering", typeof(SpriteRenderer));
            return panel;
        }

        private static GameObject Settings(Transform efe)
        {
            GameObject panel = Panel(efe, "Panel_Settings");
            Transform p = panel.transform;
            Add(p, "Toggle_Music", typeof(RectTransform), typeof(Toggle)).GetComponent<Toggle>().isOn = true;
            Add(p, "Toggle_StopSign", typeof(RectTransform), typeof(Toggle)).GetComponent<Toggle>().isOn = true;
            Add(p, "RangeSlider_StarAwards", typeof(RectTransform), typeof(RangeSlider));
            Add(p, "MinStarAward", typeof(RectTransform), typeof(TextMeshProUGUI));
            Add(p, "MaxStarAward", typeof(RectTransform), typeof(TextMeshProUGUI));
            Add(p, "SpinnerInput_RewardTarget", typeof(RectTransform), typeof(Spinner));
            Add(p, "SpinnerInput_CurrentStars", typeof(RectTransform), typeof(Spinner));
            Add(p, "InputField_RewardMessage", typeof(RectTransform), typeof(TMP_InputField));
            Add(p, "ButtonChooseRewardImage", typeof(RectTransform), typeof(Image), typeof(Button));
            Add(p, "Button_RestorePurchases_iOS", typeof(RectTransform), typeof(Button));
            // The settings panel has its own dialogue texts. Text_BuyFullVersion_Title and
            // Text_Cancel also exist under the main menu's NativeDialogues, so these names are not
            // unique in the scene.
            Transform dialogues = Add(p, "NativeDialogues_Settings", typeof(RectTransform)).transform;
            Label(dialogues, "Text_BuyFullVersion_Title", "Buy Full Version");
            Label(dialogues, "Text_UnlockFullVersion", "Unlock Full Version");
            Label(dialogues, "Text_Cancel", "Cancel");
            Label(dialogues, "Text_Generic_Purchase", "Unlock every character and reward image with the full version.");
            return panel;
        }

        private static GameObject StarReward(Transform efe, GameObject bgTriangle)
        {
            GameObject panel = Panel(efe, "Panel_StarReward");
            Transform p = panel.transform;
            Add(p, "CharacterLocator_StarsAwardedScreen");
            Add(p, "ImageStripeRewardScreen", typeof(RectTransform), typeof(Image));
            Transform jar = Add(p, "StarJarBase", typeof(RectTransform), typeof(Image)).transform;
            Add(jar, "JarFill", typeof(RectTransform), typeof(Image));
            // As a trigger, it lets stars pass through and raises trigger events instead of making
            // them bounce. It is 100 wide by 20 high and, with no position set, is centred on the
            // jar's origin, spanning -10 to 10.
            BoxCollider2D jarTop = Add(jar, "JarFillTop", typeof(RectTransform), typeof(JarFillTop), typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
            jarTop.isTrigger = true;
            jarTop.size = new Vector2(100, 20);
            // Stars appear at twice the spawner's place (placed there, then parented keeping it as their
            // local position): 80, above the top of the full jar (the jar spans -50 to 50).
            Add(p, "StarSpawner", typeof(RectTransform)).transform.localPosition = new Vector3(0, 40, 0);
            Add(p, "StarCounter", typeof(RectTransform), typeof(TextMeshProUGUI));
            // GoalMetText is the only text here given an I2 Localize term; StarCounter and
            // GoalMetText2 get no text at all.
            Add(p, "GoalMetText", typeof(RectTransform), typeof(TextMeshProUGUI), typeof(Localize)).GetComponent<Localize>().mTerm = "GoalMet";
            Add(p, "GoalMetText2", typeof(RectTransform), typeof(TextMeshProUGUI));
            Add(p, "Button_Home_RewardScreen", typeof(RectTransform), typeof(Button));
            GameObject popup = Add(p, "GoalRewardPopup", typeof(RectTransform), typeof(GoalRewardAnim));
            Add(popup.transform, "GoalRewardBG", typeof(RectTransform));
            Add(popup.transform, "GoalRewardImage", typeof(RectTransform), typeof(Image));
            GoalRewardAnim anim = popup.GetComponent<GoalRewardAnim>();
            // The popup's triangle template is the inactive BGTriangle object under the Prefabs
            // root.
            anim.prefabBGTriangle = bgTriangle;
            // These are five null entries, not an empty list: Count is 5 from the start, and any
            // entry read before it is set is null.
            anim.bgTriangles = new List<GameObject> { null, null, null, null, null };
            Label(p, "Text_ShareGlory01", "Share your glory!");
            Label(p, "Text_ShareGlory02", "Star Jar filled!");
            Add(p, "ShareScreenShotButton", typeof(RectTransform), typeof(Button), typeof(ShareScreenShot));
            return panel;
        }

        private static GameObject ParentalGate(Transform efe)
        {
            GameObject panel = Panel(efe, "Panel_ParentalGate");
            Label(panel.transform, "Text_ParentInstruction_Horizontal", "Parents: swipe left or right");
            Label(panel.transform, "Text_ParentInstruction_Vertical", "Parents: swipe up or down");
            // ParentalGate goes on the panel object itself, next to its Canvas and SortingFix,
            // after both instruction labels exist.
            panel.AddComponent<ParentalGate>();
            return panel;
        }

        private static GameObject Bomb(Transform scene)
        {
            // death_01 runs 1.5 s and fires Bomb_Death_Finished at 1.5, its very end. idle_01 and
            // jump_01 have no events.
            GameObject bomb = Character(scene, "Bomb_01", "Mr Bomb", new Color(0.55f, 0.8f, 0.95f, 1),
                Anim("idle_01", 1f), Anim("jump_01", 0.5f), Anim("death_01", 1.5f, "Bomb_Death_Finished", 1.5f));
            GameObject fuse = Add(bomb.transform, "Fuse", typeof(VectorObject2D), typeof(Fuse));
            // This is a single segment from (0, 0) to (0, 1). Vectrosity takes the 4 as the line
            // width in pixels.
            fuse.GetComponent<VectorObject2D>().vectorLine = new VectorLine("Fuse", new List<Vector2> { Vector2.zero, new Vector2(0, 1) }, 4f);
            Add(fuse.transform, "Spine_Fuse", typeof(MeshRenderer));
            // fuse01 is a bare named object with no components.
            Add(bomb.transform, "fuse01");
            // Smoke_Bomb is both a child of the bomb and its controller's mySmokeEffect.
            bomb.GetComponent<MELNEVIK_CharacterController>().mySmokeEffect = Add(bomb.transform, "Smoke_Bomb", typeof(ParticleSystem));
            return bomb;
        }

        private static GameObject Valkano(Transform scene)
        {
            GameObject valkano = Character(scene, "Valkano_01", "Valkano", new Color(0.95f, 0.75f, 0.45f, 1),
                Anim("idle_01", 1f), Anim("death_01", 1.5f, "ValkanoDeathFinished", 1.5f), Anim("death_loop_01", 1f));
            Add(valkano.transform, "New_ValkanoEruption", typeof(ParticleSystem));
            Add(valkano.transform, "New_ValkanoEruptionFire", typeof(ParticleSystem));
            Add(valkano.transform, "New_Smoke_Valkano", typeof(ParticleSystem));
            return valkano;
        }

        private static GameObject Dino(Transform scene)
        {
            // Two animations carry events, each at its end: EggTopCracked at 1 s of
            // egg_top_break01, and HatchComplete at 1.5 s of egg_hatch01.
            GameObject dino = Character(scene, "Dino_01", "Dino", new Color(0.6f, 0.9f, 0.6f, 1),
                Anim("idle_01", 1f), Anim("idle_shake_01", 0.5f), Anim("move_tail_out", 1f), Anim("tail_loop", 1f),
                Anim("egg_top_break01", 1f, "EggTopCracked", 1f), Anim("egg_top_loop", 1f),
                Anim("egg_hatch01", 1.5f, "HatchComplete", 1.5f), Anim("egg_hatched_loop", 1f));
            Add(dino.transform, "New_EggCrackParticle1_Hatch", typeof(ParticleSystem));
            Add(dino.transform, "New_EggCrackParticle1_Tail", typeof(ParticleSystem));
            return dino;
        }

        private static GameObject Baby(Transform scene)
        {
            // nappy_finale_01 is the only animation with two events: nappy_explodes halfway, at 1
            // s, and nappy_explode_finished at its 2 s end.
            GameObject baby = Character(scene, "Baby_01", "Baby", new Color(0.95f, 0.7f, 0.8f, 1),
                Anim("idle_01", 1f), Anim("pedo_01", 0.8f),
                Anim("nappy_finale_01", 2f, "nappy_explodes", 1f, "nappy_explode_finished", 2f));
            // Fart_Particle uses Particle Playground's PlaygroundParticlesC rather than a Unity
            // ParticleSystem.
            Add(baby.transform, "Fart_Particle", typeof(PlaygroundParticlesC));
            return baby;
        }

        private static GameObject Rocket(Transform scene)
        {
            GameObject rocket = Character(scene, "Rocket_01", "Rocket", new Color(0.45f, 0.5f, 0.8f, 1),
                Anim("idle_01", 1f), Anim("rocket_door_open", 1f), Anim("rocket_door_close", 1f),
                Anim("rocket_lift_off", 2f), Anim("rocket_fly_loop", 1f));
            Add(rocket.transform, "RocketetInside", typeof(SpriteRenderer));
            // The astronaut is a full character, with its own skeleton and controller, nested
            // under the rocket rather than at the root. Its events mark the ends of astro_walk_on
            // (2 s) and jump_up_to_rocket (1 s).
            GameObject astronaut = Character(rocket.transform, "Astronaut_01", "Astronaut", new Color(0.45f, 0.5f, 0.8f, 1),
                Anim("astro_walk_on", 2f, "astro_walk_on_finished", 2f), Anim("idle_01_rocketBase", 1f),
                Anim("jump_up_to_rocket", 1f, "astro_landed_in_doorway", 1f), Anim("idle_wave_on_rocket", 1f));
            // Within one sorting layer, a higher sortingOrder draws on top. Order 4 on the Front
            // layer puts the astronaut above renderers there that are left at 0. No other renderer
            // here gets a layer or an order.
            astronaut.GetComponent<MeshRenderer>().sortingLayerName = "Front";
            astronaut.GetComponent<MeshRenderer>().sortingOrder = 4;
            Add(rocket.transform, "New_RocketParticleMain", typeof(ParticleSystem));
            return rocket;
        }

        private static GameObject PirateShip(Transform scene)
        {
            // The ship's skeleton sits on its child "PirateShip"; the root holds the controller only.
            GameObject ship = Add(scene, "PirateShip_01");
            GameObject hull = Add(ship.transform, "PirateShip", typeof(SkeletonAnimation), typeof(MeshRenderer));
            hull.transform.localPosition = new Vector3(0, -0.42f, 0);
            Describe(hull.GetComponent<SkeletonAnimation>(), Anim("idle_01", 1f));
            // The controller goes on the root, so unlike the other characters, its own object has
            // no SkeletonAnimation or MeshRenderer; those sit one level down, on the hull.
            Controller(ship, "Pirate Ship", new Color(0.5f, 0.75f, 0.9f, 1));
            return ship;
        }

        /// <summary>A character: Spine skeleton with its animations, mesh renderer, then the game's controller.</summary>
        private static GameObject Character(Transform parent, string name, string prettyName, Color background, params Spine.Animation[] animations)
        {
            // Describe and Controller run while the object is still inactive, so the animation
            // list is complete before any Awake.
            GameObject character = Add(parent, name, typeof(SkeletonAnimation), typeof(MeshRenderer));
            Describe(character.GetComponent<SkeletonAnimation>(), animations);
            Controller(character, prettyName, background);
            return character;
        }

        private static void Controller(GameObject character, string prettyName, Color background)
        {
            MELNEVIK_CharacterController controller = character.AddComponent<MELNEVIK_CharacterController>();
            controller.prettyName = prettyName;
            controller.normal_bg_color = background;
            // Every character gets this same death_scene_bg_color; only prettyName and
            // normal_bg_color differ between them.
            controller.death_scene_bg_color = new Color(0.3f, 0.1f, 0.1f, 1);
        }

        private static void Describe(SkeletonAnimation skeleton, params Spine.Animation[] animations)
        {
            // This appends to the skeleton data's Animations, so skeleton.skeleton and its Data
            // must already exist on a SkeletonAnimation that has not yet woken.
            skeleton.skeleton.Data.Animations.AddRange(animations);
        }

        /// <summary>An animation of that length with its events given as name, time pairs.</summary>
        private static Spine.Animation Anim(string name, float duration, params object[] events)
        {
            List<Spine.Event> list = new List<Spine.Event>();
            // Events are read as name, time pairs. For ("nappy_explodes", 1f,
            // "nappy_explode_finished", 2f), i takes 0 and then 2, giving events at 1 and 2. The i
            // + 1 < Length test drops a trailing unpaired entry, and no pairs gives an animation
            // with no events.
            for (int i = 0; i + 1 < events.Length; i += 2)
            {
                // These casts unbox, so every time passed must be a boxed float such as 1f. An int
                // such as 1 throws InvalidCastException.
                list.Add(new Spine.Event((float)events[i + 1], new EventData((string)events[i])));
            }
            return new Spine.Animation(name, list, duration);
        }

        /// <summary>A uSequencer sequence whose events send messages to receivers at their times.</summary>
        private static USSequencer Sequence(Transform scene, string name, float duration, params Tuple<GameObject, string, float>[] messages)
        {
            // Each message becomes a child of the sequence, named after the action it sends.
            GameObject sequence = Add(scene, name, typeof(USSequencer));
            sequence.GetComponent<USSequencer>().Duration = duration;
            foreach (Tuple<GameObject, string, float> message in messages)
            {
                USSendMessageEvent e = Add(sequence.transform, message.Item2, typeof(USSendMessageEvent)).GetComponent<USSendMessageEvent>();
                e.receiver = message.Item1;
                e.action = message.Item2;
                // FireTime is in seconds from the sequence's start and is taken as given.
                // DoTimeUpPopup at 3 sits exactly on the end of the bomb's 3-second sequence.
                e.FireTime = message.Item3;
            }
            return sequence.GetComponent<USSequencer>();
        }

        /// <summary>A panel: a canvas that draws above the others while it opens.</summary>
        private static GameObject Panel(Transform efe, string name, params Type[] components)
        {
            // Canvas and SortingFix come first on every panel. Any extra types, such as the timer
            // screen's Image, are added after them in the order given.
            GameObject panel = Add(efe, name, typeof(RectTransform), typeof(Canvas), typeof(SortingFix));
            foreach (Type type in components)
            {
                panel.AddComponent(type);
            }
            return panel;
        }

        private static void Label(Transform parent, string name, string text)
        {
            Add(parent, name, typeof(RectTransform), typeof(Text)).GetComponent<Text>().text = text;
        }

        /// <summary>An object below the parent with these components (none awakes while the loader is off).</summary>
        private static GameObject Add(Transform parent, string name, params Type[] components)
        {
            // The object is created as an active root with only a Transform, then parented before
            // any component is added. A component added to an object that is active in the
            // hierarchy runs Awake at once, so this order matters. worldPositionStays false keeps
            // the zero local position, rotation and unit scale, so the child sits on its parent's
            // origin.
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            foreach (Type type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }
    }
}
