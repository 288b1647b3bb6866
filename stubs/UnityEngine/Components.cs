// Stand-in for Unity's built-in components and assets. They keep what is set so it can be read
// back; nothing is drawn, played, simulated or called on Android.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 force, relativeForce;
        public void AddForce(Vector3 f) { force = force + f; }
        public void AddRelativeForce(float x, float y, float z) { relativeForce = relativeForce + new Vector3(x, y, z); }
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float speed;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first live camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return UnityHost.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.enabled); }
        }
        /// <summary>
        /// Both conversions return the point unchanged; Unity projects it through the camera.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Color color = Color.white;
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
        public void SetFloat(string property, float value) { floats[property] = value; }
        public float GetFloat(string property) { return floats.TryGetValue(property, out float v) ? v : 0f; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AnimationClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        public int playCount;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void Play() { playCount++; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly List<string> triggers = new List<string>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public readonly List<string> played = new List<string>();
        /// <summary>
        /// Any name creates a state for it here; Unity gives null for a name with no clip in the
        /// Animation.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }
        /// <summary>
        /// Both Play overloads record the request and return true whether or not a clip exists;
        /// Unity returns false when there is nothing to play.
        /// </summary>
        public bool Play() { played.Add(""); return true; }
        public bool Play(string name, PlayMode mode) { played.Add(name); return true; }
    }

    public enum PlayMode { StopSameLayer, StopAll }
    public enum KeyCode { None, Escape, Space, Return }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    /// <summary>
    /// Only these languages are declared, numbered from 0 in this order, so their integer values
    /// differ from those in Unity's longer SystemLanguage list.
    /// </summary>
    public enum SystemLanguage { English, Korean, Japanese, Chinese, Thai, Indonesian, Russian, Vietnamese, Portuguese, German, French, Spanish, Unknown }

    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public T GetStatic<T>(string fieldName) { return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
