// The host's part: builds each scene in code, as Unity would load it from its scene file, with the
// inspector's values. Art is left out: objects are plain placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public static class Scenes
{
    /// <summary>
    /// Each set shows buttons 1 to 10, and each level scene builds Level1 to Level10.
    /// </summary>
    public const int LevelsPerSet = 10;

    /// <summary>
    /// Accepts Splash, MainMenu and Level_0 to Level_6; all seven level sets build the same
    /// content, and any other name, such as Level_7, throws.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "Splash") Splash();
        else if (name == "MainMenu") MainMenu();
        else if (name.StartsWith("Level_") && int.TryParse(name.Substring(6), out int set) && set >= 0 && set < 7) Level();
        else throw new ArgumentException("no scene named " + name);
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name) { tag = tag };
        // The parent is set before the position, so x, y and z are local to the parent; a null
        // parent leaves a root object.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Returns the object it deactivated so the call can wrap an Obj call.
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// A child object holding only a Text.
    /// </summary>
    static Text Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }

    static void Splash()
    {
        GameObject splash = Obj("Splash");
        splash.AddComponent<bl_SceneLoader>();
        splash.AddComponent<Splash>();
        splash.AddComponent<LoadingScreen>();
    }

    static void MainMenu()
    {
        Obj("SceneLoader").AddComponent<bl_SceneLoader>();
        GameObject cameraTarget = Obj("CameraTarget");
        GameObject camera = Obj("Main Camera", null, "MainCamera");
        camera.AddComponent<Camera>();
        // The camera follows cameraTarget, the same object vehicleSelection later gets as its
        // CameraTarget.
        camera.AddComponent<ARPGFollowCameraController>().target = cameraTarget.transform;

        GameObject menuObject = Obj("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menuObject.AddComponent<CamHandler>()._cam02 = new currentCameraMode { minDistance = 4, maxDistance = 8, targetHeight = 1, camXAngel = 20, camYOffsetAngel = 30 };
        menuObject.AddComponent<TestClas>();

        GameObject canvas = Obj("Canvas");
        string[] panelNames = { "HomePanel", "LevelPanel", "ExitPanel", "Panel3", "VehiclePanel" };
        // Five panels with only HomePanel visible (alpha 1); index 1 is LevelPanel and index 4
        // VehiclePanel, which are used below.
        menu.panels = panelNames.Select((n, i) =>
        {
            GameObject panel = Obj(n, canvas);
            panel.AddComponent<CanvasGroup>().alpha = i == 0 ? 1 : 0;
            panel.AddComponent<Animator>();
            return panel;
        }).ToArray();
        GameObject home = menu.panels[0];

        menu.menuSelect.menu = Obj("Menus", home);
        // One child per GameSelect.gameList name, with "Menu" added to it.
        foreach (string game in Enum.GetNames(typeof(GameSelect.gameList))) Obj(game + "Menu", menu.menuSelect.menu);

        // The objects MainMenu's fields already hold are filled in place, not replaced.
        DifficultMode difficulty = menu._difficultMode;
        difficulty._difficultySlider = Obj("DifficultySlider", home).AddComponent<Slider>();
        // Two texts: ModeName under the slider, ModeTitle directly under the home panel.
        difficulty._difficltyText = new[] { Label("ModeName", difficulty._difficultySlider.gameObject), Label("ModeTitle", home) };
        // Four colours, from green through yellow and orange to red.
        difficulty._difficultyColor = new[] { new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0.5f, 0), Color.red };

        vehicleSelection vehicles = menu.vehicleSelect;
        vehicles.TotalPlayer = 14;
        vehicles.vehicleList = Obj("Vehicles");
        vehicles.TargetPosition = Obj("CameraTargets");
        vehicles.CameraTarget = cameraTarget;
        // Vehicle i and its camera target both sit at x = -vehicleDistance * i, so with a distance
        // d, Vehicle2 and Target2 are at -2d.
        for (int i = 0; i < vehicles.TotalPlayer; i++)
        {
            Obj("Vehicle" + i, vehicles.vehicleList, x: -vehicles.vehicleDistance * i);
            Obj("Target" + i, vehicles.TargetPosition, x: -vehicles.vehicleDistance * i);
        }
        vehicles.VehiclePanels = Obj("VehiclePanels", menu.panels[4]);
        // Seven vehicle panels are built, each with the same children.
        for (int i = 0; i < 7; i++)
        {
            GameObject panel = Obj("VehiclePanel" + i, vehicles.VehiclePanels);
            VehicleSelectionPanelData data = panel.AddComponent<VehicleSelectionPanelData>();
            data.buy = Obj("Buy", panel).AddComponent<Button>();
            data.TotalCoin = Label("Coins", panel);
            data.Cost = Label("Cost", Obj("CostHolder", panel));
            data.insufficient = Obj("Insufficient", panel);
            data.performanceSlider = Obj("Performance", panel);
            Obj("Title", data.performanceSlider);
            // The four sliders follow Title, so Title is child 0 of Performance.
            foreach (string slider in new[] { "Speed", "Acceleration", "Handling", "Braking" })
                Obj(slider, data.performanceSlider).AddComponent<Slider>();
            data.lockIcon = new[] { Obj("Lock", panel).AddComponent<Image>() };
        }

        levelSelection levels = menu.levelSelect;
        levels.smooth = 0.1f;
        levels.totalButton = LevelsPerSet - 1;
        GameObject titles = Obj("SetTitles", menu.panels[1]);
        levels.LevelSelectionPanelContainer = Obj("LevelSets", menu.panels[1]);
        // Seven sets, one for each Level_ scene Build accepts.
        for (int set = 0; set < 7; set++)
        {
            // Titles and button sets start hidden, so Host.LevelButton finds no button until a set
            // is shown.
            Hidden(Obj("Set" + set + "Title", titles));
            GameObject buttons = Hidden(Obj("Set" + set, levels.LevelSelectionPanelContainer));
            buttons.AddComponent<RectTransform>();
            LevelSelectionPanelData data = buttons.AddComponent<LevelSelectionPanelData>();
            data.onScreenButton = 5;
            data.rectDistance = 400;
            // Only set 1 uses the slider layout sliding in from the left; the other sets keep the
            // component's defaults.
            if (set == 1)
            {
                data.currenButtonLayout = LevelSelectionPanelData.buttonLayout.SliderButton;
                data.slideType = LevelSelectionPanelData.SlideType.FromLeft;
            }
            for (int i = 1; i <= LevelsPerSet; i++)
            {
                // Children are added in the order Number, Icon, BestTime, Button, which is why
                // Host.LevelButton reads child 3.
                GameObject holder = Obj(i + "_Bttn", buttons);
                Label("Number", holder);
                Obj("Icon", holder);
                Label("BestTime", holder);
                Obj("Button", holder).AddComponent<Button>();
            }
        }
    }

    static void Level()
    {
        Obj("SceneLoader").AddComponent<bl_SceneLoader>();
        // StarFX sits under the hidden Prefabs object, so it is inactive in the hierarchy from the
        // start.
        GameObject starFX = Obj("StarFX", Hidden(Obj("Prefabs")));
        starFX.AddComponent<ParticleSystem>();

        GameObject manager = Obj("GameManager");
        manager.AddComponent<GamePlay>();
        manager.AddComponent<PlayerFlow>().checkTargetAchived.TriggerFX = starFX;
        // The cheer sound is a child of GameManager.
        manager.AddComponent<SoundManager>().CrowdCheer = Obj("CrowdCheer", manager).AddComponent<AudioSource>();
        CamHandler cams = manager.AddComponent<CamHandler>();
        cams._cam02 = new currentCameraMode { minDistance = 4, maxDistance = 8, targetHeight = 1, camXAngel = 20, camYOffsetAngel = 30 };

        // All five cameras start hidden; only the ARPG camera carries the MainCamera tag.
        GameObject arpg = Hidden(Obj("ARPGCamera", null, "MainCamera"));
        arpg.AddComponent<Camera>();
        arpg.AddComponent<ARPGFollowCameraController>();
        GameObject autoCam = Hidden(Obj("AutoCam"));
        autoCam.AddComponent<Camera>();
        autoCam.AddComponent<AutoCam>();
        autoCam.AddComponent<ProtectCameraFromWallClip>();
        GameObject cinematic = Hidden(Obj("CinematicCamera", y: 20));
        cinematic.AddComponent<Camera>();
        GameObject lookAt = Hidden(Obj("LookAtCamera", y: 5, z: -10));
        lookAt.AddComponent<Camera>();
        lookAt.AddComponent<LookAt>().MainCam = lookAt.transform;
        lookAt.AddComponent<CameraShake>();
        GameObject bike = Hidden(Obj("BikeCamera"));
        bike.AddComponent<Camera>();
        bike.AddComponent<BikeCamera>();
        // Cams order: 0 ARPG, 1 AutoCam, 2 cinematic, 3 LookAt, 4 bike.
        cams.Cams = new[] { arpg, autoCam, cinematic, lookAt, bike };
        cams._CINEMATICCAMERA = cinematic;

        GameAssets assets = manager.AddComponent<GameAssets>();
        // Two cars tagged Player; GameAssets.Awake leaves only the saved one active, so Host.Car
        // finds that one.
        assets.cars = Enumerable.Range(0, 2).Select(i =>
        {
            GameObject car = Obj("Car" + i, null, "Player");
            car.AddComponent<Rigidbody>();
            car.AddComponent<Collider>();
            car.AddComponent<CarGameplay>();
            return car;
        }).ToArray();
        // Level1 to Level10 land at indices 0 to 9, and GameAssets activates the index equal to
        // the saved CurrentLevel, so a saved 0 shows Level1.
        assets.levels = Enumerable.Range(1, LevelsPerSet).Select(LevelContent).ToArray();

        GameObject ui = Obj("LevelUI");
        LevelUI levelUI = ui.AddComponent<LevelUI>();
        levelUI.healthText = Label("Health", ui);
        // The three result panels start hidden.
        levelUI.completePanel = Hidden(Obj("CompletePanel", ui));
        levelUI.failedPanel = Hidden(Obj("FailedPanel", ui));
        levelUI.endPanel = Hidden(Obj("EndPanel", ui));

        ParkingAcurate accuracy = Obj("ParkingAccuracy").AddComponent<ParkingAcurate>();
        accuracy.accuracyPanel = Hidden(Obj("AccuracyPanel", accuracy.gameObject));
        // The text is a child of the hidden accuracy panel.
        accuracy.accuracyText = Label("Accuracy", accuracy.accuracyPanel);
    }

    /// <summary>
    /// A tagged object with a Collider, placed relative to its parent.
    /// </summary>
    static GameObject Trigger(string name, GameObject level, string tag, float x, float y, float z)
    {
        GameObject g = Obj(name, level, tag, x, y, z);
        g.AddComponent<Collider>();
        return g;
    }

    static GameObject LevelContent(int number)
    {
        GameObject level = Obj("Level" + number);
        // Three stars at z 10, 20 and 30; only the active level's stars are found by tag, so
        // GamePlay.Start sets a target of 3.
        for (int i = 1; i <= 3; i++) Trigger("Star" + i, level, "Star", 0, 0, 10 * i);
        Trigger("Parking", level, "Parking", 0, 0, 50).AddComponent<ParkingTrigger>();
        Trigger("Drum", level, "Drum", 3, 0, 15);

        // The container holds two swings, the first local, both disabled here.
        GameObject container = Trigger("Container", level, "Container", -3, 0, 25);
        container.AddComponent<ContainerManager>().components = Enumerable.Range(1, 2).Select(i =>
        {
            Pendulam swing = Obj("Swing" + i, container, y: 3).AddComponent<Pendulam>();
            Inspector.Set(swing, "avatarRotate", swing.gameObject);
            swing.local = i == 1;
            swing.setLoopType = Pendulam.LoopType.PingPong;
            swing.enabled = false;
            // Cast so the list built is a list of Component.
            return (Component)swing;
        }).ToList();

        // A free pendulum at (0, 4, 35), left enabled, unlike the swings.
        Pendulam pendulam = Obj("Pendulam", level, x: 0, y: 4, z: 35).AddComponent<Pendulam>();
        Inspector.Set(pendulam, "avatarRotate", pendulam.gameObject);
        pendulam.setLoopType = Pendulam.LoopType.PingPong;

        GameObject obstacle = Obj("Obstacle", level, x: 5, z: 30);
        // The obstacle starts at (5, 0, 30) and gets (-5, 0, 30) as its ObjectMove direction.
        Mover(obstacle, new Vector3(-5, 0, 30));
        Mover(Trigger("MovingRoad", level, "MovingRoad", 0, 0, 60), new Vector3(20, 0, 60));
        Trigger("CheckPoints", level, "CheckPoints", 0, 0, 40);
        // Placed 10 below the level's root.
        Trigger("THE END", level, "THE END", 0, -10, 0);
        Trigger("CrowdSound", level, "CrowdSound", 0, 0, 45);
        Trigger("Collision", level, "Collision", 2, 0, 20);
        GameObject stopper = Trigger("Stopper", level, "Stopper", 0, 0, 55);
        stopper.AddComponent<Animator>();
        stopper.AddComponent<AnimationComplete>();
        GameObject barrier = Obj("Barrier", level, x: -2, z: 55);
        barrier.AddComponent<Animator>();
        // Local (0, 1, 0) under the barrier, so at (-2, 1, 55) in the level.
        Trigger("Box003", barrier, "Untagged", 0, 1, 0);

        GameObject trolley = Obj("Trolley", level, x: 4, z: 45);
        TrolleyContainer load = trolley.AddComponent<TrolleyContainer>();
        load._trolleyLoadingLimit = 3;
        // The smoke's field is set by name through Inspector.
        Inspector.Set(load, "smoke", Obj("Smoke", trolley).AddComponent<ParticleSystem>());
        return level;
    }

    /// <summary>An ObjectMove that carries the object to a point and back.</summary>
    static void Mover(GameObject g, Vector3 to)
    {
        // The three fields are set by name through Inspector, not through the component's own
        // members.
        ObjectMove move = g.AddComponent<ObjectMove>();
        Inspector.Set(move, "avatarRotate", g);
        Inspector.Set(move, "Direction", to);
        Inspector.Set(move, "RotationLoopType", LeanTweenType.pingPong);
    }
}
