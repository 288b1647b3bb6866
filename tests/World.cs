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

    public static T Make<T>(string name = null) where T : Component
    {
        return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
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
        DataManager dm = Make<DataManager>();
        dm.ThisScene = scene;
        UnityHost.Step();
        return dm;
    }

    public static DataManager.GameData Game { get { return Singleton<DataManager>.Instance.gameData; } }

    public static void Send(this Component c, string message, object value = null)
    {
        if (value == null) c.gameObject.SendMessage(message, SendMessageOptions.RequireReceiver);
        else c.gameObject.SendMessage(message, value);
    }

    public static UILabel Label(string name = "Label") { return Make<UILabel>(name); }
    public static UISprite Sprite(string name = "Sprite") { return Make<UISprite>(name); }
    public static GameObject Ob(string name = "Ob") { return new GameObject(name); }

    public static bool Logged(string text) { return UnityHost.Logs.Any(l => l.Contains(text)); }
}
