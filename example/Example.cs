// The start: a short example program that does the engine's part for the game's scripts (src/). It
// builds the objects of scene "Start" and scene "Level1" in code, calls Start on their scripts when a
// scene loads, and turns typed lines into triggers, clicks and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Last reported value for each key of Report's snapshot, so that Report prints only what
    /// changed; Build drops the "scene" key so that the scene line prints again after every load,
    /// even when Restart reloads Level1 under the same name.
    /// </summary>
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();

    /// <summary>
    /// A static constructor runs before Begin's first call, so Build is attached to sceneLoaded
    /// before the first LoadScene raises it.
    /// </summary>
    static Example() { SceneManager.sceneLoaded += Build; }

    /// <summary>Loads scene "Start", the menu, as the game begins.</summary>
    public static void Begin() { SceneManager.LoadScene("Start"); }

    /// <summary>
    /// Any scene name other than "Start" builds Level1. "Start" is sent only after every object of
    /// the scene exists, so each script's Start can already reach the others.
    /// </summary>
    static void Build(Scene scene)
    {
        if (scene.name == "Start") BuildStart(); else BuildLevel1();
        Send("Start");
        seen.Remove("scene");
    }

    /// <summary>
    /// The GameObject constructor registers the object in the loaded scene. For a Transform type
    /// such as RectTransform, AddComponent makes the new component the object's transform instead
    /// of listing it among its components.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    /// <summary>Assigns a new shown object, named after the script and the field, to each GameObject field of the script.</summary>
    static void Fill(MonoBehaviour script)
    {
        // DeclaredOnly skips inherited fields, and only fields of exact type GameObject qualify;
        // for example, a field stopButton on GameManager gets an object named
        // "GameManager.stopButton", active and at the root.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(script, new GameObject(script.GetType().Name + "." + field.Name));
    }

    /// <summary>
    /// The object exists only to carry a position; it is itself a root object, so Report lists it
    /// too.
    /// </summary>
    static Transform Point(string name, float x, float y, float z)
    {
        var point = new GameObject(name).transform;
        point.position = new Vector3(x, y, z);
        return point;
    }

    static void BuildStart()
    {
        // The list item has a Button on its root and one child that holds both Text and Image, the
        // shape Report reads through GetChild(0).
        Add<MainMenu>("MainMenu");
        var demo = Add<DemoManager>("DemoManager");
        demo.ListItemPrefab = new GameObject("ListItem");
        demo.ListItemPrefab.AddComponent<Button>();
        var label = new GameObject("ListItemLabel");
        label.AddComponent<Text>();
        label.AddComponent<Image>();
        label.transform.SetParent(demo.ListItemPrefab.transform, false);
        demo.panelToAttachButtonsTo = Add<RectTransform>("Panel");
    }

    /// <summary>
    /// Fill creates every marker and screen of the GameManager active, so the end screens are then
    /// hidden to start the level without them.
    /// </summary>
    static void BuildLevel1()
    {
        var gm = Add<GameManager>("GameManager");
        Fill(gm);
        foreach (var endScreen in new[] { gm.complateLevelUI, gm.restartButton_GO, gm.QuitButton, gm.image_fail, gm.image_NoSuccess, gm.image_Success })
            endScreen.SetActive(false);
        // Set separately because Fill assigns only GameObject fields and countText is a Text.
        gm.countText = Add<Text>("Items");

        // Each trigger gets the same GameManager, whose markers and counter it works on.
        Add<StartGame_RabitHole>("Trigger StartGame_RabitHole").gameManager = gm;
        Add<StartRabbitHole_Minus>("Trigger StartRabbitHole_Minus").gameManager = gm;
        Add<StartMountainIsland_Plus>("Trigger StartMountainIsland_Plus").gameManager = gm;
        Add<StartMountainIsland_Minus>("Trigger StartMountainIsland_Minus").gameManager = gm;
        Add<StartForestIsland_Plus>("Trigger StartForestIsland_Plus").gameManager = gm;
        Add<StartForestIsland_Minus>("Trigger StartForestIsland_Minus").gameManager = gm;
        Add<StartConstructionSite_Plus>("Trigger StartConstructionSite_Plus").gameManager = gm;
        Add<StartConstructionSite_Minus>("Trigger StartConstructionSite_Minus").gameManager = gm;
        Add<StartMedowisland_Plus>("Trigger StartMedowisland_Plus").gameManager = gm;
        Add<StartMedowisland_Minus>("Trigger StartMedowisland_Minus").gameManager = gm;
        Add<StartChickenFarm_Plus>("Trigger StartChickenFarm_Plus").gameManager = gm;
        Add<StartChickenFarm_Minus>("Trigger StartChickenFarm_Minus").gameManager = gm;
        Add<StartMuddyIsland_Plus>("Trigger StartMuddyIsland_Plus").gameManager = gm;
        Add<StartMuddyIsland_Minus>("Trigger StartMuddyIsland_Minus").gameManager = gm;
        Add<StartEasternestFactory_Plus>("Trigger StartEasternestFactory_Plus").gameManager = gm;
        Add<EndGames_Factory>("Trigger EndGames_Factory").gameManager = gm;
        Add<EndTriggerminus>("Trigger EndTriggerminus").gameManager = gm;

        Fill(Add<InAutIslandGate>("InAutIslandGate"));
        Fill(Add<InAutChickenFarm>("InAutChickenFarm"));
        Fill(Add<InAutIslandGateForestIsland>("InAutIslandGateForestIsland"));
        Fill(Add<InAutIslandGateRabitHole>("InAutIslandGateRabitHole"));
        Fill(Add<InAutIslandGate_MountainIsland>("InAutIslandGate_MountainIsland"));
        Fill(Add<InAutMeadowIsland>("InAutMeadowIsland"));
        Fill(Add<InAutMuddyIsland>("InAutMuddyIsland"));
        Fill(Add<InAutislanGate_ConstructionSite>("InAutislanGate_ConstructionSite"));

        // The balloon starts at the origin, 2 units from its first point (0, 2, 0).
        Add<Balloon>("Balloon").path = new[] { Point("BalloonPoint1", 0, 2, 0), Point("BalloonPoint2", 2, 2, 0), Point("BalloonPoint3", 2, 0, 0) };
        // The enemy starts at the origin with speed 1, 1 unit from its first target (1, 0, 0).
        var foe = Add<enemy>("Enemy");
        foe.gameObject.AddComponent<Rigidbody>();
        foe.speed = 1;
        foe.target = new[] { Point("EnemyTarget1", 1, 0, 0), Point("EnemyTarget2", 1, 0, 1), Point("EnemyTarget3", 0, 0, 1) };
        // Two objects carry this tag so that FindGameObjectsWithTag finds a group rather than one.
        new GameObject("Rabbit1").tag = "Rabbit_first";
        new GameObject("Rabbit2").tag = "Rabbit_first";
        Add<RawImage>("CameraBackground").gameObject.AddComponent<simplecamera>();
        Add<permissionscript>("Permission");
    }

    /// <summary>Sends the message to every active object that carries a script.</summary>
    static void Send(string message)
    {
        // Only active objects are found. Distinct matters because SendMessage already calls every
        // script on the object; an object with two scripts would otherwise have each method run
        // twice.
        foreach (var o in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Select(s => s.gameObject).Distinct())
            o.SendMessage(message);
    }

    /// <summary>Carries out one typed line; false when the line is not known.</summary>
    public static bool Command(string line)
    {
        // At most three parts, so the third keeps its spaces: "click OpenLink a b" gives "click",
        // "OpenLink", "a b". A blank line gives one empty word and falls through to false.
        var words = line.Trim().Split(' ', 3);
        var scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
        // The first active script whose type name matches exactly; OnTriggerEnter goes to its
        // whole object with no argument, and false means no such script is active.
        if (words[0] == "enter" && words.Length == 2)
        {
            var trigger = scripts.FirstOrDefault(s => s.GetType().Name == words[1]);
            trigger?.gameObject.SendMessage("OnTriggerEnter");
            return trigger != null;
        }
        // The first active script with an instance method of that name, private or public, takes
        // the third word as the argument, or null when there is none.
        if (words[0] == "click" && words.Length >= 2)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var button = scripts.FirstOrDefault(s => s.GetType().GetMethod(words[1], flags) != null);
            button?.gameObject.SendMessage(words[1], words.Length == 3 ? words[2] : null);
            return button != null;
        }
        // Each frame sets deltaTime to 0.02 and sends FixedUpdate before Update. Zero or a
        // negative count runs no frame yet still returns true, while a non-number falls through to
        // false.
        if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames; i++)
            {
                Time.deltaTime = 0.02f;
                Send("FixedUpdate");
                Send("Update");
            }
            return true;
        }
        return false;
    }

    /// <summary>Prints what a player would see change since the last report.</summary>
    static void Report()
    {
        var scene = SceneManager.GetActiveScene();
        // The scene line also carries the screen orientation, so a change of orientation is
        // reported even when the scene stays the same.
        var now = new Dictionary<string, string> { ["scene"] = scene.name + ", screen " + Screen.orientation };
        // Only root objects are listed, so children such as the list item labels never appear as
        // shown or hidden.
        foreach (var o in scene.GetRootGameObjects()) now[o.name] = o.activeSelf ? "shown" : "hidden";
        // With several GameManagers, the last one found sets the label.
        foreach (var gm in UnityEngine.Object.FindObjectsOfType<GameManager>()) now["label"] = gm.countText.text;
        foreach (var b in UnityEngine.Object.FindObjectsOfType<Balloon>()) now["balloon at"] = b.transform.position.ToString();
        foreach (var e in UnityEngine.Object.FindObjectsOfType<enemy>()) now["enemy at"] = e.transform.position.ToString();
        foreach (var d in UnityEngine.Object.FindObjectsOfType<DemoManager>())
            for (int i = 0; i < d.panelToAttachButtonsTo.childCount; i++)
            {
                var label = d.panelToAttachButtonsTo.GetChild(i).GetChild(0);
                var picture = label.GetComponent<Image>().sprite;
                now["list button " + (i + 1)] = label.GetComponent<Text>().text + ", picture " + (picture == null ? "none" : "high/" + picture.name);
            }
        foreach (var c in UnityEngine.Object.FindObjectsOfType<RawImage>())
            now["camera"] = c.texture is WebCamTexture w && w.isPlaying ? "playing" : "off";

        // A key counts as changed when it is new or its value differs. Keys that vanish from the
        // snapshot stay in seen with their old value.
        var changed = now.Where(kv => !seen.TryGetValue(kv.Key, out var before) || before != kv.Value).ToList();
        foreach (var kv in changed) seen[kv.Key] = kv.Value;
        // Values other than shown or hidden print one key per line. Visibility changes follow,
        // grouped, with shown first: "shown: Panel, Items".
        foreach (var kv in changed.Where(kv => kv.Value != "shown" && kv.Value != "hidden"))
            Console.WriteLine(kv.Key + ": " + kv.Value);
        foreach (var state in new[] { "shown", "hidden" })
        {
            var names = changed.Where(kv => kv.Value == state).Select(kv => kv.Key).ToList();
            if (names.Count > 0) Console.WriteLine(state + ": " + string.Join(", ", names));
        }
    }

    static void Main()
    {
        // Loads the menu and prints its first full report before reading input.
        Begin();
        Report();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped without echo or report. Every other line is echoed and
            // followed by a report, even when the command is unknown.
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            if (!Command(line)) Console.WriteLine("unknown command (enter <Script>, click <Method> [text], frames <n>): " + line);
            Report();
        }
    }
}
