// Host of the referee UI scripts, standing in for the Unity player: it builds the scene root the scripts find, calls
// Awake/Start/Update/OnDestroy in the engine's order at 30 frames a second, steps coroutines and tweens, and stands in
// for mouse and screen on standard input:
// An object path is names from a root separated by '/'; "name[n]" is the n-th (from 0) of the children so named.
//   click <object path>   sends the object OnMouseDown, OnMouseUpAsButton and OnMouseUp (a UI Button: its onClick)
//   show <object path>    prints the texts (named sprites, graph series, map pawns' places) of the object and its children, as a tree of names
//   key <KeyCode> [down|up]   presses a key (BackQuote, Alpha0..Alpha9): down, up, or both over two frames
//   type <object path> <text>   types the text into the object's input field and ends the edit (Enter)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SelvaVelUIHost
{
    public const float FrameTime = 1f / 30;

    // No prefab file ships: this is the behaviour each loaded prefab holds at its root. Prefabs whose behaviour the
    // scripts ask for with GetComponent get it then.
    static readonly string[,] Prefabs =
    {
        { "Prefabs/GameProgress/GameProgressWidget", "GameProgressWidget" },
        { "Prefabs/TeamInfoWidget/RedTeamInfoWidget", "TeamInfoWidget" },
        { "Prefabs/TeamInfoWidget/BlueTeamInfoWidget", "TeamInfoWidget" },
        { "Prefabs/RobotExceptionWidget/ExceptionWidget", "ExceptionWidget" },
        { "Prefabs/RobotItem", "Robot_Item" },
        { "Prefabs/GameControlWidget/GameControlWidget", "GameControlWidget" },
        { "Prefabs/EnvWidget/EnvDevWidget", "EnvWidget" },
        { "Prefabs/GameMode/GameModeBtn", "GameModeBtn" },
        { "Prefabs/GameSet/GameSetBtn", "GameSetBtn" },
        { "Prefabs/SelfcheckExWidget/SelfcheckExceptionWidget", "SelfcheckExWidget" },
        { "Prefabs/PannelWidget/MaskPannel", "MaskPannelWidget" },
        { "Prefabs/PannelWidget/GameMenuWidget", "GameMenuWidget" },
        { "Prefabs/EnvWidget/SupplyInfoWidget", "SupplyPanel" },
        { "Prefabs/EnvWidget/RunePanel", "RunePanel" },
        { "Prefabs/EnvWidget/ElevatorPanel", "ElevatorPanel" },
        { "Prefabs/GameMode/GameModePanel", "GameModeWidget" },
        { "Prefabs/LogWidget/HighLogWidget", "LogWidget" },
        { "Prefabs/ResultPanel/ResultPanelWidget", "GameResultWidget" },
        { "Prefabs/GameProgress/ComboboxWidget", "ComboBoxWidget" },
        { "Prefabs/TimingWidget", "TimingWidget" },
        { "Prefabs/WarningPanelWidget", "WarningWidget" },
        { "Prefabs/GMWidget/GMWidget", "GMWidget" },
        { "Prefabs/SubPannelGSResult", "ErrorNotify" },
    };

    static readonly HashSet<MonoBehaviour> s_started = new HashSet<MonoBehaviour>(ReferenceEqualityComparer.Instance);
    static readonly List<KeyCode> s_keysDown = new List<KeyCode>();
    static readonly List<KeyCode> s_keysUp = new List<KeyCode>();
    static readonly List<KeyCode> s_keysUpNext = new List<KeyCode>();

    // The scene: SpritesManager first (others read it when they wake), GameManager before MainUI (its Start registers
    // the network handlers MainUI's Start relies on), MainUI with its two robot frames, and the main camera.
    public static void BuildScene()
    {
        Assembly scripts = typeof(MainUI).Assembly;
        for (int i = 0; i < Prefabs.GetLength(0); i++)
        {
            Type behaviour = scripts.GetType(Prefabs[i, 1]);
            if (behaviour != null) ((GameObject)Resources.Load(Prefabs[i, 0])).AddComponent(behaviour);
        }
        ((GameObject)Resources.Load("Prefabs/TeamInfoWidget/RedTeamInfoWidget")).GetComponent<TeamInfoWidget>().teamid = 1;
        ((GameObject)Resources.Load("Prefabs/TeamInfoWidget/BlueTeamInfoWidget")).GetComponent<TeamInfoWidget>().teamid = 2;
        // The game menu's stage list: one item per stage command, each sending it.
        ComboBoxWidget stages = ((GameObject)Resources.Load("Prefabs/PannelWidget/GameMenuWidget")).GetComponent<GameMenuWidget>().combobox;
        stages.isCallback = true;
        stages.items = Enum.GetValues<Delegates>().Select(d => new ComboboxItem { itemText = d.ToString(), itemDelegate = d }).ToArray();
        // The env panels' rows and the device each shows: supply stations 1-4 (red 1, red 2, blue 1, blue 2), runes
        // 1-2, airports 1-2, the safety devices of teams 1-2.
        SupplyPanel supply = ((GameObject)Resources.Load("Prefabs/EnvWidget/SupplyInfoWidget")).GetComponent<SupplyPanel>();
        byte station = 1;
        foreach (SupplyPanelItem item in new[] { supply.red1, supply.red2, supply.blue1, supply.blue2 })
        {
            item.userid = station++;
            item.parent = supply;
        }
        // The elevator panel's nine lifts: a number, an up and a down button each.
        ElevatorPanel lifts = ((GameObject)Resources.Load("Prefabs/EnvWidget/ElevatorPanel")).GetComponent<ElevatorPanel>();
        for (int i = 0; i < 9; i++)
        {
            Transform lift = lifts.btnArr[i].transform;
            lift.GetChild(0).name = "number";
            lift.GetChild(0).GetComponent<TextMeshPro>().text = (i + 1).ToString();
            lift.GetChild(1).name = "up";
            lift.GetChild(2).name = "down";
        }
        // A robot's row holds its HP-loss breakdown by cause.
        PrefabPart<RobotChangeHPData>("Prefabs/RobotItem", "hpLoss");
        // The exception panel: a line for each robot, red 1-8 and blue 11-18.
        foreach (int id in Enumerable.Range(1, 8).Concat(Enumerable.Range(11, 8)))
        {
            var line = PrefabPart<RobotExceptionWidget>("Prefabs/RobotExceptionWidget/ExceptionPanel", (id < 10 ? "red" : "blue") + id % 10);
            line.RobotID = id;
            line.isRedTeam = id < 10;
        }
        for (byte id = 1; id <= 2; id++)
        {
            PrefabPart<RunePanelItem>("Prefabs/EnvWidget/RunePanel", "rune" + id).userid = id;
            PrefabPart<AirportPanelItem>("Prefabs/EnvWidget/AirportPanel", "airport" + id).userid = id;
            PrefabPart<SafetyPanelItem>("Prefabs/EnvWidget/SafetyPanel", id == 1 ? "red" : "blue").teamId = id;
        }

        new GameObject("SpritesManager").AddComponent<SpritesManager>();
        new GameObject("GameManager").AddComponent<GameManager>();
        var main = new GameObject("MainUI");
        foreach (string frame in new[] { "RobotsLeftFrame", "RobotsRightFrame" })
        {
            var go = new GameObject(frame);
            go.transform.SetParent(main.transform, false);
            go.AddComponent<SpriteGrid>();
        }
        main.AddComponent<MainUI>();
        // The log view and the field map are part of the scene: no script creates them. The map holds the
        // magazines, base devices, fire points and runes of red (1) and blue (2), the ground lights and the robots' pawns.
        SceneItem(main, "LogWidget", "LogWidget");
        var map = new GameObject("Map");
        map.transform.SetParent(main.transform, false);
        for (int id = 1; id <= 2; id++)
        {
            SceneItem(map, "magazine" + id, "Magazine", "magazienID", id);
            SceneItem(map, "baseDev" + id, "BaseRobotDev", "baseRobotDevID", id);
            SceneItem(map, "firePoint" + id, "FirePointWidget", "firePointID", id);
            SceneItem(map, "rune" + id, "RuneWidget", "runeID", id);
        }
        SceneItem(map, "elevator", "ElevatorItem");
        SceneItem(map, "groundLights", "GroundLight");
        SceneItem(map, "pawns", "MapPawnManager");
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
    }

    // An object of the scene under parent, holding the behaviour of that name (some are not public), with its id set.
    static void SceneItem(GameObject parent, string name, string behaviour, string idField = null, int id = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        Component c = go.AddComponent(typeof(MainUI).Assembly.GetType(behaviour));
        if (idField != null) c.GetType().GetField(idField).SetValue(c, id);
    }

    // A part of a prefab: a child of that name holding the behaviour T.
    static T PrefabPart<T>(string prefab, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(((GameObject)Resources.Load(prefab)).transform, false);
        return go.AddComponent<T>();
    }

    // One frame: Start for behaviours new to the scene, then Update, coroutines and tweens.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Input.SetKeys(s_keysDown.ToArray(), s_keysUp.ToArray());
        s_keysDown.Clear();
        s_keysUp.Clear();
        s_keysUp.AddRange(s_keysUpNext);
        s_keysUpNext.Clear();
        List<MonoBehaviour> fresh;
        while ((fresh = Behaviours().Where(b => !s_started.Contains(b)).ToList()).Count > 0)
            foreach (var b in fresh)
                if (s_started.Add(b) && b != null) b.CallMessage("Start");
        foreach (var b in Behaviours())
            if (s_started.Contains(b)) b.CallMessage("Update");
        MonoBehaviour.StepCoroutines();
        DOTween.ManualUpdate(deltaTime, deltaTime);
    }

    // Destroys the scene, so each behaviour gets OnDestroy.
    public static void Shutdown()
    {
        foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) UnityEngine.Object.Destroy(root);
    }

    public static GameObject Find(string path)
    {
        Transform found = null;
        IEnumerable<Transform> level = SceneManager.GetActiveScene().GetRootGameObjects().Select(go => go.transform);
        foreach (string part in path.Split('/'))
        {
            int index = 0, open = part.LastIndexOf('[');
            string name = part;
            if (part.EndsWith("]") && open > 0 && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out index))
                name = part.Substring(0, open);
            found = level.Where(t => t.name == name).Skip(index).FirstOrDefault();
            if (found == null) return null;
            level = found.Cast<Transform>();
        }
        return found == null ? null : found.gameObject;
    }

    public static bool Click(string path)
    {
        GameObject go = Find(path);
        if (go == null) return false;
        go.SendMessage("OnMouseDown");
        go.SendMessage("OnMouseUpAsButton");
        go.SendMessage("OnMouseUp");
        // A UI button is clicked through the pointer events, not the OnMouse messages.
        foreach (var button in go.GetComponents<UnityEngine.UI.Button>()) button.onClick.Invoke();
        return true;
    }

    public static bool TypeText(string pathAndText)
    {
        string[] parts = pathAndText.Split(' ', 2);
        GameObject go = Find(parts[0]);
        TMP_InputField input = go == null ? null : go.GetComponents<TMP_InputField>().FirstOrDefault();
        if (input == null) return false;
        input.text = parts.Length > 1 ? parts[1] : "";
        input.onEndEdit.Invoke(input.text);
        return true;
    }

    public static string Show(string path)
    {
        GameObject go = Find(path);
        if (go == null) return "no object " + path + "\n";
        var sb = new StringBuilder();
        Print(go.transform, 0, sb);
        return sb.ToString();
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        sb.Append(' ', depth * 2).Append(t.name);
        if (!t.gameObject.activeSelf) sb.Append(" [inactive]");
        foreach (var text in t.gameObject.GetComponents<TMP_Text>()) sb.Append(text.enabled ? ": " : " [off]: ").Append(text.text);
        foreach (var text in t.gameObject.GetComponents<UnityEngine.UI.Text>()) sb.Append(": ").Append(text.text);
        foreach (var input in t.gameObject.GetComponents<TMP_InputField>()) sb.Append(" [input]: ").Append(input.text);
        foreach (var sprite in t.gameObject.GetComponents<SpriteRenderer>()) if (sprite.sprite != null) sb.Append(" <").Append(sprite.sprite.name).Append('>');
        if (t.gameObject.GetComponents<MapPawn>().Length > 0) sb.Append(" at ").Append(t.localPosition.x.ToString("0.00")).Append(',').Append(t.localPosition.y.ToString("0.00"));
        foreach (var series in t.gameObject.GetComponents<WMG_Series>())
            if (series.pointValues.Count > 0) sb.Append(" [").Append(series.pointValues.Count).Append(" points, last ").Append(series.pointValues[^1].y).Append(']');
        sb.Append('\n');
        foreach (Transform child in t) Print(child, depth + 1, sb);
    }

    static List<MonoBehaviour> Behaviours()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects()
            .SelectMany(root => root.GetComponentsInChildren<MonoBehaviour>())
            .Where(b => b != null && b.enabled).ToList();
    }

    static void Run(string line)
    {
        string[] parts = line.Trim().Split(' ', 2);
        string path = parts.Length > 1 ? parts[1].Trim() : "";
        if (parts[0] == "click") Console.WriteLine(Click(path) ? "clicked " + path : "no object " + path);
        else if (parts[0] == "show") Console.Write(Show(path));
        else if (parts[0] == "type") Console.WriteLine(TypeText(path) ? "typed " + path : "no input field " + path);
        else if (parts[0] == "key" && Enum.TryParse(path.Split(' ')[0], out KeyCode key))
        {
            if (!path.EndsWith(" up")) s_keysDown.Add(key);
            if (path.EndsWith(" up")) s_keysUp.Add(key);
            else if (!path.EndsWith(" down")) s_keysUpNext.Add(key);
        }
        else if (parts[0] != "") Console.WriteLine("commands: click <object path>, show <object path>, type <object path> <text>, key <KeyCode> [down|up]");
    }

    public static void Main()
    {
        bool quit = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit = true; };
        using var term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; quit = true; });
        var commands = new ConcurrentQueue<string>();
        new Thread(() => { string line; while ((line = Console.ReadLine()) != null) commands.Enqueue(line); }) { IsBackground = true }.Start();

        BuildScene();
        var clock = Stopwatch.StartNew();
        for (long frame = 1; !quit; frame++)
        {
            while (commands.TryDequeue(out string line)) Run(line);
            Frame(FrameTime);
            long wait = (long)(frame * FrameTime * 1000) - clock.ElapsedMilliseconds;
            if (wait > 0) Thread.Sleep((int)wait);
        }
        Shutdown();
    }
}
