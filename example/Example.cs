// The engine's part, and no more: builds the menu scene "UI2" (level 0) and the map scenes
// "map1".."map5" (levels 1..5) as objects holding the game's scripts, runs them frame by frame
// through the engine stand-in's EngineLoop, and reads typed commands, one a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Guards MenuScene so the objects kept with DontDestroyOnLoad are made only on the first build
    /// of level 0; each later menu build skips them.
    /// </summary>
    static bool persistentMade;
    /// <summary>
    /// Every GameObject that Make creates for a GameObject field, across all scenes built so far;
    /// Show lists only those still in EngineLoop.objects and active, so entries from unloaded
    /// scenes remain here but are filtered out.
    /// </summary>
    static List<GameObject> panels = new List<GameObject>();

    public static void Main(string[] args) {
        Start();
        // Commands come from the file named by the first argument, else from standard input;
        // reading stops at end of input or once EngineLoop.quit is set.
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        string line;
        while (!EngineLoop.quit && (line = input.ReadLine()) != null) {
            Run(line);
        }
    }

    public static void Start() {
        // Scene names are indexed by level, so index 0 "UI2" is the menu and 1 to 5 are the maps;
        // buildScene turns every nonzero level into a map scene.
        EngineLoop.scenes = new[] { "UI2", "map1", "map2", "map3", "map4", "map5" };
        EngineLoop.buildScene = level => { if (level == 0) MenuScene(); else MapScene(); };
        EngineLoop.LoadScene(0);
        EngineLoop.Frame();
    }

    public static void Run(string line) {
        // Words are split on single spaces with empties dropped, so runs of spaces count as one
        // separator.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with "#" are skipped silently, with no echo and no frame.
        if (w.Length == 0 || w[0].StartsWith("#")) {
            return;
        }
        Console.WriteLine("> " + line);
        try {
            switch (w[0]) {
                case "click":
                    // Syntax "click Script.Method a/b/Button": the button is looked up by path,
                    // and when none matches, a loose object named after the last path part is
                    // made, so a handler can be clicked with any button name.
                    GameObject button = Find(w[2]) ?? new GameObject(w[2].Split('/').Last());
                    UIButton.current = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
                    // OnClick runs before the handler so BtnClick.btnname already holds this
                    // button's name; "click Menu.MenuBtnResponse x/Exit" reaches the handler with
                    // btnname "Exit".
                    EngineLoop.Call(button.GetComponent<BtnClick>() ?? button.AddComponent<BtnClick>(), "OnClick");
                    Call(w[1], new string[0]);
                    break;
                case "call":
                    // Syntax "call Script.Method a b": the remaining words become the method's
                    // arguments.
                    Call(w[1], w.Skip(2).ToArray());
                    break;
                case "type":
                    // Remaining words are rejoined with single spaces, so "type X.f  hi  there"
                    // sets the text to "hi there".
                    Field<UILabel>(w[1]).text = string.Join(" ", w.Skip(2));
                    break;
                case "slide":
                    // Invariant culture makes "0.5" parse the same in every locale; syntax "slide
                    // X.field 0.25 M" sets the slider on script X, then calls X.M.
                    Field<UISlider>(w[1]).value = float.Parse(w[2], CultureInfo.InvariantCulture);
                    Call(w[1].Split('.')[0] + "." + w[3], new string[0]);
                    break;
                case "key":
                    // The name must match a KeyCode member exactly, since Enum.Parse is case
                    // sensitive here.
                    EngineLoop.keysUp.Add(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "wait":
                    // Returns early: the time given is run by EngineLoop.Run, so no extra frame
                    // follows.
                    EngineLoop.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                    return;
                case "round":
                    Round(w);
                    break;
                case "show":
                    Show();
                    // Only prints, and returns before the frame so showing never advances the
                    // game.
                    return;
                default:
                    Console.WriteLine("unknown command: " + w[0]);
                    return;
            }
        } catch (Exception e) {
            // Short commands, unknown names and bad numbers all land here; GetBaseException
            // unwraps the TargetInvocationException that reflection wraps around a handler's own
            // exception, so its message is printed.
            Console.WriteLine("Error: " + e.GetBaseException().Message);
        }
        // Each handled command, failed or not, advances exactly one frame.
        EngineLoop.Frame();
    }

    /// <summary>
    /// Resolves a class by full name in the assembly that holds Store and returns one live instance
    /// of it.
    /// </summary>
    static MonoBehaviour Script(string type) =>
        (MonoBehaviour)UnityEngine.Object.FindObjectOfType(typeof(Store).Assembly.GetType(type));

    /// <summary>
    /// "Script.field" form: only the first two dot-separated parts are used, and the field must be
    /// public.
    /// </summary>
    static T Field<T>(string target) {
        string[] t = target.Split('.');
        MonoBehaviour script = Script(t[0]);
        return (T)script.GetType().GetField(t[1]).GetValue(script);
    }

    /// <summary>A handler's string parameter gets the pressed button's name when no value is typed.</summary>
    static void Call(string target, string[] args) {
        string[] t = target.Split('.');
        MonoBehaviour script = Script(t[0]);
        MethodInfo m = script.GetType().GetMethod(t[1]);
        // Typed words convert with invariant culture to each parameter's type; words beyond the
        // parameter count are ignored, and untyped non-string parameters take their declared
        // default.
        object[] values = m.GetParameters().Select((p, i) => i < args.Length
            ? Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)
            : p.ParameterType == typeof(string) ? BtnClick.btnname : p.DefaultValue).ToArray();
        object result = m.Invoke(script, values);
        // Prints "Name done" for a void method, else "Name returned" followed by the result, which
        // is empty when the result is null.
        Console.WriteLine(t[1] + (m.ReturnType == typeof(void) ? " done" : " returned " + result));
    }

    static GameObject Find(string path) {
        string[] parts = path.Split('/');
        // The first object in EngineLoop.objects order that matches wins.
        return EngineLoop.objects.FirstOrDefault(o => Matches(o.transform, parts, parts.Length - 1));
    }

    /// <summary>
    /// Matches from the last path part upward: "Store/storeObj/Exit" needs an object Exit whose
    /// parent is storeObj whose parent is Store, whatever lies above Store; a null parent before
    /// the path is used up fails.
    /// </summary>
    static bool Matches(Transform t, string[] parts, int i) =>
        t != null && t.name == parts[i] && (i == 0 || Matches(t.parent, parts, i - 1));

    /// <summary>What play sets for the results screen, then the round's end.</summary>
    static void Round(string[] w) {
        // Words: mode name, map index, level, "win" or else, the value for ShowGameOver, kills,
        // headshots, shots, hits, reward coins; e.g. "round SniperMode 1 3 win 2 12 4 30 20 150".
        GameMode mode = Enum.Parse<GameMode>(w[1]);
        int level = int.Parse(w[3]), kills = int.Parse(w[6]), headshots = int.Parse(w[7]);
        GameR.modeManager.setCurMode(mode);
        GameR.mapManager.SetCurMapIndex(int.Parse(w[2]));
        // Any word other than exactly "win" counts as a loss.
        GameR.gameManager.bWin = w[4] == "win";
        PlayerRManager.player.shootCount = int.Parse(w[8]);
        PlayerRManager.player.shoothited = int.Parse(w[9]);
        GameManagerR.rewardCoins = int.Parse(w[10]);
        // CompetitiveMode and KnifeMode fall to default and fill GangsterQModeManager; EliteMode
        // and default keep no level.
        switch (mode) {
            case GameMode.SniperMode:
                GangsterManagerS.curSelectLevel = level;
                GangsterManagerS.gCountKilled_DefaultMode = kills;
                GangsterManagerS.headshots = headshots;
                GangsterManagerS.playTime = Time.time;
                break;
            case GameMode.BreakBomb:
                BreakBombModeManager.curSelectLevel = level;
                BreakBombModeManager.killedCount = kills;
                BreakBombModeManager.headshots = headshots;
                BreakBombModeManager.playTime = Time.time;
                break;
            case GameMode.HostageRescue:
                HostageRescueModeManager.curSelectLevel = level;
                HostageRescueModeManager.killedCount = kills;
                HostageRescueModeManager.headshots = headshots;
                HostageRescueModeManager.playTime = Time.time;
                break;
            case GameMode.ZombieMode:
                ZombieQModeManager.curSelectLevel = level;
                ZombieQModeManager.killedCount = kills;
                ZombieQModeManager.headshots = headshots;
                ZombieQModeManager.playTime = Time.time;
                break;
            case GameMode.EliteMode:
                EliteQModeManager.killedCount = kills;
                EliteQModeManager.headshots = headshots;
                EliteQModeManager.playTime = Time.time;
                break;
            default:
                GangsterQModeManager.killedCount = kills;
                GangsterQModeManager.headshots = headshots;
                GangsterQModeManager.playTime = Time.time;
                break;
        }
        // Runs last so the results screen reads every value set above.
        OverUI.overUIScript.ShowGameOver(int.Parse(w[5]));
    }

    static void Show() {
        // Application.loadedLevel indexes scenes, so the scene prints by name.
        Console.WriteLine("scene: " + EngineLoop.scenes[Application.loadedLevel] + ", state: " + GameR.gameState + ", coins: " + PlayerRManager.player.coins);
        Console.WriteLine("panels: " + string.Join(" ", panels.Where(p => EngineLoop.objects.Contains(p) && p.activeInHierarchy).Select(p => p.name)));
        // Lists only labels on active objects with non-empty text, each by the same slash path
        // that Find accepts.
        foreach (UILabel l in EngineLoop.objects.Select(o => o.GetComponent<UILabel>())) {
            if (l != null && l.gameObject.activeInHierarchy && l.text != "") {
                Console.WriteLine("  " + PathOf(l.transform) + ": " + l.text);
            }
        }
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    static void MenuScene() {
        // Ads, UnityAds and the loading screen are made once and outlive the menu scene.
        if (!persistentMade) {
            persistentMade = true;
            GameObject ads = new GameObject("Ads");
            ads.AddComponent<Ads>();
            ads.AddComponent<UnityAds>();
            UnityEngine.Object.DontDestroyOnLoad(ads);
            // Only the first build makes a Loading, and that one survives later menu loads.
            UnityEngine.Object.DontDestroyOnLoad(Script<Loading>().gameObject);
        }
        Script<GameSoundResR>();
        Script<ShowMessage>().msgLabel.gameObject.SetActive(false);
        new GameObject("GameBtnManager").AddComponent<GameBtnManager>();
        // Menu's fields are made under its menuObj child.
        Script<Menu>("menuObj");
        Script<MenuFps1>().menuObj.SetActive(false);
        Script<PopUp>();
        Script<LevelS>().levelObj.SetActive(false);
        Script<LevelInfoFps1>().infoObj.SetActive(false);

        // rankScores and wps are made as four elements each, named rankScores0 to rankScores3 and
        // wps0 to wps3.
        Store store = Script<Store>("storeObj", ("rankScores", 4), ("wps", 4));
        store.storeObj.SetActive(false);
        // loading is moved from the storeObj panel to sit directly under the Store object.
        store.loading.transform.SetParent(store.transform);
        store.loading.SetActive(false);
        // wpPrice moves under a new wpPriceBox child of storeObj.
        store.wpPrice.transform.SetParent(Child("wpPriceBox", store.storeObj.transform));
        store.medicalCount.text = "1";
        foreach (Transform wp in store.wps) {
            Child("Label", wp).gameObject.AddComponent<UILabel>();
        }

        StoreFps1 fps = Script<StoreFps1>("storeFps1", ("selectedTab", 5), ("maps", 5), ("selectModes", 3),
            ("wpList", 4), ("levelModes", 4), ("customModes", 4), ("hostageModes", 4));
        Transform panel = fps.storeFps1.transform;
        fps.slider.transform.SetParent(fps.transform);
        fps.slider.gameObject.SetActive(false);
        // maps[i] moves under "Mission" plus i+1, so maps0 sits in Mission1 beside its "lock
        // COIN/Result" label.
        for (int i = 0; i < fps.maps.Length; i++) {
            Transform mission = Child("Mission" + (i + 1), panel);
            fps.maps[i].SetParent(mission);
            Child("Result", Child("lock COIN", mission)).gameObject.AddComponent<UILabel>();
        }
        // Nine level slots, Level1 to Level9, under fps.level, each with a Num1 label, Background
        // sprite and three star objects.
        for (int i = 1; i <= 9; i++) {
            Transform slot = Child("Level" + i, fps.level);
            Child("Num1", slot).gameObject.AddComponent<UILabel>();
            Child("Background", slot).gameObject.AddComponent<UISprite>();
            Child("Stars1", slot);
            Child("Stars2", slot);
            Child("Stars3", slot);
        }
        foreach (Transform wp in fps.wpList) {
            Child("Name", wp).gameObject.AddComponent<UILabel>();
            Child("Price", Child("Price", wp)).gameObject.AddComponent<UILabel>();
            Child("lock", wp);
        }
        // Map1 to Map4 each get children with the same three names, Map1Mode1 to Map1Mode3.
        for (int i = 1; i <= 4; i++) {
            Transform map = Child("Map" + i, panel);
            Child("Map1Mode1", map);
            Child("Map1Mode2", map);
            Child("Map1Mode3", map);
        }
        // Blank placeholder sprites: the weapon widget is 200 x 100, twice the AK47 sprite.
        fps.weapon.width = 200;
        fps.weapon.height = 100;
        fps.weapon.atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
        // Adds four named sprite entries to the new atlas, with the widths and heights listed.
        foreach (var (name, width, height) in new[] { ("0USP", 60, 40), ("1AK47", 100, 50), ("2M4A1", 110, 45), ("3AWP", 150, 40) }) {
            fps.weapon.atlas.spriteList.Add(new UISpriteData { name = name, width = width, height = height });
        }
    }

    static void MapScene() {
        Script<GameManagerR>();
        // GamePlayR is added after GameSoundResR exists on the object, so its Awake finds that
        // component.
        Script<GameSoundResR>().gameObject.AddComponent<GamePlayR>();
        Script<ShowMessage>().msgLabel.gameObject.SetActive(false);
        Script<PlayUI>();
        QDT qdt = Script<QDT>();
        qdt.winObj.SetActive(false);
        qdt.lostObj.SetActive(false);
        Script<PlayRateFps1>().rateObj.SetActive(false);
        // OverUI's fields go under qOver, with stars made as three elements.
        Script<OverUI>("qOver", ("stars", 3));
    }

    /// <summary>
    /// An object holding the script, with an object made for each of its unset public fields and
    /// named after it: under the panel field when one is named, else under the script's object.
    /// </summary>
    static T Script<T>(string panel = null, params (string field, int length)[] arrays) where T : MonoBehaviour {
        // The object is named after the class, e.g. "Store".
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        Transform under = script.transform;
        if (panel != null) {
            FieldInfo f = typeof(T).GetField(panel);
            f.SetValue(script, Make(f.FieldType, panel, under));
            // The panel field is filled first, so the loop below sees it non-null and skips it.
            under = ((GameObject)f.GetValue(script)).transform;
        }
        // Only public instance fields declared on T itself; inherited fields, value-type fields
        // and any already set are left as they are.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
            Type t = f.FieldType;
            if (f.GetValue(script) != null || t.IsValueType) {
                continue;
            }
            if (t.IsArray) {
                // Length comes from the matching tuple; an array field not listed gets length 0.
                Array a = Array.CreateInstance(t.GetElementType(), arrays.FirstOrDefault(x => x.field == f.Name).length);
                for (int i = 0; i < a.Length; i++) {
                    a.SetValue(Make(t.GetElementType(), f.Name + i, under), i);
                }
                f.SetValue(script, a);
            } else if (t == typeof(GameObject) || t == typeof(AudioClip) || typeof(Component).IsAssignableFrom(t)) {
                f.SetValue(script, Make(t, f.Name, under));
            }
        }
        return script;
    }

    static object Make(Type t, string name, Transform parent) {
        // A clip gets a name but no object in the hierarchy.
        if (t == typeof(AudioClip)) {
            return new AudioClip { name = name };
        }
        Transform child = Child(name, parent);
        if (t == typeof(GameObject)) {
            // Recorded so Show can list it as a panel.
            panels.Add(child.gameObject);
            return child.gameObject;
        }
        // A Transform field gets the child itself; any other component type is added to the child.
        return t == typeof(Transform) ? child : child.gameObject.AddComponent(t);
    }

    static Transform Child(string name, Transform parent) {
        Transform t = new GameObject(name).transform;
        t.SetParent(parent);
        return t;
    }
}
