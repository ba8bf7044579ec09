// The scenes of the build list, built in code in place of scene files: each holds the objects its
// scripts find by name or are wired to. Art is a blank placeholder: named sprites and clips.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Start installs BuildList and Build as Engine's build list and scene builder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The same clip serves as every menu's buttonSound and as each argument that Host.Press
    /// passes.
    /// </summary>
    public static readonly AudioClip ButtonClick = new AudioClip { name = "ButtonClick" };

    /// <summary>
    /// Level n's gameplay scene sits at index n + 1, as the level picker loads it.
    /// </summary>
    public static readonly string[] BuildList = new[] { "MainMenu", "LevelSelection" }
        .Concat(Enumerable.Repeat("Zombies Bus Attack", 10)).Concat(new[] { "LevelComplete", "LevelFail" }).ToArray();

    public static void Build(string scene)
    {
        // Scenes are chosen by name, so all ten gameplay indexes build the same layout;
        // LevelComplete, LevelFail and any other name get the level-end scene.
        if (scene == "MainMenu")
            BuildMainMenu();
        else if (scene == "LevelSelection")
            BuildLevelSelection();
        else if (scene == "Zombies Bus Attack")
            BuildGameplay();
        else
            BuildLevelEnd();
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are offsets in the parent's frame;
    /// with no parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        var made = new GameObject(name) { tag = tag };
        if (parent)
            made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    static GameObject Box(GameObject on, float x, float y, float z)
    {
        on.AddComponent<BoxCollider>().size = new Vector3(x, y, z);
        return on;
    }

    /// <summary>
    /// Camera.main looks for the MainCamera tag; the gameplay scene reaches the AudioSource added
    /// here through audio.Play().
    /// </summary>
    static Camera MainCamera(float x, float y, float z)
    {
        var camera = Make("Main Camera", x: x, y: y, z: z, tag: "MainCamera");
        camera.AddComponent<AudioSource>();
        return camera.AddComponent<Camera>();
    }

    /// <summary>
    /// Makes ten sprites, prefix1 to prefix10, so index i - 1 holds level i's sprite.
    /// </summary>
    static Sprite[] Sprites(string prefix) => Enumerable.Range(1, 10).Select(i => new Sprite { name = prefix + i }).ToArray();

    static void BuildMainMenu()
    {
        MainCamera(0, 0, -10);
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.soundOn = Make("SoundOnIcon");
        menu.soundOff = Make("SoundOffIcon");
        menu.backButtonPopup = Make("ExitPopup");
        menu.RateUsPopUp = Make("RateUsPopup");
        menu.buttonSound = ButtonClick;
        var controller = Make("MainMenuController").AddComponent<MainMenuController>();
        controller.exitmenu = Make("ExitMenu", active: false);
        controller.removeads = Make("RemoveAdsButton");
        var orbit = Make("MenuBus", x: 5).AddComponent<livemenuscript>();
        orbit.target = Make("MenuStage");
        orbit.translateX = 0.1f;
        orbit.y = 1;
    }

    static void BuildLevelSelection()
    {
        var camera = MainCamera(0, 0, -10);
        var manager = Make("UI_LevelManager").AddComponent<UI_LevelManager>();
        manager.lockedDialog = Make("LockedDialog", active: false);
        manager.Level_Image_Display = Make("LevelImage");
        // Stores the sprites in NormalImages and shows the first one, so the display opens on
        // level 1; the level-number image below follows the same pattern.
        manager.Level_Image_Display.AddComponent<Image>().sprite = (manager.NormalImages = Sprites("Level"))[0];
        Make("Level_Locked", manager.Level_Image_Display).AddComponent<Image>();
        manager.LevelNo_Image_Display = Make("LevelNoImage");
        manager.LevelNo_Image_Display.AddComponent<Image>().sprite = (manager.LevelNoImages = Sprites("LevelNo"))[0];
        manager.loading = Make("Loading", active: false);

        var levels = Make("Levels").AddComponent<Levels>();
        levels.gameObject.AddComponent<AudioSource>();
        levels.HUDCamera = camera;
        levels.Loading = manager.loading;
        levels.buttonSound = ButtonClick;
        levels.Level = Make("Level");
        // Tile i stands under Level at x = 2i - 11, which runs from -9 for tile 1 to 9 for tile
        // 10. Each tile is tagged with its number as text and has a lock child.
        for (int i = 1; i <= 10; i++)
            Make("Tile" + i + "Lock", Make("Tile" + i, levels.Level, 2 * i - 11, 2, tag: i.ToString()));
        levels.LevelsArray = Enumerable.Range(1, 10).Select(i => Make("LevelInfo" + i)).ToArray();
        // Back and Next get boxes so a ray can hit them. With the camera at (0, 0, -10), Host's
        // click on Back maps to screen (-4, -3, 10), and ScreenPointToRay starts at (-4, -3, -10)
        // along +z. That ray enters this box, which spans z -0.5 to 0.5, at distance 9.5.
        levels.backButton = Box(Make("Back", x: -4, y: -3, tag: "Back"), 2, 1, 1);
        levels.nextButton = Box(Make("Next", x: 4, y: -3, tag: "Next"), 2, 1, 1);
        Box(Make("VideoButton", y: -3, tag: "videobutton"), 2, 1, 1);
    }

    /// <summary>
    /// Level n starts at (100n, 0, 0); its first target stands 50 ahead of it and, on levels 6 and
    /// 10, its final destination 100 ahead. Zombie k stands at (20k, 0, -100). The bus body is a
    /// 3 x 3 x 10 box; the "Bus1" boxes where zombies latch on sit beside its rear half.
    /// </summary>
    static void BuildGameplay()
    {
        // The camera stands at (0, 30, -30) with the identity rotation, and its AudioSource starts
        // out playing.
        MainCamera(0, 30, -30).audio.Play();
        var game = Make("GameController").AddComponent<GameController>();
        game.PauseDailog = Make("PauseDialog", active: false);
        game.MinimapCam = Make("Minimap Camera");
        game.HudCamera = Make("Hud Camera");
        game.HudCamera.AddComponent<HudCameraScript>();
        game.Steering = Make("Steering", active: false);
        game.UI_buttons = Make("UI_Buttons");
        game.UI_Control_Buttons = Make("UI_Control_Buttons", active: false);
        game.ObjectiveText = Make("ObjectiveText").AddComponent<Text>();
        game.ObjectiveMessageAnimation = Make("ObjectiveMessage", active: false);
        game.ObjectiveAcheivedAnimation = Make("ObjectiveAchieved", active: false);
        Make("ObjectiveAchievedText", game.ObjectiveAcheivedAnimation).AddComponent<Text>();
        game.BusSound = Make("BusSound");
        game.BusSound.AddComponent<AudioSource>().Play();
        game.gamepauseSound = Make("PauseSound").AddComponent<AudioSource>();
        // Levels[n - 1] is level n. A target counts as active only when both it and its level are
        // active, and both start inactive.
        game.Levels = Enumerable.Range(1, 10).Select(n =>
        {
            var level = Make("level" + n, x: 100 * n, active: false);
            Box(Make("level" + n + "Target", level, z: 50, tag: "Destination", active: false), 8, 4, 8);
            if (n == 6 || n == 10)
                Box(Make("level" + n + "Final", level, z: 100, tag: "Destination1", active: false), 8, 4, 8);
            return level;
        }).ToArray();
        // There are twenty-nine zombies, k from 0 to 28, all inactive at first. Each aims
        // ZombiesAttack's ray from its own object and carries a hoMove whose waypoints are not set
        // here.
        game.Zombies = Enumerable.Range(0, 29).Select(k =>
        {
            var zombie = Box(Make("Zombie" + k, x: 20 * k, z: -100, active: false), 1, 2, 1);
            zombie.AddComponent<ZombiesAttack>().rayPosition = zombie;
            zombie.AddComponent<ZombiesDie>();
            zombie.AddComponent<hoMove>();
            zombie.AddComponent<Animation>().Play("walk");
            return zombie;
        }).ToArray();

        // ZombiesDie checks for the Bus tag before it counts a kill.
        var bus = Box(Make("Bus", tag: "Bus"), 3, 3, 10);
        bus.AddComponent<Rigidbody>().mass = 2000;
        var drive = bus.AddComponent<DriveScript>();
        // The wheels come in the order FL, FR, RL, RR. An even i sits on the left at x -1.5 and an
        // odd i on the right at 1.5, and the first two are in front at z 3, so RR (i = 3) is at
        // local (1.5, -1, -3).
        drive.wheels = new[] { "FL", "FR", "RL", "RR" }.Select((w, i) =>
        {
            var wheel = Make("Wheel" + w, bus, i % 2 == 0 ? -1.5f : 1.5f, -1, i < 2 ? 3 : -3);
            wheel.AddComponent<WheelCollider>();
            return wheel.transform;
        }).ToArray();
        // The slices are new arrays that share the transforms: frontWheels holds FL and FR,
        // powerWheels holds RL and RR.
        drive.frontWheels = drive.wheels[..2];
        drive.powerWheels = drive.wheels[2..];
        // Each mesh is a separate bus child at its wheel's local x and z, listed in the same order
        // as the wheels and named, for example, WheelFLMesh.
        drive.visibleWheels = drive.wheels.Select(w => Make(w.gameObject.name + "Mesh", bus, w.localPosition.x, -1, w.localPosition.z).transform).ToArray();
        drive.centerOfMass_ = new Vector3(0, -0.5f, 0);
        drive.centerOfMass_brake = new Vector3(0, -0.5f, 1);
        // The bus box spans x -1.5 to 1.5 and z -5 to 5. Each Bus1 box is 2 wide at x ±4, so it
        // covers x 3 to 5 on its side, leaving a 1.5 gap to the body, and z -4 to -2.
        Box(Make("Bus1Left", bus, -4, 0, -3, "Bus1"), 2, 3, 2);
        Box(Make("Bus1Right", bus, 4, 0, -3, "Bus1"), 2, 3, 2);
        // The destination script gets the same objective animation, steering and control-button
        // objects as GameController, so both scripts act on one set of objects.
        var destination = bus.AddComponent<DestinationColiderScript>();
        destination.ObjectiveAcheivedAnimation = game.ObjectiveAcheivedAnimation;
        destination.Steering = game.Steering;
        destination.UI_Control_Buttons = game.UI_Control_Buttons;
        destination.FuleSound = Make("FuelSound").AddComponent<AudioSource>();

        var timer = Make("TimeText");
        timer.AddComponent<TimeCounter>().TimerMinutesText = timer.AddComponent<Text>();
        var dead = Make("DeadCount");
        dead.AddComponent<DeadCount>().CountText = dead.AddComponent<Text>();
        Make("Fule_bar").transform.localScale = new Vector3(0.5f, 1, 1);
        Make("Health_bar_red");
        var fuelIcon = Make("FuelIcon", x: -60, y: 3, z: 20);
        fuelIcon.AddComponent<rotaterefule>();
        // The indicator rides 4 units above the bus and turns toward the fuel icon at (-60, 3,
        // 20).
        Make("Indicator", bus, y: 4).AddComponent<RotateLoockAt>().target = fuelIcon.transform;
        Make("Windmill", x: -60, y: 10).AddComponent<RotationHelper>();

        // The car's ray child sits 3 ahead of it, its wheels sit at x ±1 and z ±1, and its hoMove
        // runs between (-100, 0, 0) and (-100, 0, 100).
        var car = Make("TrafficCar", x: -100);
        car.AddComponent<CheckTraffic>().rayPosition = Make("TrafficCarRay", car, z: 3);
        for (int i = 1; i <= 4; i++)
            Make("TrafficWheel" + i, car, i % 2 == 0 ? 1 : -1, -1, i <= 2 ? 1 : -1).AddComponent<Animation>().Play("roll");
        var mover = car.AddComponent<hoMove>();
        mover.waypoints = new[] { Make("TrafficPoint1", x: -100).transform, Make("TrafficPoint2", x: -100, z: 100).transform };
    }

    static void BuildLevelEnd()
    {
        MainCamera(0, 0, -10);
        var end = Make("LevelController").AddComponent<LevelController>();
        end.loading = Make("Loading", active: false);
        end.rate = Make("RatePopup", active: false);
        end.removeads = Make("RemoveAdsButton");
    }
}
