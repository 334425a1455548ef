// The scenes' part: each scene's objects built in code with the real components from src/, their
// fields set as the inspector would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Materials for Commands.Convert, keyed by name; they are not GameObjects, so LoadScene never
    /// removes them, and the same two objects serve every scene.
    /// </summary>
    public static readonly Dictionary<string, Material> Assets = new[] { "Red", "Blue" }.ToDictionary(n => n, n => new Material { name = n });

    public static void Register()
    {
        // The keys are the names used by load commands and scene loads, and the case must match;
        // any other name makes LoadScene throw KeyNotFoundException.
        EngineLoop.Scenes["MainMenu"] = MainMenu;
        EngineLoop.Scenes["Selection"] = Selection;
        EngineLoop.Scenes["loading"] = Loading;
        EngineLoop.Scenes["Gameplay"] = Gameplay;
    }

    /// <summary>
    /// Builders run while LoadScene's loading flag is set, so SetActive here wakes nothing; the
    /// later wake pass reaches only objects active in hierarchy, and an inactive one waits for a
    /// SetActive(true).
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The object has the new component beside its Transform; the caller reaches the object through
    /// the component's gameObject.
    /// </summary>
    static T With<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// A private [SerializeField] field, set as the inspector does.
    /// </summary>
    static void Inspect(object target, string field, object value)
    {
        // Only instance fields declared on the target's own type are found, so a misspelt name
        // gives a null FieldInfo and a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }

    static void MainMenu()
    {
        SocailManager menu = With<SocailManager>("SocailManager");
        menu.Menu = Obj("Menu");
        menu.SocialBtn = Obj("SocialBtn", menu.Menu);
        menu.LangBtn = Obj("LangBtn", menu.Menu);
        // The blackout, settings and both panels start off, while the menu and its two buttons
        // start on.
        menu.BlackOut = Obj("BlackOut", null, false);
        menu.Settings = Obj("Settings", null, false);
        menu.SocialPanel = Obj("SocialPanel", null, false);
        menu.LangPanel = Obj("LangPanel", null, false);
        menu.Loading = Obj("Loading");
        menu.Sounds = Obj("Sounds");
        // Sounds carries the AudioSource that SoundController.ButtonClick plays through
        // GetComponent.
        menu.Sounds.AddComponent<AudioSource>();
        menu.Sounds.AddComponent<SoundController>();
        With<TranslationController>("TranslationController");
        With<Text>("PlayText", menu.Menu).gameObject.AddComponent<TextTranslator>().KEY = "PLAY";
        With<Text>("SettingsTitle", menu.Settings).gameObject.AddComponent<TextTranslator>().KEY = "SETTINGS";
        With<Testing>("Testing");
    }

    static void Selection()
    {
        // A single blackout object is shared: SelectionManager and VecicleSelectionController both
        // get this same object.
        GameObject blackOut = Obj("BlackOut", null, false);
        SelectionManager selection = With<SelectionManager>("SelectionManager");
        selection.BlackOut = blackOut;
        selection.vehicle = Obj("Vehicle");
        selection.vehicleCam = Obj("VehicleCam");
        selection.VehicleSelectionCanvas = Obj("VehicleSelectionCanvas");
        selection.LevelSelection = Obj("LevelSelection", null, false);
        GameObject canvas = selection.VehicleSelectionCanvas;

        VecicleSelectionController showroom = With<VecicleSelectionController>("VecicleSelectionController");
        // These private fields are filled by reflection, so their names here must match the field
        // names exactly.
        Inspect(showroom, "speed", With<Text>("SpeedText", canvas));
        Inspect(showroom, "brake", With<Text>("BrakeText", canvas));
        Inspect(showroom, "trainPrice", With<Text>("PriceText", canvas));
        Inspect(showroom, "nextButton", Obj("NextButton", canvas));
        Inspect(showroom, "prevButton", Obj("PrevButton", canvas));
        Inspect(showroom, "lockedMenu", Obj("LockedMenu", canvas));
        showroom.CoinsText = With<Text>("CoinsText", canvas);
        showroom.SelectedBtn = Obj("SelectBtn", canvas);
        // SelectBtn doubles as the holder of the SelectionBtn Text, with LockIcon as its child.
        showroom.SelectionBtn = showroom.SelectedBtn.AddComponent<Text>();
        Obj("LockIcon", showroom.SelectedBtn);
        showroom.CanPurchaseDialog = Obj("CanPurchaseDialog", canvas);
        showroom.CannotPurchaseDialog = Obj("CannotPurchaseDialog", canvas);
        showroom.BlackOut = blackOut;
        showroom.Trains = new GameObject[4];
        for (int i = 0; i < showroom.Trains.Length; i++)
        {
            // Only Train0 starts active; train i costs 500 * i and is locked when i > 0, so Train2
            // costs 1000 and shows "160 km/h" and "50 m".
            LockController train = With<LockController>("Train" + i, selection.vehicle, i == 0);
            train.price = 500 * i;
            train.islocked = i > 0;
            train.prefix = "Train";
            train.id = i;
            train.speed = (120 + 20 * i) + " km/h";
            train.brake = (40 + 5 * i) + " m";
            showroom.Trains[i] = train.gameObject;
        }
        // Every slot holds the same Grey material: Part0 has 2 slots and Part1 has 3, and the
        // setter copies only the array.
        Material paint = new Material { name = "Grey" };
        showroom.VehicleParts = new GameObject[2];
        for (int i = 0; i < showroom.VehicleParts.Length; i++)
        {
            Renderer part = With<Renderer>("Part" + i, selection.vehicle);
            part.materials = Enumerable.Repeat(paint, 2 + i).ToArray();
            showroom.VehicleParts[i] = part.gameObject;
        }

        LevelLockManager levels = With<LevelLockManager>("LevelLockManager");
        levels.SelectionPanel = canvas;
        levels.LevelSelection = selection.LevelSelection;
        // Ten toggles, Level1 to Level10, sit under the inactive LevelSelection, so they stay
        // inactive in hierarchy until it is turned on.
        levels.buttons = Enumerable.Range(1, 10).Select(n => With<Toggle>("Level" + n, selection.LevelSelection).gameObject).ToArray();
    }

    static void Loading()
    {
        LoadingManager loading = With<LoadingManager>("LoadingManager");
        // This name must match the registered "Gameplay" key.
        loading.LevelName = "Gameplay";
        loading.loadingSlider = With<Slider>("LoadingSlider");
        loading.Fact1 = Obj("Fact1");
        loading.Fact2 = Obj("Fact2");
        loading.Fact3 = Obj("Fact3");
        loading.Fact4 = Obj("Fact4");
        loading.Fact5 = Obj("Fact5");
    }

    static void Gameplay()
    {
        // Like Selection, this scene shares one blackout object among its scripts.
        GameObject blackOut = Obj("BlackOut", null, false);
        GameplayController controller = With<GameplayController>("GameplayController");
        controller.MainCam = Obj("MainCam");
        controller.TrainControls = Obj("TrainControls");
        controller.InnerCamDB = Obj("InnerCamDB");
        controller.BlackOut = blackOut;
        With<PassengerPickHandler>("PassengerPickHandler").MyCamera = Obj("IntroCam");
        With<GameplayScreensHandler>("GameplayScreensHandler").LevelFailedScreen = Obj("LevelFailed", null, false);

        PlayerPositionManager player = With<PlayerPositionManager>("PlayerPositionManager");
        player.hands = Obj("Hands", null, false);
        player.Driver = With<Animator>("Driver").gameObject;
        player.OilFillingCamera = With<Animator>("OilCam").gameObject;
        player.taptoContinueBtn = Obj("TapButton");
        player.taptoContinueBtn2 = Obj("TapButton2");
        player.playerHolder = Obj("Player");
        player.playerPositions = Enumerable.Range(0, 3).Select(i => Obj("Position" + i)).ToArray();
        for (int i = 0; i < player.playerPositions.Length; i++)
        {
            // Position i lies at z = 100 * i with yaw 90 * i, so Position2 sits at (0, 0, 200)
            // turned (0, 180, 0), while Position0 at the origin shows no transform line.
            player.playerPositions[i].transform.position = new Vector3(0, 0, 100 * i);
            player.playerPositions[i].transform.rotation = Quaternion.Euler(0, 90 * i, 0);
        }
        player.levelItems = Enumerable.Range(0, 3).Select(i => Obj("LevelItems" + i)).ToArray();
        // For each level, its Start object begins off and its Next object begins on.
        player.items = Enumerable.Range(0, 3).Select(i => new LevelObjects
        {
            activeObjects = new[] { Obj("Level" + i + "Start", null, false) },
            inactiveObjects = new[] { Obj("Level" + i + "Next") },
        }).ToArray();
        player.Objective = Obj("Objective", null, false);
        // These children of the inactive Objective count as inactive in hierarchy until Objective
        // is turned on.
        player.BgObjective = Obj("BgObjective", player.Objective);
        player.ObjectiveText = With<Text>("ObjectiveText", player.Objective);
        player.blackOut = blackOut;

        RouteController routes = With<RouteController>("RouteController");
        routes.Routes = Enumerable.Range(0, 3).Select(i => Obj("Route" + i)).ToArray();
        routes.CrossingJunctions = new[] { Obj("Junction0"), Obj("Junction1") };
        routes.routeNo = 1;
        // Crossing0 has its signal flag set and Crossing1 does not.
        With<RouteHandler>("RouteHandler").ActiveCrossingInfo = new[] { Crossing("Crossing0", true), Crossing("Crossing1", false) };

        SliderControler junction = With<SliderControler>("SliderControler");
        junction.slider = With<Slider>("JunctionSlider");
        // With the stub's default maxValue of 1, the slider value clamps to the range -1 to 1.
        junction.slider.minValue = -1;
        junction.LeftLight = With<Image>("LeftLight").gameObject;
        junction.CenterLight = With<Image>("CenterLight").gameObject;
        junction.RightLight = With<Image>("RightLight").gameObject;

        GameObject train = Obj("Train");
        // The train is the tagged object with a Collider and the Rigidbody; Rock has a Collider
        // but keeps the default "Untagged" tag.
        train.tag = "train";
        train.AddComponent<Collider>();
        Obj("Rock").AddComponent<Collider>();
        TrainCrash crash = With<TrainCrash>("CrashZone");
        crash.CrashImage = Obj("CrashImage", null, false);
        crash.TrainEngine = train.AddComponent<Rigidbody>();
        TyreSpin wheel = With<TyreSpin>("Wheel");
        // The wheel and the crash zone refer to the same Rigidbody.
        wheel.Train = crash.TrainEngine;
        wheel.x = 1;
    }

    /// <summary>
    /// Each crossing makes two objects named after it, such as "Crossing0Left" and
    /// "Crossing0Right".
    /// </summary>
    static CrossingInfo Crossing(string name, bool left)
    {
        return new CrossingInfo { isSignalLeft = left, LeftGreenSignal = Obj(name + "Left"), RightGreenSignal = Obj(name + "Right") };
    }
}
