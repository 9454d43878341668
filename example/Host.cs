// The start: a console host that does the engine's part for the game's scripts and no more. It builds
// the objects a scene holds, runs frames of 1/60 s through the engine stand-in, turns typed commands
// into what a player does, and prints what changed after each command.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

public class Host
{
    public static readonly string[] Scenes = new[] { "Menu" }
        .Concat(Enumerable.Range(1, 15).Select(i => "Level" + i)).Concat(new[] { "Level9B" }).ToArray();

    /// <summary>Objects a scene holds switched off until a script shows them.</summary>
    static readonly HashSet<string> Hidden = new HashSet<string>
    {
        "ModeScreen", "SelectionScreen", "normal", "challenge", "Options",
        "playbtn_hilighter", "modbtn_hilighter", "lvl1btn_hilighter", "RewindSliderBtn", "RewindPlayBtn",
        "canvas", "campechay", "Cam2", "BackMan", "strecher", "camera1", "ParkingSign", "hospitalSign",
        "destination", "Bench", "Helicopter", "HeliViewCmera", "realhelicptr", "Arrow2", "throtleDwn"
    };

    /// <summary>The components the scripts get from an object, by the field it fills.</summary>
    static readonly Dictionary<string, Type[]> Parts = new Dictionary<string, Type[]>
    {
        ["D"] = new[] { typeof(Image) },
        ["R"] = new[] { typeof(Image) },
        ["HandBrakeBtn"] = new[] { typeof(RectTransform), typeof(Image) },
        ["BrakeBtn"] = new[] { typeof(Image) },
        ["Handbrake_Side"] = new[] { typeof(RectTransform) },
        ["HandBrake_Mid"] = new[] { typeof(RectTransform) },
        ["player"] = new[] { typeof(Rigidbody) },
        ["ambulance"] = new[] { typeof(Rigidbody) },
        ["Helicopter"] = new[] { typeof(Animator) },
        ["HeliPad"] = new[] { typeof(Animator) },
        ["Heli"] = new[] { typeof(HelicopterController), typeof(Rigidbody) },
        ["Throtle"] = new[] { typeof(Slider) }
    };

    static readonly Dictionary<string, Vector3> Places = new Dictionary<string, Vector3>
    {
        ["Handbrake_Side"] = new Vector3(-300, -150, 0),
        ["HandBrake_Mid"] = new Vector3(0, -150, 0)
    };

    readonly Dictionary<string, Collider> colliders = new Dictionary<string, Collider>();
    Dictionary<string, string> last = new Dictionary<string, string>();

    public Host()
    {
        EngineLoop.Reset();
        EngineLoop.BuildScenes = Scenes;
        last = Snap();
    }

    public static void Main()
    {
        var host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null) host.Do(line);
    }

    public void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        Console.WriteLine("> " + line.Trim());
        try
        {
            if (!Command(w)) Console.WriteLine("unknown command: " + w[0] + " (the README lists them)");
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot do '" + line.Trim() + "': " + e.Message);
        }
        if (EngineLoop.PendingScene != null) Build(EngineLoop.PendingScene);
        Flush();
    }

    bool Command(string[] w)
    {
        switch (w[0])
        {
            case "load": Build(w[1]); Frame(); return true;
            case "click": Click(w[1]); return true;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(w[1]) * 60); i > 0; i--) Frame();
                return true;
            case "key": Input.SetKey(Enum.Parse<KeyCode>(w[1]), w[2] == "down"); return true;
            case "enter":
            case "stay":
            case "exit":
                var trigger = Script(w[1]);
                EngineLoop.Send(trigger, "OnTrigger" + char.ToUpper(w[0][0]) + w[0].Substring(1), Tagged(w[2]));
                return true;
            case "move": Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4])); return true;
            case "slider": Slide(w[1], float.Parse(w[2])); return true;
            case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); return true;
            case "pause":
            case "resume":
                foreach (var b in EngineLoop.Behaviours()) EngineLoop.Send(b, "OnApplicationPause", w[0] == "pause");
                return true;
        }
        return false;
    }

    void Frame()
    {
        EngineLoop.Frame(1f / 60);
        if (EngineLoop.PendingScene != null) Build(EngineLoop.PendingScene);
    }

    void Click(string target)
    {
        var parts = target.Split('.');
        var script = Script(parts[0]);
        if (script.GetType().GetMethod(parts[1], Type.EmptyTypes) == null) throw new ArgumentException(parts[0] + " has no button method " + parts[1]);
        EngineLoop.Send(script, parts[1]);
    }

    /// <summary>A drag: the value moves, a frame passes, and the rewind slider's event calls Draging.</summary>
    void Slide(string name, float value)
    {
        var slider = Find(name).GetComponent<Slider>() ?? throw new ArgumentException(name + " is not a slider");
        slider.value = value;
        var manager = (GameManagerzz)Object.FindObjectOfType(typeof(GameManagerzz));
        if (manager == null || manager.slider != slider) return;
        Frame();
        foreach (var keeper in manager.RewindObj) keeper.Draging();
    }

    /// <summary>The first script of that class in the scene.</summary>
    public MonoBehaviour Script(string className)
    {
        return AllScripts().FirstOrDefault(c => c.GetType().Name == className)
            ?? throw new ArgumentException("no " + className + " in this scene");
    }

    static IEnumerable<MonoBehaviour> AllScripts() { return EngineLoop.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()); }

    public GameObject Find(string name)
    {
        return EngineLoop.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name + " in this scene");
    }

    /// <summary>A collider of that tag, kept out of the scene's objects.</summary>
    Collider Tagged(string tag)
    {
        if (!colliders.TryGetValue(tag, out var collider))
        {
            var o = new GameObject(tag + " collider") { tag = tag };
            EngineLoop.Objects.Remove(o);
            colliders[tag] = collider = o.AddComponent<Collider>();
        }
        return collider;
    }

    void Build(string scene)
    {
        Flush();
        if (!Scenes.Contains(scene))
        {
            Console.WriteLine("scene " + scene + " is not in the build list");
            EngineLoop.PendingScene = null;
            return;
        }
        EngineLoop.BeginScene(scene);
        if (scene == "Menu") Add<MainMenu>("MainMenu");
        else BuildLevel();
        foreach (var script in AllScripts().ToList()) Fill(script);
        Console.WriteLine("scene " + scene + " (build index " + Application.loadedLevel + ") built");
        last = Snap();
        EngineLoop.EndLoading();
    }

    void BuildLevel()
    {
        var manager = Add<GameManagerzz>("Canvas");
        manager.RewindObj = new[] { Add<RewindObjectsTimeKeeper>("RewindObject1"), Add<RewindObjectsTimeKeeper>("RewindObject2") };
        manager.RewindRigidBody = manager.RewindObj.Select(r => r.gameObject.AddComponent<Rigidbody>()).ToArray();
        var chassis = new GameObject("Chassis").transform;
        chassis.parent = new GameObject("AMBULANCE 06 (1)").transform;
        foreach (var light in new[] { "True", "True (1)", "True (2)", "True (3)", "False", "False (1)" })
            new GameObject(light).transform.parent = chassis;
        Add<AmbulanceLights>("AmbulanceLights");
        Add<TruckCollision>("TruckCollision");
        Add<patientIN>("patientIN");
        Add<HeliAnimScript>("HeliAnimScript");
        Add<leCircTrigger>("leCircTrigger");
        Add<heli_pad_anim>("heli_pad_anim");
        Add<Arrows_Crtl_script>("Arrows_Crtl_script");
        // Two cameras on one target: one turns smoothly, the other at once.
        var target = new GameObject("Target").transform;
        Add<LookAtTargetController>("LookAtTargetController").Target = target;
        var atOnce = Add<LookAtTargetController>("LookAtTargetController (at once)");
        atOnce.Target = target;
        atOnce.smooth = false;
        Add<loadingScript>("loadingScript");
        Add<ColorCorrectionRamp>("ColorCorrectionRamp");
    }

    T Add<T>(string name) where T : Component { return Make(name, typeof(T)).GetComponent<T>(); }

    GameObject Make(string name, params Type[] components)
    {
        var o = new GameObject(name);
        foreach (var type in (Parts.TryGetValue(name, out var parts) ? parts : new Type[0]).Concat(components)) o.AddComponent(type);
        // The helicopter's and the helipad's Animators wait for a script to start them.
        if (name == "Helicopter" || name == "HeliPad") o.GetComponent<Animator>().enabled = false;
        if (Places.TryGetValue(name, out var place)) o.transform.position = place;
        o.SetActive(!Hidden.Contains(name));
        return o;
    }

    /// <summary>Each empty public field gets an object named after it, as the scene's references do.</summary>
    void Fill(MonoBehaviour script)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var t = f.FieldType;
            if (t.IsValueType || f.GetValue(script) != null) continue;
            if (t == typeof(GameObject)) f.SetValue(script, Make(f.Name));
            else if (t == typeof(GameObject[])) f.SetValue(script, Enumerable.Range(0, 16).Select(i => Make(f.Name + "[" + i + "]")).ToArray());
            // A script reference points at the scene's script of that class, where there is one.
            else if (typeof(Component).IsAssignableFrom(t))
                f.SetValue(script, (typeof(MonoBehaviour).IsAssignableFrom(t) ? Object.FindObjectOfType(t) : null) ?? Make(f.Name, t).GetComponents<Component>().Last());
            else if (typeof(Object).IsAssignableFrom(t))
            {
                var asset = (Object)Activator.CreateInstance(t);
                asset.name = f.Name;
                f.SetValue(script, asset);
            }
        }
    }

    void Flush()
    {
        var now = Snap();
        foreach (var item in now)
            if (!last.TryGetValue(item.Key, out var was) || was != item.Value)
                Console.WriteLine(item.Key + ": " + (was ?? "none") + " -> " + item.Value);
        var keys = PlayerPrefs.Written.Distinct().ToList();
        if (keys.Count > 0) Console.WriteLine("PlayerPrefs: " + string.Join(", ", keys.Select(k => k + "=" + PlayerPrefs.GetInt(k))));
        PlayerPrefs.Written.Clear();
        last = now;
    }

    /// <summary>What can be seen: engine settings, the scripts' static flags, and each object's state.</summary>
    static Dictionary<string, string> Snap()
    {
        var s = new Dictionary<string, string>
        {
            ["Time.timeScale"] = Show(Time.timeScale),
            ["AudioListener.pause"] = Show(AudioListener.pause),
            ["quality level"] = Show(QualitySettings.GetQualityLevel()),
            ["Graphics.Blit calls"] = Show(Graphics.BlitCount),
            ["Graphics.Blit last"] = Graphics.LastMaterial == null ? "none"
                : Graphics.LastSource.name + " -> " + Graphics.LastDestination.name + " through " + Graphics.LastMaterial
        };
        foreach (var type in typeof(MainMenu).Assembly.GetTypes().Where(t => t.Namespace == null))
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral))
                Put(s, type.Name + "." + f.Name, f.GetValue(null));
        var seen = new HashSet<string>();
        foreach (var o in EngineLoop.Objects)
        {
            var key = o.name;
            for (int n = 2; !seen.Add(key); n++) key = o.name + " #" + n;
            s[key + " active"] = Show(o.activeSelf);
            foreach (var c in o.GetComponents<Component>())
            {
                var type = c.GetType();
                foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.Name != "localPosition"))
                    Put(s, key + " " + type.Name + "." + f.Name, f.GetValue(c));
                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
                    Put(s, key + " " + type.Name + "." + p.Name, p.GetValue(c));
                if (c is Animator animator)
                    foreach (var b in animator.bools) s[key + " Animator " + b.Key] = Show(b.Value);
            }
        }
        return s;
    }

    static void Put(Dictionary<string, string> s, string key, object value)
    {
        if (value == null || value is Object || value is string || value is Vector2 || value is Vector3 || value.GetType().IsPrimitive || value.GetType().IsEnum)
            s[key] = Show(value);
    }

    static string Show(object value)
    {
        if (value == null) return "none";
        if (value is Object o) return o.name;
        if (value is float f) return f.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        return value.ToString();
    }
}
