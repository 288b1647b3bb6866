// Test helpers: a fresh world, as a scene would hold it, over the engine and plug-in stand-ins.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class World
{
    /// <summary>An empty world in <paramref name="level"/> with cleared prefs and plug-ins.</summary>
    public static void Reset(string level = "1_Start")
    {
        UnityHost.Reset(level);
        Prime31.PlayGameServices.Reset();
        Prime31.AdMobAndroid.Reset();
        Prime31.Tapjoy.Reset();
        UnityEngine.Advertisements.Advertisement.Reset();
        GoogleIAB.purchasesAsked.Clear();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.calls.Clear();
    }

    /// <summary>A script on a new object, its inspector fields set before Awake, as a scene loads it.</summary>
    public static T Make<T>(Action<T> set = null, string name = null) where T : Component
    {
        var go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    public static TextAsset Csv(string name)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", name + ".csv")));
    }

    /// <summary>The boot objects of the first scene: save, tables and the rules service, started.</summary>
    public static DataTableManager Boot()
    {
        Make<DataManager>(d => d.ThisScene = "1_Start");
        DataTableManager tables = Make<DataTableManager>(t =>
        {
            t.csv_Weapon = new[] { Csv("RefWeapon_1"), Csv("RefWeapon_2"), Csv("RefWeapon_3"), Csv("RefWeapon_4") };
            t.csv_Skin = Csv("RefSkin");
            t.csv_Language = Csv("RefLanguage");
            t.csv_InforText = Csv("RefInforText");
        });
        Make<DataBaseScript>();
        Make<LV_Manager>();
        UnityHost.Step();
        return tables;
    }

    public static T Add<T>(this GameObject go, Action<T> set) where T : Component
    {
        T c = go.AddComponent<T>();
        set(c);
        return c;
    }

    /// <summary>DataManager started in its own scene, as the first scene holds it.</summary>
    public static DataManager Data(string scene = "1_Start")
    {
        DataManager dm = Make<DataManager>(d => d.ThisScene = scene);
        UnityHost.Step();
        return dm;
    }

    /// <summary>The managers that scenes reach through instance: sound and messages, music, frames, social.</summary>
    public static EffectManager Managers()
    {
        var clips = Enumerable.Range(0, 10).Select(i => new AudioClip { name = "clip" + i }).ToArray();
        var messages = Enumerable.Range(0, 6).Select(i =>
        {
            GameObject p = UnityHost.Prefab("Msg" + i);
            p.AddComponent<Label_Message>().Label_This = p.AddComponent<UILabel>();
            p.AddComponent<Des_Sec>();
            return p;
        }).ToArray();
        EffectManager effects = Make<EffectManager>(e => { e.gameObject.AddComponent<AudioSource>(); e.AudioSound_ = clips; e.SystemMessageOb = messages; });
        Make<BGM_MANAGER>(b => b.thisaudio = b.gameObject.AddComponent<AudioSource>());
        Make<FrameManager>();
        Make<DebugManager>();
        Make<RewardManager>();
        Make<TrackingManager>();
        Make<SocialManager>(s =>
        {
            s.Str_Mission = Ids("M", 3); s.Str_S = Ids("S", 4); s.Str_E = Ids("E", 3);
            s.Str_B = Ids("B", 1); s.Str_Etc = Ids("X", 2); s.Str_ACHEIVE = Ids("A", 14);
        });
        UnityHost.Step();
        return effects;
    }

    static string[] Ids(string prefix, int n) { return Enumerable.Range(0, n).Select(i => prefix + i).ToArray(); }

    /// <summary>The text of the system message on screen, or null.</summary>
    public static string Message()
    {
        return Enumerable.Range(0, 6).Select(i => GameObject.Find("Msg" + i + "(Clone)")).Where(g => g != null)
            .Select(g => g.GetComponent<UILabel>().text).LastOrDefault();
    }

    /// <summary>Clips played through EffectManager.AudioPlay, by index.</summary>
    public static int[] Sounds()
    {
        EffectManager e = EffectManager.instance;
        return e.GetComponent<AudioSource>().oneShots.Select(c => Array.IndexOf(e.AudioSound_, c)).ToArray();
    }

    static readonly Type[] Parts = { typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(UIScrollBar), typeof(Camera), typeof(Animator), typeof(Animation) };

    /// <summary>As the scene's inspector would: each empty public object, widget or array of them in
    /// <paramref name="script"/> gets new ones (objects hidden, arrays of eight), named after the field.</summary>
    public static void Panels(Component script)
    {
        foreach (var f in script.GetType().GetFields().Where(f => !f.IsStatic))
        {
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (t != typeof(GameObject) && !Parts.Contains(t)) continue;
            if (!f.FieldType.IsArray) { if (f.GetValue(script) == null) f.SetValue(script, Part(t, f.Name)); continue; }
            var arr = (Array)f.GetValue(script);
            if (arr != null && arr.Length > 0 && arr.GetValue(0) != null) continue;
            arr = Array.CreateInstance(t, Math.Max(8, arr?.Length ?? 0));
            for (int i = 0; i < arr.Length; i++) arr.SetValue(Part(t, f.Name + i), i);
            f.SetValue(script, arr);
        }
    }

    static object Part(Type t, string name)
    {
        var go = new GameObject(name);
        if (t == typeof(GameObject)) { go.SetActive(false); return go; }
        return go.AddComponent(t);
    }

    public static string[] Active(Component script, params string[] names)
    {
        return names.Where(n => ((GameObject)script.GetType().GetField(n).GetValue(script)).activeSelf).ToArray();
    }

    public static DataManager.GameData Game { get { return Singleton<DataManager>.Instance.gameData; } }

    public static void Send(this Component c, string message, object value = null)
    {
        if (value == null) c.gameObject.SendMessage(message);
        else c.gameObject.SendMessage(message, value);
    }

    public static UILabel Label(string name = "Label") { return Make<UILabel>(null, name); }
    public static UISprite Sprite(string name = "Sprite") { return Make<UISprite>(null, name); }
    public static UISlider Slider() { return Make<UISlider>(); }
    public static GameObject Ob(string name = "Ob") { return new GameObject(name); }

    public static bool Logged(string text) { return UnityHost.Logs.Any(l => l.Contains(text)); }
}
