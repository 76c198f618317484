// The example host's part of the Unity editor: builds the MainMenu and GamePlay scenes as Unity
// would load them, with each script on an object and its inspector fields filled in. Objects that a
// scene would show as art are plain placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The builders only create objects and fill fields. Load runs Awake and Start after the builder
/// returns, so every field set here is in place when a script starts, and scripts start in the
/// order their objects were made.
/// </summary>
public static class Scenes
{
    static bool registered;

    /// <summary>
    /// The guard lets Host.Start run more than once without adding the scenes again. The order of
    /// the calls sets the build indexes: MainMenu 0, GamePlay 1.
    /// </summary>
    public static void Register()
    {
        if (registered) return;
        registered = true;
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("GamePlay", GamePlay);
    }

    static GameObject Obj(string name, params Type[] types) => new GameObject(name, types);

    /// <summary>
    /// DestroyNow destroys children along with their parent.
    /// </summary>
    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Sets the world position and returns the object, for the places where a script or a raycast
    /// depends on where things stand.
    /// </summary>
    static GameObject At(GameObject go, float x, float y, float z)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>An object with a box collider and a tag, as the scripts' contacts need.</summary>
    static GameObject Zone(string name, string tag, params Type[] types)
    {
        // The box collider is added after the given components. Host's touch and leave need a
        // collider on both objects, and Physics.Raycast sees only box colliders.
        GameObject go = Obj(name, types.Append(typeof(BoxCollider)).ToArray());
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// Counts from 1: Many(8, i =&gt; ...) calls make with 1 to 8, so the cargo loads below are
    /// cargo3 to cargo10.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make) => Enumerable.Range(1, count).Select(make).ToArray();

    static void MainMenu()
    {
        // These are set before any script of the scene starts.
        ConsoliAds.Instance.moreFunURL = "https://example.com/more-games";
        ConsoliAds.Instance.rateUsURL = "https://example.com/rate";
        ConsoliAds.Instance.supportEmail = "support@example.com";

        MainMenuUI menu = Obj("MainMenuUI", typeof(MainMenuUI), typeof(AudioSource), typeof(Animator)).GetComponent<MainMenuUI>();
        menu.mainMenu = Obj("mainMenu");
        menu.exitDial = Obj("exitDial");
        menu.rateUsDial = Obj("rateUsDial");
        menu.HelpScreen = Obj("HelpScreen");
        menu.levelSelection = Obj("levelSelection", typeof(LevelSelection), typeof(AudioSource));
        LevelSelection selection = menu.levelSelection.GetComponent<LevelSelection>();
        selection.lockSprite = new Sprite { name = "lock" };
        selection.pleaseWait = Child(menu.levelSelection, "pleaseWait");
        // Ten buttons, Level1 to Level10, each under levelSelection with a Lock image.
        // selectionButtons[0] is Level1.
        foreach (int i in Enumerable.Range(1, 10))
        {
            GameObject button = Child(menu.levelSelection, "Level" + i, typeof(Button));
            // Host's click finds a button by this target and method pair, so click levelSelection
            // Level3 is refused while the Level3 button is disabled.
            button.GetComponent<Button>().onClick.Add((selection, "Level" + i));
            Child(button, "Lock", typeof(Image));
            selection.selectionButtons.Add(button.GetComponent<Button>());
        }
        // SoomlaFoo and AppConstants share one object, and the purchase ids come from
        // AppConstants' static product list.
        Obj("SoomlaFoo", typeof(SoomlaFoo), typeof(AppConstants)).GetComponent<SoomlaFoo>().purchaseIDs = AppConstants.productList;
    }

    static void GamePlay()
    {
        // GameLogic first, so that its Start runs before the others'.
        GameObject logicObject = Obj("GameLogic", typeof(GameLogic), typeof(AudioSource));
        GameLogic logic = logicObject.GetComponent<GameLogic>();
        logic.pausedDial = Off(Obj("pausedDial"));
        logic.GameOverDial = Off(Obj("GameOverDial"));
        logic.LevelCompleteDial = Off(Obj("LevelCompleteDial"));
        logic.nxtBtn = Child(logic.LevelCompleteDial, "nextButton");
        logic.winPanel = Obj("winPanel");
        GameObject winText = Obj("winText", typeof(Text));
        logic.winText = winText.GetComponent<Text>();
        logic.gameLeftText = Obj("gameLeftText");
        logic.timerText = Child(logic.gameLeftText, "timerText", typeof(Text)).GetComponent<Text>();
        logic.gpSound = Obj("gpSound", typeof(AudioSource));
        logic.maxen = Obj("maxEnemies", typeof(Text)).GetComponent<Text>();
        logic.kilene = Obj("kills", typeof(Text)).GetComponent<Text>();
        logic.pleasewait = Off(Obj("pleasewait"));
        logic.mainCamera = Obj("mainCamera", typeof(Camera));
        logic.playerHealthBar = Obj("playerHealthBar", typeof(Slider));
        logic.helpScreen = Off(Obj("helpScreen"));
        logic.carCameara = Obj("carCamera", typeof(Camera));
        foreach (string sound in new[] { "countdown", "gameplay_level_fail", "gameplay_level_complete", "gameplay_traffic_ambiance" })
            Obj(sound, typeof(AudioSource));

        // Both vehicles carry the tag "vechile" as spelled here, and each has a Rigidbody, its
        // script and the Zone's box collider.
        logic.forkLifter = Zone("Forklift", "vechile", typeof(Rigidbody), typeof(TaskCheck));
        logic.flatbed = Zone("Flatbed", "vechile", typeof(Rigidbody), typeof(UpdateText));
        UpdateText speedometer = logic.flatbed.GetComponent<UpdateText>();
        // One Text serves as both speedText and timeText, so show speedText gives whichever value
        // was written last.
        speedometer.speedText = speedometer.timeText = Obj("speedText", typeof(Text)).GetComponent<Text>();
        Child(logic.flatbed, "backHanger");
        Child(logic.flatbed, "Body_LOD0", typeof(BoxCollider));
        // levelMaterials[0] is cargo3. Each load has two parts, each with a Rigidbody, a box
        // collider and destroyEverthing.
        logic.levelMaterials = Many(8, i =>
        {
            GameObject load = Child(logic.flatbed, "cargo" + (i + 2));
            foreach (int part in new[] { 1, 2 })
                Child(load, "cargo" + (i + 2) + "part" + part, typeof(Rigidbody), typeof(BoxCollider), typeof(destroyEverthing));
            return load;
        });
        // Spawn i stands at x = 100·i on z = -100: spawn1 is at (100, 0, -100) and spawn10 at
        // (1000, 0, -100). The van below gets the same array.
        logic.playerSpown = Many(10, i => At(Obj("spawn" + i), 100 * i, 0, -100).transform);
        logic.mainControls = Obj("mainControls");
        // control1 to control5 sit under mainControls, each with a Button and an EventTrigger; the
        // tutorial takes them below.
        GameObject[] controls = Many(5, i => Child(logic.mainControls, "control" + i, typeof(RCCUIController), typeof(Button), typeof(EventTrigger)));

        GameObject miniMap = Obj("MiniMapCircle (1)");
        Obj("MiniMap", typeof(bl_MiniMap));
        Obj("RCCDemoSceneMainCamera", typeof(RCCCarCamera), typeof(Camera));
        Obj("blueMark");
        GameObject arrow = Obj("Arrow", typeof(ArrowManageMent));
        // Target i stands at x = 100·i on z = 100. ArrowManageMent reads index Level - 1, so level
        // 1 points at target1 at (100, 0, 100).
        arrow.GetComponent<ArrowManageMent>().levelTargets = Many(10, i => At(Obj("target" + i), 100 * i, 0, 100).transform);

        // The player on foot, with its Foot and the zones it reacts to.
        GameObject player = At(Zone("Player", "Player", typeof(CarTrigger)), 0, 0, -10);
        Off(Child(player, "arroe"));
        // The Foot has its own box collider and tag, so a contact can be made with the feet apart
        // from the Player's body collider.
        Child(player, "Foot", typeof(BoxCollider)).tag = "Foot";
        GameObject dualTouch = Obj("DualTouchControls (1)");
        CarTrigger carTrigger = player.GetComponent<CarTrigger>();
        carTrigger.swithBtn = Off(Obj("switchButton"));
        carTrigger.winText = winText;
        carTrigger.playerHealthSlider = logic.playerHealthBar.GetComponent<Slider>();
        carTrigger.controls = new[] { dualTouch, logic.mainControls };
        carTrigger.cam = Obj("vanCamera", typeof(Camera));
        // At gives these zones no position. Contacts come only from Host's touch command, so for
        // contacts only their tag and collider count.
        Zone("policeZone", "Police");
        Zone("vanZone", "van");
        Zone("robber", "Robber");
        Zone("bossPlace", "BossPlace");
        Zone("keyPlace", "KeyPlace");
        Zone("escape", "Escape", typeof(AudioSource));
        GameObject jail = Zone("bossJail", "Bossjail");
        // The Animator starts disabled, so the engine does not advance its clip time until
        // something enables it.
        Child(jail, "jailDoor", typeof(Animator), typeof(AudioSource)).GetComponent<Animator>().enabled = false;
        // The boss and the two guards get no collider, so Host's touch and leave refuse them.
        At(Obj("boss"), 0, 0, 30).tag = "Boss";
        foreach (string guard in new[] { "guardA", "guardB" }) Obj(guard, typeof(Animator)).tag = "level5Finish";
        Zone("lightZone", "Untagged", typeof(LightTriger));
        Zone("ParkHere", "Untagged");
        Zone("deliveryZone", "Untagged", typeof(GetCArTrigger));
        Zone("rockPit", "groundCollider");
        Zone("ground", "ground");
        Zone("crashCar", "Car", typeof(DestroyCar));

        // Cars to sit in, and the level 5 van with the girl.
        CarLogix taxi = Zone("taxi", "Car", typeof(CarLogix)).GetComponent<CarLogix>();
        taxi.Arrow = arrow;
        taxi.player = Off(Obj("driver"));
        taxi.islevelCar = true;
        GirlPickUp pickUp = Zone("PickUpVan", "Car", typeof(Rigidbody), typeof(GirlPickUp)).GetComponent<GirlPickUp>();
        pickUp.girlinCar = Obj("girlInCar");
        pickUp.start = Zone("girlStart", "Start").transform;
        pickUp.end = At(Zone("girlEnd", "End"), 300, 0, 300).transform;
        pickUp.story = Off(Obj("girlStory"));
        pickUp.info = Obj("girlInfo", typeof(Text)).GetComponent<Text>();
        levelLogic drop = Zone("dropZone", "Untagged", typeof(levelLogic)).GetComponent<levelLogic>();
        drop.vehcileCamera = Off(Obj("vehicleCamera"));
        drop.mainControls = logic.mainControls;

        // Level holders: rocks on level 2, fights on 9, the jail on 10.
        LevelManager levels = Obj("LevelManager", typeof(LevelManager)).GetComponent<LevelManager>();
        // level1 to level10 all start hidden. Levels[1] is level2, Levels[8] is level9 and
        // Levels[9] is level10, the holders filled below.
        levels.Levels = Many(10, i => Off(Obj("level" + i))).ToList();
        levels.storyDialgue = Off(Obj("storyDialogue"));
        levels.storyBoard = Many(10, i => Off(Child(levels.storyDialgue, "story" + i)));
        levels.miniMap = miniMap;
        foreach (int i in Enumerable.Range(1, 5)) Child(levels.Levels[1], "rock" + i, typeof(BoxCollider), typeof(destroyEverthing), typeof(bl_MiniMapItem));
        GameObject police = At(Child(levels.Levels[8], "police", typeof(PoliceAttack), typeof(Animator), typeof(BoxCollider)), 0, 0, -5);
        Child(police, "policeHand", typeof(BoxCollider));
        foreach (int i in Enumerable.Range(1, 5)) Child(levels.Levels[8], "enemy" + i, typeof(PlayerFootTrigger), typeof(Animator), typeof(BoxCollider), typeof(Rigidbody));
        jailenter jailEntry = Child(levels.Levels[9], "jail", typeof(jailenter), typeof(BoxCollider)).GetComponent<jailenter>();
        jailEntry.jailstaff = Many(2, i => Child(levels.Levels[9], "jailStaff" + i, typeof(PoliceAttack), typeof(Animator), typeof(BoxCollider)));
        Child(levels.Levels[9], "target", typeof(Trigger), typeof(Animator), typeof(BoxCollider));
        GameObject girlGuard = Child(levels.Levels[9], "girlGuard", typeof(PoliceAttack), typeof(Animator), typeof(BoxCollider));
        Child(girlGuard, "girl", typeof(Trigger), typeof(Animator), typeof(BoxCollider)).tag = "Girl";
        // The engine runs neither Start nor Update for a disabled script, so these guards stay
        // idle until enabled.
        foreach (PoliceAttack guard in jailEntry.jailstaff.Select(s => s.GetComponent<PoliceAttack>()).Append(girlGuard.GetComponent<PoliceAttack>()))
            guard.enabled = false;

        // Pedestrians: a walker in a walled yard, a runner and a mover.
        charterscript1 walker = At(Obj("walker", typeof(charterscript1), typeof(CharacterController)), 500, 0, 500).GetComponent<charterscript1>();
        walker.prefab = At(Obj("walkerRagdoll"), 0, -100, 0);
        // The walls stand 15 units from the walker. North and south run 40 along x and are 1
        // thick; east and west are 1 thick and run 40 along z. For example, wallN is centred at
        // (500, 0, 515) and spans x 480 to 520, so a ray cast along an axis from the walker meets
        // a wall face 14.5 units out.
        foreach (var (name, x, z) in new[] { ("wallN", 0, 15), ("wallS", 0, -15), ("wallE", 15, 0), ("wallW", -15, 0) })
            At(Obj(name, typeof(BoxCollider)), 500 + x, 0, 500 + z).GetComponent<BoxCollider>().size = x == 0 ? new Vector3(40, 4, 1) : new Vector3(1, 4, 40);
        // runPoint is 10 units ahead of the runner along z, and movePoint below is 50 ahead of the
        // mover.
        personRunning runner = At(Obj("runner", typeof(personRunning), typeof(Animation)), -200, 0, 0).GetComponent<personRunning>();
        runner.customPos = At(Obj("runPoint"), -200, 0, 10).transform;
        characterMoving mover = At(Obj("mover", typeof(characterMoving)), -300, 0, 0).GetComponent<characterMoving>();
        mover.customPos = At(Obj("movePoint"), -300, 0, 50).transform;

        // Scenery and HUD.
        Obj("sun", typeof(Light), typeof(DayNightLight));
        VanAnimationPoints van = Obj("vanAnimation", typeof(VanAnimationPoints)).GetComponent<VanAnimationPoints>();
        van.animationOBJ = Obj("vanModel");
        van.playerSpown = logic.playerSpown;
        van.playerObj = player;
        Obj("wheel", typeof(Rotate));
        At(Obj("lookAtSign", typeof(Lookat)), 0, 0, 50).GetComponent<Lookat>().look = player.transform;

        // The tutorial: the five car controls, then two player controls; their release calls onButtonUp.
        tutorial tutor = Obj("tutorial", typeof(tutorial)).GetComponent<tutorial>();
        tutor.buttons = controls;
        tutor.tutPopups = Many(7, i => Off(Obj("popup" + i, typeof(RectTransform))));
        // Eight triggers: the five car controls, then playerControl0 to playerControl2 under
        // DualTouchControls (1).
        foreach (GameObject control in controls.Concat(Many(3, i => Child(dualTouch, "playerControl" + (i - 1), typeof(EventTrigger)))))
        {
            EventTrigger trigger = control.GetComponent<EventTrigger>();
            EventTrigger.Entry release = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
            // RuntimeOnly rather than Off, so Host's release sends onButtonUp to the tutorial;
            // release control1 does nothing while control1's EventTrigger is unusable.
            release.callback.listeners.Add((tutor, "onButtonUp", UnityEngine.Events.UnityEventCallState.RuntimeOnly));
            trigger.triggers.Add(release);
        }
    }
}
