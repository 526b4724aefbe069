/*
 * Builds each scene of the game in code. Register adds five scenes by name, with Splash given no
 * builder. Engine.Load clears the old objects, calls the scene's builder and then awakes the
 * active root objects, so every field set here is in place before any Awake or Start. The helpers
 * create objects and UI elements, add onClick and pointer listeners in the order given, add box
 * colliders and fill script fields by reflection. Each builder makes a Canvas with one AudioSource
 * child per CanvasScript sound field, then its buttons, whose calls go to CanvasScript and the
 * scene's scripts. Gameplay also lays out cars, route triggers, the parking zone, traffic and the
 * objectives panel.
 */
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Pointer enter and leave calls of a UI object, as an EventTrigger in a scene holds them.
/// </summary>
public class PointerEvents : MonoBehaviour
{
    /// <summary>
    /// Both events start empty; Pointer adds the calls, and Game.Point invokes one of them for
    /// hover or leave.
    /// </summary>
    public UnityEvent enter = new UnityEvent(), leave = new UnityEvent();
}

/// <summary>
/// The game's scenes, built in code as the Unity scenes hold them: each object is named after the
/// field that holds it, and each button's onClick holds the calls the scene gives it.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Returns when any scene exists, so a repeated call adds nothing; the order of the calls
        // below sets the order of the scenes.
        if (SceneManager.sceneCountInBuildSettings > 0) return;
        // A null builder is skipped by Engine.Load's null-conditional call, so Splash loads empty.
        SceneManager.AddScene("Splash", null);
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("CarSelection", CarSelection);
        SceneManager.AddScene("MissionSelection", MissionSelection);
        SceneManager.AddScene("Gameplay", Gameplay);
    }

    /// <summary>
    /// The parent is set before localPosition, so the position is relative to the parent; with no
    /// parent it is the world position. Activation comes last.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 position, string tag = "Untagged", bool active = true)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        if (parent) o.transform.parent = parent.transform;
        o.transform.localPosition = position;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// UI objects get a RectTransform and keep the default position.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        GameObject o = new GameObject(name, typeof(RectTransform));
        if (parent) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The Image is added before the Button, and Game.Click reads both. Calls become onClick
    /// listeners in the order given; a Button made with none gets listeners later, as in
    /// CarSelection.
    /// </summary>
    static GameObject Button(string name, GameObject parent, params UnityAction[] calls)
    {
        GameObject o = Ui(name, parent);
        o.AddComponent<Image>();
        Button button = o.AddComponent<Button>();
        foreach (UnityAction call in calls) button.onClick.AddListener(call);
        return o;
    }

    static GameObject Pointer(GameObject o, UnityAction enter, UnityAction leave)
    {
        PointerEvents events = o.AddComponent<PointerEvents>();
        events.enter.AddListener(enter);
        // A null leave keeps the leave event empty, as on the level buttons.
        if (leave != null) events.leave.AddListener(leave);
        return o;
    }

    /// <summary>A menu button that grows while the pointer is on it.</summary>
    static GameObject Grows(CanvasScript canvas, GameObject button)
    {
        return Pointer(button, () => canvas.objectScaleUp(button), () => canvas.objectScaleNormal(button));
    }

    /// <summary>
    /// The center is an offset from the object, so (0, 1, 0) on an object at ground level puts the
    /// box's middle one unit up.
    /// </summary>
    static Collider Box(GameObject o, Vector3 center, Vector3 size, bool trigger)
    {
        Collider c = o.AddComponent<Collider>();
        c.center = center;
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Each public CanvasScript field of type AudioSource gets its own child named after the field,
    /// so ClickSound and GameplaySound are set in every scene. ObjectsToBeHideAndShow starts empty
    /// and only Gameplay fills it.
    /// </summary>
    static CanvasScript Canvas()
    {
        GameObject canvas = Ui("Canvas", null);
        CanvasScript script = canvas.AddComponent<CanvasScript>();
        foreach (FieldInfo field in typeof(CanvasScript).GetFields())
        {
            if (field.FieldType == typeof(AudioSource))
                field.SetValue(script, Make(field.Name, canvas, Vector3.zero).AddComponent<AudioSource>());
        }
        script.ObjectsToBeHideAndShow = new GameObject[0];
        return script;
    }

    /// <summary>Sets each field of the given type to a blank placeholder named after the field.</summary>
    static void Placeholders<T>(object script) where T : Object, new()
    {
        // Only public fields of exactly type T are filled, each with a new object named after the
        // field; a Sprite field DayS gets a Sprite named DayS.
        foreach (FieldInfo field in script.GetType().GetFields())
            if (field.FieldType == typeof(T)) field.SetValue(script, new T { name = field.Name });
    }

    static void MainMenu()
    {
        CanvasScript canvas = Canvas();
        GameObject root = canvas.gameObject;
        canvas.ExitPopUp = Ui("ExitPopUp", root, false);
        // Yes calls appliactionQuit; No only hides the pop-up again.
        Button("Yes", canvas.ExitPopUp, canvas.appliactionQuit);
        Button("No", canvas.ExitPopUp, () => canvas.setObjectDeActive(canvas.ExitPopUp));
        canvas.Loading = Ui("Loading", root, false);
        // Play sets game mode 0 before getChioce with CarSelection; Go calls showLoading before
        // selectedChoice.
        Grows(canvas, Button("Play", root, () => canvas.gameMode(0), () => canvas.getChioce("CarSelection")));
        Grows(canvas, Button("Go", root, canvas.showLoading, canvas.selectedChoice));
        Grows(canvas, Button("MoreGames", root, () => canvas.openUrl("https://example.com/more-games")));
        Grows(canvas, Button("RemoveAds", root, () => canvas.BuyProduct("remove_ads")));
        Grows(canvas, Button("Restore", root, canvas.RestorePurchases));
        GameObject panel = Ui("InfoPanel", root, false);
        // The info panel starts hidden; Info shows it, and Close, inside it, hides it.
        Grows(canvas, Button("Info", root, () => canvas.setObjectActive(panel)));
        Button("Close", panel, () => canvas.setObjectDeActive(panel));
        GameObject info = Ui("InfoText", panel);
        // The text links privacy, terms and faq. The list below has no faq entry and two privacy
        // entries with different targets, so which one a click uses is up to HrefManager.
        info.AddComponent<TextPic>().text = "Read our <a href=privacy>privacy policy</a>, the <a href=terms>terms</a> and the <a href=faq>FAQ</a>.";
        info.AddComponent<HrefManager>().hyperLinkDetails.AddRange(new[]
        {
            new HyperLinkDetails { hyperlinkName = "privacy", hyperlinkURL = "https://example.com/privacy" },
            new HyperLinkDetails { hyperlinkName = "terms", hyperlinkURL = "https://example.com/terms" },
            new HyperLinkDetails { hyperlinkName = "privacy", hyperlinkURL = "https://example.com/old-privacy" }
        });
    }

    static void CarSelection()
    {
        CanvasScript canvas = Canvas();
        GameObject root = canvas.gameObject;
        // The selection script lives on its own root object outside the Canvas and shares the
        // canvas's click sound.
        CarSelectionScript script = new GameObject("CarSelectionScript").AddComponent<CarSelectionScript>();
        script.ClickSound = canvas.ClickSound;
        script.numberOfcar = 6;
        script.carArray = new GameObject[6];
        // Six cars at the origin, with only Car0 active at first.
        for (int i = 0; i < 6; i++) script.carArray[i] = Make("Car" + i, null, Vector3.zero, "Untagged", i == 0);
        script.PriceTxt = Label("PriceTxt", root);
        script.up = Button("up", root);
        // Each tag is set after Button makes the object; the handler below gets the Button itself,
        // whose object carries Left, Right or Buy.
        script.up.tag = "Left";
        script.down = Button("down", root);
        script.down.tag = "Right";
        script.BuyBtn = Button("BuyBtn", root);
        script.BuyBtn.tag = "Buy";
        foreach (GameObject o in new[] { script.up, script.down, script.BuyBtn })
        {
            // button is declared inside the loop, so each listener captures its own Button.
            Button button = o.GetComponent<Button>();
            button.onClick.AddListener(() => script.CarsSelectionButtonHandler(button));
        }
        script.NextButton = Button("NextButton", root, () => canvas.loadLevelName("MissionSelection"));
        script.Store = Ui("Store", root, false);
        Button("PointsPack", script.Store, () => canvas.BuyProduct("points_pack"));
        Button("CloseStore", script.Store, () => canvas.setObjectDeActive(script.Store));
        script.SpecsImages = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            script.SpecsImages[i] = Ui("SpecsImages" + i, root);
            script.SpecsImages[i].AddComponent<Image>();
        }
        // Car k's bars: 0.2, 0.3 and 0.1, each plus k tenths.
        for (int k = 0; k < 7; k++)
            typeof(CarSelectionScript).GetField("SpecsImagesFillAmount" + (k + 1)).SetValue(script, new[] { 0.2f + k / 10f, 0.3f + k / 10f, 0.1f + k / 10f });
    }

    static void MissionSelection()
    {
        CanvasScript canvas = Canvas();
        GameObject root = canvas.gameObject;
        MissionSelection script = new GameObject("MissionSelection").AddComponent<MissionSelection>();
        // Only the first level starts unlocked.
        script.UnlockedLevel = 1;
        script.Level = Ui("Level", root);
        script.Images = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // A for loop's i is one variable shared by all the lambdas, so fresh copies are taken
            // on each pass; capturing i would make every button see 5. The button names count from
            // 1, the image index from 0.
            int level = i + 1, image = i;
            // Only Image1 starts visible.
            script.Images[i] = Ui("Image" + level, root, i == 0);
            script.Images[i].AddComponent<Image>();
            // A level click sets the chosen level, then game mode 0, then loads Gameplay.
            GameObject button = Button("Level" + level, script.Level, () => canvas.SetValueLevel(level), () => canvas.gameMode(0), () => canvas.loadLevelName("Gameplay"));
            Pointer(button, () => script.LevelImagsOn(image), null);
            // Game.Click treats this Lock child as covering the button whenever it is active and
            // its Image is a raycast target.
            Ui("Lock", button).AddComponent<Image>();
        }
    }

    static void Gameplay()
    {
        new GameObject("ConstantClass").AddComponent<ConstantClass>();
        CanvasScript canvas = Canvas();
        GameObject root = canvas.gameObject;
        // The gameplay sound starts while the scene is still being built, before any of its
        // scripts has awoken.
        canvas.GameplaySound.Play();
        // The HUD shows when the objectives panel closes.
        GameObject hud = Ui("HUD", root, false);
        // The HUD is the only object CanvasScript hides and shows here.
        canvas.ObjectsToBeHideAndShow = new[] { hud };
        Button("Pause", hud, canvas.levelPause);
        canvas.levelPausedPopUp = Ui("levelPausedPopUp", root, false);
        // Resume calls resumeLevel, then showObjects, then hides the pause pop-up.
        Button("Resume", canvas.levelPausedPopUp, canvas.resumeLevel, canvas.showObjects, () => canvas.setObjectDeActive(canvas.levelPausedPopUp));
        Button("PauseRestart", canvas.levelPausedPopUp, canvas.reloadLevel);
        Button("PauseMenu", canvas.levelPausedPopUp, () => canvas.loadLevelName("MainMenu"));
        canvas.levelCompetedPopUp = Ui("levelCompetedPopUp", root, false);
        Button("CompleteNext", canvas.levelCompetedPopUp, () => canvas.loadLevelName("MissionSelection"));
        canvas.levelFailedPopUp = Ui("levelFailedPopUp", root, false);
        Button("FailRestart", canvas.levelFailedPopUp, canvas.reloadLevel);
        Button("FailMenu", canvas.levelFailedPopUp, () => canvas.loadLevelName("MissionSelection"));

        CarButtonFunctions dash = new GameObject("CarButtonFunctions").AddComponent<CarButtonFunctions>();
        // Every public Sprite and Material field of CarButtonFunctions gets a named placeholder,
        // so the sprites and skybox material used below are not null.
        Placeholders<Sprite>(dash);
        Placeholders<Material>(dash);
        // Both spellings of the seat-belt field point to one object, as do the two left and the
        // two right indicator fields.
        dash.SeatBeltBtn = dash.seatBeltBtn = Button("SeatBeltBtn", hud, dash.SeatBelt);
        // Game.Show reports this Animation as playing while it runs.
        dash.seatBeltBtn.AddComponent<Animation>();
        dash.LightBtn = Button("LightBtn", hud, dash.CarLightsPrompt);
        dash.WarningButton = Button("WarningButton", hud, dash.CautionButtonPrompt);
        dash.LeftIndicatorBtn = dash.LeftIndicatorButton = Button("LeftIndicatorBtn", hud, dash.LeftIndicatorPrompt);
        dash.RightIndicatorBtn = dash.RightIndicatorButton = Button("RightIndicatorBtn", hud, dash.RightIndicatorPrompt);
        dash.RainSnowButton = Button("RainSnowButton", hud, dash.RainSnowPrompt);
        dash.SkyboxButton = Button("SkyboxButton", hud, dash.SkyBoxChange);
        // Each HUD button starts on a placeholder sprite; SkyboxButton shows DayS, matching the
        // active Day object and the day skybox.
        dash.SeatBeltBtn.GetComponent<Image>().sprite = dash.SeatBeltSimple;
        dash.LightBtn.GetComponent<Image>().sprite = dash.NoLightS;
        dash.WarningButton.GetComponent<Image>().sprite = dash.WarningSimple;
        dash.LeftIndicatorBtn.GetComponent<Image>().sprite = dash.LeftIndicatorSimple;
        dash.RightIndicatorBtn.GetComponent<Image>().sprite = dash.RightIndicatorSimple;
        dash.RainSnowButton.GetComponent<Image>().sprite = dash.NothingS;
        dash.SkyboxButton.GetComponent<Image>().sprite = dash.DayS;
        // Day starts active; Evening, Night, Rain and Snow start inactive.
        dash.SkyBoxCamera = Make("SkyBoxCamera", null, new Vector3(0, 10, -10));
        dash.SkyBoxCamera.AddComponent<Skybox>().material = dash.DaySkyBoxMaterial;
        dash.Day = Make("Day", null, Vector3.zero);
        dash.Evening = Make("Evening", null, Vector3.zero, "Untagged", false);
        dash.Night = Make("Night", null, Vector3.zero, "Untagged", false);
        dash.Rain = Make("Rain", null, Vector3.zero, "Untagged", false);
        dash.Snow = Make("Snow", null, Vector3.zero, "Untagged", false);

        // Both pop-ups start hidden, and Engine.Frame skips inactive objects, so their coroutine
        // scripts start only when PointsPopUp turns a pop-up on.
        PointsPopUp points = new GameObject("PointsPopUp").AddComponent<PointsPopUp>();
        points.PointsGainedPopUp = Ui("PointsGainedPopUp", root, false);
        points.PointsGainedPopUp.AddComponent<GenericCoroutine>();
        points.PointsGainedText = Label("PointsGainedText", points.PointsGainedPopUp);
        points.PointsLostPopUp = Ui("PointsLostPopUp", root, false);
        points.PointsLostPopUp.AddComponent<GenericCoroutine2>();
        points.PointsLostText = Label("PointsLostText", points.PointsLostPopUp);

        Text health = Label("Health", hud);
        health.gameObject.AddComponent<Health>().HealthText = health;
        // mytime is set before Load activates the scene, so TimerCounter's Awake and Start already
        // see 120.
        Label("Timer", hud).gameObject.AddComponent<TimerCounter>().mytime = 120;
        VehicleGUI gui = Ui("VehicleGUI", hud).AddComponent<VehicleGUI>();
        gui.speedText = Label("speedText", gui.gameObject);
        gui.needle = (RectTransform)Ui("needle", gui.gameObject).transform;
        GameObject timeBarParent = Ui("timeBarParent", hud);
        // The parking bar starts hidden inside a visible parent; all six WheelHitChecks share
        // these two objects.
        GameObject timeBar = Ui("timeBar", timeBarParent, false);

        CarsActivation cars = new GameObject("CarsActivation").AddComponent<CarsActivation>();
        for (int i = 0; i < 6; i++)
        {
            // All six cars are tagged Player; Game.Drive moves whichever one FindGameObjectWithTag
            // returns.
            GameObject car = Make("Car" + i, null, Vector3.zero, "Player");
            car.AddComponent<CarController>();
            WheelHitCheck parking = car.AddComponent<WheelHitCheck>();
            parking.tagForHit = "Parking";
            parking.parkingTime = 2;
            parking.timeBar = timeBar;
            parking.timeBarParent = timeBarParent;
            // The body child carries the MyCar tag the turn triggers check. Its solid box is 1.8
            // wide, 1.5 high and 4 long, centred 1 up, so it spans y 0.25 to 1.75.
            Box(Make("Body", car, Vector3.zero, "MyCar"), new Vector3(0, 1, 0), new Vector3(1.8f, 1.5f, 4), false);
            // Even w sits left and odd w right; 0 and 1 sit in front and 2 and 3 behind, so Wheel3
            // is at (1, 0.3, -1.5). Engine's trigger check ignores WheelColliders.
            for (int w = 0; w < 4; w++) Make("Wheel" + w, car, new Vector3(w % 2 == 0 ? -1 : 1, 0.3f, w < 2 ? 1.5f : -1.5f)).AddComponent<WheelCollider>();
            // CarsActivation's fields Car0 to Car5 are filled by name.
            typeof(CarsActivation).GetField("Car" + i).SetValue(cars, car);
        }

        // The route: north from (0, 0, 0), left at (0, 60), right at (-60, 60), park at (-60, 130).
        Vector3 triggerSize = new Vector3(10, 4, 10);
        // Each route trigger is 10 by 4 by 10 around a centre one unit up. LeftIndicatorScript
        // covers x -5 to 5, y -1 to 3 and z 25 to 35, so a car driving north passes through it,
        // and OnTriggerExit comes when the body leaves.
        Box(Make("LeftIndicatorScript", null, new Vector3(0, 0, 30)), new Vector3(0, 1, 0), triggerSize, true).gameObject.AddComponent<LeftIndicatorScript>();
        Box(Make("LeftTurn", null, new Vector3(-15, 0, 60)), new Vector3(0, 1, 0), triggerSize, true).gameObject.AddComponent<LeftTurn>();
        // A car reaches each paired trigger in turn: LeftTurn at x -15 before NoLeftTurn at -35,
        // and RightTurn at z 75 before NoRightTurn at 95.
        Box(Make("NoLeftTurn", null, new Vector3(-35, 0, 60)), new Vector3(0, 1, 0), triggerSize, true).gameObject.AddComponent<NoLeftTurn>();
        Box(Make("RightTurn", null, new Vector3(-60, 0, 75)), new Vector3(0, 1, 0), triggerSize, true).gameObject.AddComponent<RightTurn>();
        Box(Make("NoRightTurn", null, new Vector3(-60, 0, 95)), new Vector3(0, 1, 0), triggerSize, true).gameObject.AddComponent<NoRightTurn>();
        // The zone is solid and tagged Parking, matching tagForHit. Centre -0.25 and height 0.5
        // put it from y -0.5 to 0, over x -64 to -56 and z 125 to 135.
        Box(Make("ParkingZone", null, new Vector3(-60, 0, 130), "Parking"), new Vector3(0, -0.25f, 0), new Vector3(8, 0.5f, 10), false);

        // Traffic: a path car heading north toward a red signal, and a car wandering between
        // three targets, the second of them beside the truck.
        GameObject pathCar = Make("PathCar", null, new Vector3(30, 0, 0));
        pathCar.AddComponent<splineMove>().speed = 2;
        StopOnRedSignalTraffic traffic = pathCar.AddComponent<StopOnRedSignalTraffic>();
        traffic.Wheels = new GameObject[4];
        for (int w = 0; w < 4; w++)
        {
            traffic.Wheels[w] = Make("PathCarWheel" + w, pathCar, new Vector3(w % 2 == 0 ? -1 : 1, 0.3f, w < 2 ? 1.5f : -1.5f));
            traffic.Wheels[w].AddComponent<AutoMoveAndRotate>();
        }
        // A solid 4 by 4 by 1 box, 40 units north of the path car.
        Box(Make("RedSignal", null, new Vector3(30, 0, 40), "RedSignal"), new Vector3(0, 1, 0), new Vector3(4, 4, 1), false);
        GameObject wanderer = Make("TrafficCar", null, new Vector3(60, 0, 0));
        wanderer.AddComponent<NavMeshAgent>();
        TrafficMovement movement = wanderer.AddComponent<TrafficMovement>();
        movement.Source = wanderer;
        // Target0 is the wanderer's own starting point.
        movement.target = new[]
        {
            Make("Target0", null, new Vector3(60, 0, 0)).transform,
            Make("Target1", null, new Vector3(100, 0, 60)).transform,
            Make("Target2", null, new Vector3(60, 0, 60)).transform
        };
        // The truck is only a tagged object, with no collider or script.
        Make("Truck", null, new Vector3(105, 0, 70), "Truck");

        // The objectives panel: its Start button shows a second after it opens; closing it shows
        // the HUD and starts the seat-belt reminder.
        GameObject panel = Ui("ObjectivesPanel", root);
        // The panel starts active, showing its three objective labels.
        panel.AddComponent<LevelObjectives>().ObjectivesLevel1 = new[]
        {
            Label("Objective1", panel, "Fasten the seat belt").gameObject,
            Label("Objective2", panel, "Indicate and turn left, then right").gameObject,
            Label("Objective3", panel, "Park in the parking zone").gameObject
        };
        EnableDisableOnEnableDisable switcher = panel.AddComponent<EnableDisableOnEnableDisable>();
        switcher.EnableWithDelay = true;
        switcher.delay = 1;
        GameObject wait = Label("PleaseWait", panel, "Read your objectives").gameObject;
        // Start calls SeatBeltPrompt and then SetActiveSelfFalse. It is switched off right after
        // it is made, so only the switcher turns it on, after its 1-second delay.
        switcher.objectsToEnable = new[] { Button("Start", panel, dash.SeatBeltPrompt, switcher.SetActiveSelfFalse) };
        switcher.objectsToEnable[0].SetActive(false);
        switcher.objectsToDisable = new[] { wait };
        // objectsToDisableOnDisable is set to an empty array rather than left null.
        switcher.objectsToDisableOnEnable = new[] { hud };
        switcher.objectsToDisableOnDisable = new GameObject[0];
        GameObject tips = Ui("Tips", panel, false);
        Label("TipsText", tips, "Indicators stay on until you press them again");
        // The tips are shown and hidden through the switcher, not set active directly.
        Button("ShowTips", panel, () => switcher.SetActiveTrue(tips));
        Button("HideTips", tips, () => switcher.SetActiveFalse(tips));
    }
}
