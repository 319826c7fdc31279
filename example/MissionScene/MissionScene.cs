// The start: the mission scene. It builds the scene as its scene file would (the objects and the
// Inspector's wiring; art and sound are blank objects), registers it as scene 1 beside the main
// menu (scene 0, not part of this code), loads it and plays the host's part: it runs frames at 60
// a second as it reads typed commands from standard input, one a line (see README.md). The end of
// the input ends the run and keeps PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds what the command interpreter addresses in the loaded scene. Build refills these fields
/// every time scene 1 loads. It assigns the dictionaries by key, so a reload replaces the old
/// entries instead of failing on duplicates.
/// </summary>
public static class MissionScene
{
    /// <summary>
    /// Build assigns this last. After a reload it points to the new scene's gameplay, so Run and
    /// Show follow the reload because they read it anew on each command.
    /// </summary>
    public static gameplay game;
    /// <summary>
    /// Keys are "water", "energy", "den" and "food". The dictionary is public so tests can reach a
    /// zone's components, such as the water button.
    /// </summary>
    public static readonly Dictionary<string, GameObject> zones = new Dictionary<string, GameObject>();
    /// <summary>
    /// Keys are "player", "enemy" and "cub". "enemy" is only the first of the 42 enemies.
    /// </summary>
    static readonly Dictionary<string, GameObject> actors = new Dictionary<string, GameObject>();

    /// <summary>
    /// Reads one command per line until ReadLine returns null at the end of input. Run raises a
    /// FormatException when a bad number reaches Number or when Convert.ChangeType in Click gets an
    /// argument it can't convert; that exception is reported here and the loop goes on. Any other
    /// exception ends the program before PlayerPrefs.Save is reached.
    /// </summary>
    static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Run(line);
            }
            catch (FormatException)
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        // The scene list is filled only once, so repeated calls keep index 0 as the menu and index
        // 1 as Build. LoadScene then unloads every object of the previous load before building
        // again.
        if (SceneManager.scenes.Count == 0)
        {
            SceneManager.scenes.Add(() => Console.WriteLine("scene 0: the main menu, which is not part of this code; the scene is empty"));
            SceneManager.scenes.Add(Build);
        }
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// The GameObject constructor adds the object to Host.objects. An inactive object stays in that
    /// list, but Live skips it, so its scripts get no Start or Update and Click can't find them.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Numbers the names from 0. For example, Many("Enemy", 3) makes Enemy0, Enemy1 and Enemy2.
    /// </summary>
    static GameObject[] Many(string name, int count) => Enumerable.Range(0, count).Select(n => Make(name + n)).ToArray();

    /// <summary>
    /// Makes an active object that carries one new T and returns that component.
    /// </summary>
    static T With<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    static void Build()
    {
        // The names are Tiger, Tiger1, Tiger2 and Tiger3. Tiger[0] is the player, and Run picks
        // Tiger[3] on levels 9 to 11.
        var tigers = Enumerable.Range(0, 4).Select(n => Make(n == 0 ? "Tiger" : "Tiger" + n).transform).ToArray();
        var player = tigers[0].gameObject;
        player.tag = "Player";
        // Host passes who.GetComponent<Collider>() to trigger scripts. Those scripts read
        // col.gameObject, so an actor without a Collider would hand them null.
        player.AddComponent<Collider>();
        player.AddComponent<Animation>();
        var status = player.AddComponent<StatusC>();
        status.health = 100;
        status.mana = 50;
        var eater = player.AddComponent<eatgameplay>();
        eater.eatbtn = Make("eatbtn");
        eater.eatbtn.AddComponent<eat>();
        eater.pickbtn = Make("pickbtn");
        eater.pickbtn.AddComponent<Pick>();

        // Starts inactive, so findMate gets no Start or Update until something activates the
        // object.
        var mate = Make("TigerMate", false);
        mate.transform.position = new Vector3(40, 0, 40);
        mate.AddComponent<Animation>();
        mate.AddComponent<AudioSource>();
        var finder = mate.AddComponent<findMate>();
        finder.love = Make("love", false);
        finder.jashn = Make("jashn", false);
        finder.attackSound = new AudioClip { name = "attackSound" };

        var g = With<gameplay>("gameplay");
        g.Tiger = tigers;
        g.TigerMate = mate;
        // Each enemy gets the "Enemy" tag and a Collider, so "enter … enemy" hands a trigger a
        // real collider.
        g.Enemy = Many("Enemy", 42);
        foreach (var enemy in g.Enemy)
        {
            enemy.tag = "Enemy";
            enemy.AddComponent<Collider>();
        }
        g.Animals = Many("Animal", 17);
        g.Animalsinfo = Many("Animalinfo", 17);
        g.deadAnimal = Many("deadAnimal", 3);
        g.Images = Many("Image", 4);
        // An empty array rather than null, because the reflection loop below fills only GameObject
        // and Text fields.
        g.targettext = new Text[0];
        // Each tiger's Renderer starts with its own new Material, so a skin set on mainTexture can
        // be read back per tiger.
        g.TigerForText = tigers.Select(t => t.gameObject.AddComponent<Renderer>()).ToArray();
        g.texture = Enumerable.Range(0, 4).Select(n => new Texture2D { name = "skin" + n }).ToArray();
        g.tigerPos = Make("tigerPos").transform;
        g.tigermatePos = Make("tigermatePos").transform;
        g.tigermatePos.position = new Vector3(-30, 0, 25);
        g.lvlimg = With<Image>("lvlimg");
        // Image starts with a fill of 1 and clamps to 0..1, so the bar must be emptied here.
        g.lvlimg.fillAmount = 0;
        // Every other panel, button, camera and text that the Inspector names, each its own object.
        foreach (var field in typeof(gameplay).GetFields().Where(f => f.GetValue(g) == null))
        {
            // Only fields still null are filled, so everything set above is kept. Each new object
            // takes the field's name, which is the name that Show lists as active.
            if (field.FieldType == typeof(GameObject)) field.SetValue(g, Make(field.Name));
            if (field.FieldType == typeof(Text)) field.SetValue(g, With<Text>(field.Name));
        }
        // cave is one of the objects that the reflection loop creates, so this step must come
        // after that loop.
        g.cave.transform.position = new Vector3(-30, 0, 30);
        foreach (var carried in g.deadAnimal) carried.transform.position = g.cave.transform.position;

        var waterZone = With<Enterwater>("WaterZone");
        waterZone.Waterbtn = Make("Waterbtn");
        waterZone.Waterbtn.AddComponent<water>();
        zones["water"] = waterZone.gameObject;
        zones["energy"] = With<energy>("EnergyZone").gameObject;
        zones["den"] = With<enterINDen>("Den").gameObject;
        zones["food"] = With<show_eatbtn>("FoodSpot").gameObject;
        // The Collider lets "enter den cub" hand the den a collider whose object carries
        // AIfriendC.
        var cub = With<AIfriendC>("Cub").gameObject;
        cub.AddComponent<Collider>();
        actors["player"] = player;
        actors["enemy"] = g.Enemy[0];
        actors["cub"] = cub;
        With<indexinfo>("indexinfo");
        With<bl_IconItem>("MapIcon");
        // Assigned last. Until the first load finishes, game stays null.
        game = g;
    }

    /// <summary>
    /// Uses the invariant culture, so "5.5" parses the same under any locale. A word that isn't a
    /// number throws FormatException, which Main reports.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int level = PlayerPrefs.GetInt("Level");
        // Chooses which tiger "move" and "kill" act on. For example, Level 10 gives Tiger3 and
        // Level 12 gives Tiger.
        var tiger = level >= 9 && level <= 11 ? game.Tiger[3] : game.Tiger[0];
        switch (words[0])
        {
            case "click" when words.Length > 1:
                if (!Click(words[1], words.Skip(2).ToArray())) Console.WriteLine("no button on screen calls " + words[1]);
                return;
            // When a guard fails, such as an unknown zone or a wrong word count, control leaves
            // the switch and reaches the "unknown command" message below.
            case "enter" when words.Length == 3 && zones.ContainsKey(words[1]) && actors.ContainsKey(words[2]):
                Host.Enter(zones[words[1]], actors[words[2]]);
                return;
            case "exit" when words.Length == 3 && zones.ContainsKey(words[1]) && actors.ContainsKey(words[2]):
                Host.Exit(zones[words[1]], actors[words[2]]);
                return;
            case "move" when words.Length == 4:
                tiger.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                return;
            case "kill" when words.Length == 2:
                // What the scene's enemy scripts report on a kill: a carcass beside the tiger.
                var carcass = new GameObject("Carcass") { tag = "ragdol" };
                carcass.AddComponent<Rigidbody>();
                carcass.transform.position = new Vector3(tiger.position.x + 1, tiger.position.y, tiger.position.z);
                gameplay.Isdead = true;
                gameplay.pickFox |= words[1] == "fox";
                gameplay.pickGazelle |= words[1] == "gazelle";
                return;
            // Has no guard, so extra words after "die" are ignored.
            case "die":
                gameplay.playerdead = true;
                return;
            case "show":
                Show();
                return;
        }
        // A lone integer runs that many frames of 1/60 s each. For example, "60" advances one
        // second at timeScale 1. A count of zero or less runs nothing.
        if (words.Length == 1 && int.TryParse(words[0], out int frames))
            Host.RunFrames(frames);
        else
            Console.WriteLine("unknown command: " + line);
    }

    // What a UI button does: calls that public method of a script on an active object.
    static bool Click(string method, string[] args)
    {
        // FindObjectsOfType searches only active objects. When two scripts declare the method, the
        // first in Host.objects order wins. DeclaredOnly leaves out methods that a script only
        // inherits.
        foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            // Arguments are converted to each parameter's type with the invariant culture, and any
            // missing argument takes the parameter's default. For example, "click
            // animalInfoFunction 3" passes the int 3.
            m.Invoke(script, m.GetParameters().Select((p, n) => n < args.Length ? Convert.ChangeType(args[n], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray());
            return true;
        }
        return false;
    }

    static void Show()
    {
        // Health and mana are always read from Tiger[0], even on levels where Run moves Tiger[3].
        var status = game.Tiger[0].GetComponent<StatusC>();
        Console.WriteLine($"Level {PlayerPrefs.GetInt("Level")}, Totalscore {PlayerPrefs.GetInt("Totalscore")}, score shown {game.totalScoreScene.text}");
        Console.WriteLine($"bar {game.lvlimg.fillAmount} {game.lvltxt.text}, health {status.health}, mana {status.mana}");
        Console.WriteLine("active: " + string.Join(" ", Host.objects.Where(o => o.activeSelf).Select(o => o.name)));
        Console.WriteLine("animations: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Animation>().Select(a => a.gameObject.name + " " + a.lastPlayed)));
        Console.WriteLine($"sky {RenderSettings.skybox?.name} {RenderSettings.ambientMode}");
        Console.WriteLine($"swim {Enterwater.swim}, fuel {energy.fuel}, denEntrance {enterINDen.denEntrance}, denHasKids {enterINDen.denHasKids}, popshow {eatgameplay.popshow}, find {gameplay.find}");
    }
}
