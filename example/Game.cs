// The engine's part that the host plays here, not game code: it builds scene 0 (the loading scene) and scene 1 (the
// game scene, every script placed and its serialized fields set as an inspector would, art as blank
// placeholders), plays frames from typed lines and prints one status line after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns typed tokens into frame steps, queued key presses and button presses, and reads the built
/// scene back into one line. Start registers a builder per scene index, so each load of scene 1
/// runs BuildGame again. BuildGame empties and refills the shared static tables: the named buttons,
/// the panels and images made so far, the built objects and the seven labels. Play and Status read
/// only those tables, so they always see the latest build. Each button handler is wrapped so that
/// it runs only while Showing finds its holder panel visible.
/// </summary>
public static class Game
{
    /// <summary>
    /// An object whose local x is this far from 0, either way, counts as hidden to Showing; the
    /// Settings and BallSelect panels start at x 3000, and their managers get this as the off
    /// position.
    /// </summary>
    const float Offscreen = 3000;
    /// <summary>
    /// Maps each token name to its guarded handler. Scene 0 empties it, so while the loading scene
    /// plays no button name is recognized.
    /// </summary>
    static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// Every panel made by Panel, in creation order; Status lists the ones that are showing.
    /// </summary>
    static readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// The panels' images in creation order; these indices decide which images colorManager and
    /// SettingsUI receive, so inserting a panel earlier in BuildGame shifts both sets.
    /// </summary>
    static readonly List<Image> images = new List<Image>();
    /// <summary>
    /// Labels that Status reads; they are reassigned on each build of scene 1 and stay null until
    /// the first one.
    /// </summary>
    static Text score, level, next, gems, high, best, compliment;

    /// <summary>The scene's objects by name, as built (clones made while playing are not here).</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>Loads scene 0 and plays frames until scene 1 has started.</summary>
    public static void Start()
    {
        // Scene 0 is one object carrying the loading script; clearing buttons drops handlers left
        // from an earlier game scene, whose objects LoadScene has already destroyed.
        Engine.RegisterScene(0, () =>
        {
            buttons.Clear();
            Add<LOADNEXTLEVEL>(Make("Loading"));
        });
        Engine.RegisterScene(1, BuildGame);
        // LoadScene builds and awakes scene 0 at once. A scene requested during a frame is loaded
        // at that frame's end, so if the first frame requests scene 1, the second frame is the one
        // that gives its scripts Start.
        Engine.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Tokens: a key name pressed in the next frame, a button name, or a number of frames to run.</summary>
    public static string Play(string line)
    {
        // Tokens run left to right, so "Space 5" queues the key and then runs five frames, of
        // which only the first sees it down; repeated spaces make no empty tokens.
        foreach (var token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Numbers are tried first because Enum.TryParse also accepts numeric text and would
            // turn "3" into a KeyCode value. A count of zero or less runs no frames. Key and
            // button names match case-sensitively.
            if (int.TryParse(token, out int frames))
                for (int i = 0; i < frames; i++) Engine.Frame();
            else if (Enum.TryParse(token, out KeyCode key)) Engine.Press(key);
            else if (buttons.TryGetValue(token, out var press)) press();
            else Console.WriteLine("unknown input: " + token);
        }
        // One status line per input line, taken after every token has run.
        return Status();
    }

    public static string Status()
    {
        // Outside scene 1 the tables may be empty or may describe a destroyed build, so only the
        // index is reported.
        if (Engine.SceneIndex != 1) return "scene " + Engine.SceneIndex;
        var ball = Objects["Ball"];
        var player = ball.GetComponent<Player>();
        var p = ball.transform.position;
        // The shown mesh is the first child of PlayerMeshes that is active in the hierarchy.
        // Objects holds only built objects, so a clone parented there is never found, and with
        // none active the line says "no ball".
        var mesh = Objects.Values.FirstOrDefault(g => g.transform.parent == Objects["PlayerMeshes"].transform && g.activeInHierarchy);
        return $"scene 1 | {mesh?.name ?? "no ball"} x {p.x:0.00} z {p.z:0.00} | life {player.Life} | streak {ball.GetComponent<BallParticles>().CollectedCoins}"
            + $" | score {score.text} | level {level.text} | next {next.text} | gems {gems.text} | high {high.text} | best {best.text}"
            + $" | compliment {(compliment.gameObject.activeSelf ? compliment.text : "-")}"
            + " | showing: " + string.Join(", ", panels.Where(Showing).Select(g => g.name));
    }

    /// <summary>A button on the holder panel: it can be pressed only while the holder shows.</summary>
    static void Button(string name, GameObject holder, Action press) =>
        buttons[name] = () =>
        {
            // Visibility is checked at press time, not at wiring time, so a button follows its
            // holder as panels open and close.
            if (Showing(holder)) press();
            else Console.WriteLine(name + " is not showing");
        };

    static bool Showing(GameObject g)
    {
        // Walks from the object up to the root, stopping when parent is null. One inactive level,
        // or one local x at or past 3000, hides it: a toggle at local x 0 inside Settings at x
        // 3000 is hidden by its parent.
        for (var t = g.transform; t; t = t.parent)
            if (!t.gameObject.activeSelf || Math.Abs(t.localPosition.x) >= Offscreen) return false;
        return true;
    }

    /// <summary>
    /// UI objects get a RectTransform. Objects is keyed by name and a later object overwrites an
    /// earlier one, so repeated names such as each path's Gem or the six UnCoin boxes keep only the
    /// last one made.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool ui = false)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        g.tag = tag;
        // The parent is set first so that the coordinates that follow are local to it.
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        Objects[name] = g;
        return g;
    }

    /// <summary>Adds the component and sets its serialized fields from name, value pairs.</summary>
    static T Add<T>(GameObject g, params object[] fields) where T : Component => Set(g.AddComponent<T>(), fields);

    /// <summary>
    /// Fields come in name, value pairs and are looked up on the runtime type, public or private. A
    /// name the type does not declare gives a null FieldInfo, and the SetValue call then throws. A
    /// private field declared only in a base class is not found by this lookup.
    /// </summary>
    static T Set<T>(T component, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            component.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(component, fields[i + 1]);
        return component;
    }

    /// <summary>A UI panel or button with a blank image; the status line names it while it shows.</summary>
    static GameObject Panel(string name, GameObject parent, bool active = true)
    {
        // Each panel gets its image and its place in panels before it is deactivated, so hidden
        // panels still count toward the image indices.
        var g = Make(name, parent, ui: true);
        images.Add(g.AddComponent<Image>());
        panels.Add(g);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The text starts as "0" unless another text is given.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "0") => Add<Text>(Make(name, parent, ui: true), "text", text);

    /// <summary>A box collider 1 deep and 1 high, on the lanes' height when its parent is a path.</summary>
    static GameObject Box(string name, GameObject parent, float x, float z, string tag, float width = 0.8f, float y = 1)
    {
        // The engine counts two boxes as touching when twice their centre gap is under their
        // summed scales. A 3-wide marker at x 0 touches a 1-wide ball at x 1 (2 < 4). A 0.8-wide
        // box at x 1 misses a ball at x 0 (2 < 1.8 fails). The default y of 1 under a parent at y
        // -1 puts the box at y 0.
        var g = Make(name, parent, x, y, z, tag);
        g.transform.localScale = new Vector3(width, 1, 1);
        g.AddComponent<BoxCollider>();
        return g;
    }

    static GameObject Prefab(string name)
    {
        // Prefab roots sit at y -1, so children at local y 1 lie at y 0. The flag keeps the root's
        // scripts out of the frame loop until a clone is made.
        var g = Make(name, null, 0, -1, 0);
        Engine.MakePrefab(g);
        return g;
    }

    /// <summary>A path 100 long: markers across the lanes, a gem in the middle lane with six UnCoin markers in the
    /// side lanes, and obstacles in the side lanes; side mirrors it.</summary>
    static GameObject PathPrefab(string name, float side)
    {
        var root = Prefab(name);
        // Markers are 3 wide, so they span all three lanes at x -1, 0 and 1.
        Box("PathInst", root, 0, 0, "PathInst", 3);
        Box("CheckPoint", root, 0, 10, "CheckPoint", 3);
        var gem = Box("Gem", root, 0, 30, "Coins");
        // Two side lanes times three z offsets make six UnCoin boxes. They are children of the gem
        // at local y 0, at local x ±1 and local z -1 to 1 from it.
        var uncoins = new[] { -1, 1 }.SelectMany(x => new[] { -1, 0, 1 }.Select(z => Box("UnCoin", gem, x, z, "UnCoin", 0.8f, 0))).ToArray();
        Add<Gems>(gem, "Uncoins", uncoins, "Gem", gem);
        // With side 1, the rotating box takes the lane at x -1 at z 50 and RotateBoxLeft takes the
        // lane at x 1; side -1 swaps them.
        Add<RotateBox>(Box("RotateBox", root, -side, 50, "obstacles"), "MaxDistance", 30f, "RotateAngle", 1f, "RotateSpeed", 0.1f);
        Add<RotateBoxLeft>(Box("RotateBoxLeft", root, side, 50, "obstacles"), "MaxDistance", 30f);
        var spikeEnd = Make("SpikeEnd", root, -side, 1, 70);
        // The spike starts outside the lanes at x -2·side. Its NewPos target is the side lane at x
        // -side, z 70, and the plain box takes the other side lane at the same z.
        Add<Spike>(Box("Spike", root, -2 * side, 70, "Spike Obstacles"), "NewPos", spikeEnd, "MaxDistance", 30f);
        Box("Box", root, side, 70, "obstacles");
        // SpinMe sits outside the lanes at x 3·side and is the only 1-wide box here.
        Add<SpinMe>(Box("SpinMe", root, 3 * side, 80, "Untagged", 1), "yRotationsPerMinute", 30f);
        return root;
    }

    static void BuildGame()
    {
        // Every table starts empty on each build, so nothing from the destroyed scene stays
        // reachable through them.
        buttons.Clear();
        panels.Clear();
        images.Clear();
        Objects.Clear();
        var off = new Vector3(Offscreen, 0, 0);
        var onScreen = new Vector3(0, 0, 0);
        // The same two Material objects go to both colorManager and SettingsUI, so a colour set
        // through one is seen by the other.
        Material pathMaterial = new Material(), obsMaterial = new Material();
        // Four colours, with v in red, then green, then blue, then red and green: Scheme(.6f)
        // gives (.6,.2,.3), (.2,.6,.3), (.2,.3,.6) and (.6,.6,.2).
        Color[] Scheme(float v) => new[] { new Color(v, .2f, .3f), new Color(.2f, v, .3f), new Color(.2f, .3f, v), new Color(v, v, .2f) };

        // The screen
        var canvas = Make("Canvas", ui: true);
        var menu = Panel("Menu", canvas);
        var logo = Panel("Logo", canvas);
        var startButton = Panel("StartButton", canvas);
        // GameMenu starts inactive, so Pause, Play, Menu, Left and Right answer "is not showing"
        // until it is activated.
        var gameMenu = Panel("GameMenu", canvas, false);
        var pause = Panel("PauseButton", gameMenu);
        var play = Panel("PlayButton", gameMenu);
        var revive = Panel("Revive", canvas, false);
        var outOfLives = Panel("OutOfLives", canvas, false);
        var settingsPanel = Panel("Settings", canvas);
        // Menu through Settings make nine images, so this is index 8, the Settings image.
        int settingsImages = images.Count - 1;
        var toggles = new[] { "MusicOn", "MusicOff", "SfxOn", "SfxOff", "VibrationOn", "VibrationOff", "TutorialOn", "TutorialOff" }
            .ToDictionary(n => n, n => Panel(n, settingsPanel));
        // Taken after the eight toggles are added, this gives nine images: Settings and its
        // toggles.
        var settingsUIImages = images.Skip(settingsImages).ToArray();
        var ballPanel = Panel("BallSelect", canvas);
        // Both panels stay active, so their scripts keep running, but Showing treats them as
        // hidden at x 3000.
        settingsPanel.transform.localPosition = ballPanel.transform.localPosition = off;
        // Tutorial has no image and is not a panel, so only its two steps can appear in the
        // status.
        var tutorial = Make("Tutorial", canvas, ui: true);
        var touchStep = Panel("TouchTutorial", tutorial, false);
        var gemStep = Panel("GemTutorial", tutorial, false);
        var achievementDone = Panel("HelloNewbieDone", canvas, false);
        // ThemeMusic is a root panel with an image at index 21, past the 18 images that
        // colorManager takes.
        var themeMusic = Panel("ThemeMusic", null, false);
        themeMusic.AddComponent<AudioSource>();
        score = Label("Score", canvas);
        level = Label("Level", canvas);
        next = Label("NextLevel", canvas);
        gems = Label("Gems", canvas);
        high = Label("HighScore", canvas);
        best = Label("BestLevel", canvas);
        // The compliment starts empty and hidden; Status prints "-" while it is hidden.
        compliment = Label("Compliment", canvas, "");
        compliment.gameObject.SetActive(false);
        // The meter image is made outside Panel, so it is neither in images nor listed by Status.
        var meter = Make("LevelMeter", canvas, ui: true).AddComponent<Image>();
        var menuFinger = Make("MenuFinger", menu, ui: true);
        var tutorialFinger = Make("TutorialFinger", touchStep, ui: true);

        // The ball, the camera and the trail
        var ball = Make("Ball", tag: "Player");
        var player = ball.AddComponent<Player>();
        var meshes = Make("PlayerMeshes", ball);
        // Three meshes, Ball0 to Ball2, matching the three ball materials and the Ball0 to Ball2
        // buttons.
        for (int i = 0; i < 3; i++) Make("Ball" + i, meshes);
        meshes.AddComponent<PlayerMeshManager>();
        ParticleSystem Effect(string name) => Make(name, ball).AddComponent<ParticleSystem>();
        Add<BallParticles>(ball, "PowerParticle", Effect("PowerEffect"), "LevelChangeParticle", Effect("LevelChangeEffect"),
            "DestroyParticle", Effect("SmashEffect"), "DeadParticle", Effect("DeathEffect"));
        // Each clip is named so that a played sound prints its name.
        Add<Audiomanager>(ball, "Dead", new AudioClip { name = "Dead" }, "Pickup", new AudioClip { name = "Pickup" },
            "LevelUp", new AudioClip { name = "LevelUp" }, "FifthCoin", new AudioClip { name = "FifthCoin" });
        ball.AddComponent<AudioSource>();
        ball.AddComponent<BoxCollider>();
        var camera = Make("Camera", null, 0, 3, -6);
        Add<Follower>(camera, "PlayerBall", ball);
        // A child of the camera, 20 wide, 3 below and 20 behind it, so with the camera at y 3 the
        // zone lies at y 0.
        var zone = Box("DestroyZone", camera, 0, -20, "Untagged", 20, -3);
        zone.AddComponent<DestroyObs>();
        var trail = Make("Trail");
        var trailRenderer = trail.AddComponent<TrailRenderer>();
        trail.AddComponent<traiFollow>();

        // The managers
        var tm = Add<TutorialMAnager>(tutorial, "TouchTutorial", touchStep, "GemTutorial", gemStep, "ply", player);
        var managers = Make("GameManager");
        var gm = Add<GameManager>(managers, "tm", tm);
        Set(tm, "gm", gm);
        // UiImages takes indices 0 to 17, Menu through BallSelect. It leaves out the tutorial
        // steps, the achievement marker and ThemeMusic.
        var colors = Add<colorManager>(managers, "playerBall", new[] { new Material(), new Material(), new Material() },
            "PathMaterial", pathMaterial, "ObsMaterial", obsMaterial, "Cam", camera.AddComponent<Camera>(),
            "ObsColor", Scheme(.9f), "PathColor", Scheme(.6f), "BallColor", Scheme(1), "BackgroundColor", Scheme(.3f),
            "UiImages", images.Take(18).ToArray(), "UiText", new[] { score, level, next, gems, high, best, compliment },
            "playerTrail", trailRenderer);
        var ads = Add<Ads>(managers, "BannerId", "ca-app-pub-3940256099942544/6300978111",
            "InterstitialId", "ca-app-pub-3940256099942544/1033173712");
        var rate = Add<RateMe>(managers, "url", "market://details?id=com.example.ballrunner");
        managers.AddComponent<FacebookSdkManager>();
        var ui = Add<UIManager>(canvas, "GamelogoUI", logo, "StartButtonUI", startButton, "MenuUI", menu,
            "GameMenuUI", gameMenu, "PauseButtonUI", pause, "PlayButtonUI", play);
        // SettingsUI gets the same off and on positions as BallSelectManager below, and its
        // ThemeSound is the inactive ThemeMusic panel.
        var settings = Add<SettingsUI>(settingsPanel, "MenuUI", menu, "settingsUI", settingsPanel, "offpos", off, "onpos", onScreen,
            "VibrationOn", toggles["VibrationOn"], "VibrationOff", toggles["VibrationOff"], "MusicOnUI", toggles["MusicOn"],
            "MusicOffUI", toggles["MusicOff"], "SfxOnUI", toggles["SfxOn"], "SfxOffUI", toggles["SfxOff"],
            "TutorialOnUI", toggles["TutorialOn"], "TutorialOffUI", toggles["TutorialOff"], "ThemeSound", themeMusic,
            "Obs", obsMaterial, "UIImages", settingsUIImages, "tm", tm);
        var ballSelect = Add<BallSelectManager>(ballPanel, "OffScreenPos", off, "OnScreenPOs", onScreen, "MenuUi", menu);
        var ballsSelect = ballPanel.AddComponent<BallsSelect>();
        var compliments = Add<Compliments>(Make("Compliments"), "ComplimentUI", compliment,
            "ComplimentsList", new[] { "Great!", "Awesome!", "Perfect!" }, "ply", player, "StartSize", 40);
        var gemsUI = Add<GemsUI>(gems.gameObject, "ply", player);
        Add<PlayerPrefsManager>(Make("Records"), "ply", player, "HighScoreUI", high, "BestLevelUI", best);
        var achievement = Make("Achievement");
        Add<AchievementManager>(achievement, "CompletedMarker", achievementDone);
        achievement.AddComponent<HelloNewBieChallenge>();
        Add<FingerpointerUIMenu>(menuFinger, "FingerPointer", menuFinger.AddComponent<Oscillator>());
        Add<FingerpointerUIScale>(tutorialFinger, "gm", gm, "FingerPointer", tutorialFinger.AddComponent<Oscillator>(), "tm", tm);

        // The start path, the path prefabs, the level-change gate and the side cubes
        var startPath = Make("StartPath", null, 0, -1, 0);
        Box("StartCheckPoint", startPath, 0, 2, "CheckPoint", 3);
        Box("StPathInst", startPath, 0, 5, "StPathInst", 3);
        Box("EndTutorial", startPath, 0, 15, "EndTutorial", 3);
        var gate = Prefab("LevelGate");
        // The gate's first marker is at its root; LevelPathEnd is 20 further on, and the level
        // text floats 4 above.
        Box("LevelChangePath", gate, 0, 0, "LevelChangePath", 3);
        var gateText = Make("LevelText", gate, 0, 4, 0);
        gateText.AddComponent<TextMesh>();
        gateText.AddComponent<LevelNumberMesh>();
        Box("LevelPathEnd", gate, 0, 20, "LevelPathEnd", 3);
        // Each side cube carries its collider on the prefab root itself, at unit scale.
        var sideCubes = new[] { Prefab("SideCube0"), Prefab("SideCube1") };
        foreach (var cube in sideCubes) cube.AddComponent<BoxCollider>();
        // The spawner starts at (4, 0, 160), to the right of the lanes.
        Add<SideBlockInst>(Make("SideSpawner", null, 4, 0, 160), "SideCubes", sideCubes, "InstSideCubesParent", Make("SideCubes"),
            "Ply", ball, "Nextposz", 10f);

        // Player's fields are set last, once every object they point to exists; LastCheckPoint is
        // an empty object.
        Set(player, "ads", ads, "gm", gm, "compli", compliments, "RewardUI", revive, "OutofLifesUI", outOfLives,
            "ScoreFx", score, "LevelNumber", level, "NextLevelNumber", next, "CheckPoint", Make("LastCheckPoint"),
            "gemui", gemsUI, "LevelChangeSpeed", 40f, "moveSpeed", 10f, "PlayerMeshes", meshes);
        // Two of the three path prefabs use side 1 and one uses side -1, so the mirrored layout is
        // one prefab in three.
        Add<ObsctaclesInstantiate>(ball, "MaxLevelMeter", 400f, "Meter", meter, "LevelMeterPath", Make("LevelMeterPath"), "gm", gm,
            "col", colors, "Paths", new[] { PathPrefab("Path0", 1), PathPrefab("Path1", 1), PathPrefab("Path2", -1) },
            "LevelChangePath", gate, "tm", tm);

        // The buttons, the panels that hold them and the handlers they are wired to
        Button("Start", startButton, ui.StartButton);
        Button("Pause", pause, ui.PauseButton);
        Button("Play", play, ui.PlayButton);
        Button("Menu", play, ui.MenuButton);
        Button("Settings", menu, settings.SettingsButton);
        Button("SettingsExit", settingsPanel, settings.ExitButton);
        Button("Music", settingsPanel, settings.MusicButton);
        Button("Sfx", settingsPanel, settings.SfxButton);
        Button("Vibration", settingsPanel, settings.VibrationButton);
        Button("Tutorial", settingsPanel, settings.TutorialButton);
        Button("BallSelect", menu, ballSelect.BallSelectButton);
        Button("BallSelectExit", ballPanel, ballSelect.ExitButton);
        for (int i = 0; i < 3; i++)
        {
            // A fresh copy for each iteration; without it, every lambda would capture the one loop
            // variable and every ball button would select ball 3.
            int ballNo = i;
            Button("Ball" + ballNo, ballPanel, () => ballsSelect.SelectBall(ballNo));
        }
        Button("Left", gameMenu, player.onLeftClick);
        Button("Right", gameMenu, player.onRightClick);
        // Revive runs RewardButton and then GenerateLife, in that order, and only while the Revive
        // panel shows.
        Button("Revive", revive, () =>
        {
            player.RewardButton();
            player.GenerateLife();
        });
        Button("Restart", outOfLives, player.FirstLevel);
        Button("Rate", menu, rate.onRateButton);
        // The tutorial buttons are held by the step panels, which start inactive.
        Button("TutorialNext", touchStep, tm.GemTutorialLoad);
        Button("TutorialClose", gemStep, tm.CloseTutorial);
    }
}
