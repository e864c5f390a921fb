// Stand-in for the Unity engine (UnityEngine): the camera, and the parts that would draw, sound or
// reach the device. No renderer, audio device or Java VM here: what they would show or play is
// kept as state, and each device call is a line in Engine.Calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.Objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                        foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
                return null;
            }
        }

        /// <summary>A plain orthographic mapping, one unit a pixel, along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion r = transform.rotation;
            return new Ray(transform.position + r * new Vector3(position.x, position.y, 0), r * Vector3.forward);
        }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Every clip played, in order: what the speaker would have sounded.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
        public void Stop() { playing = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip that plays now; clips loop, so once started it plays until another.</summary>
        public string playing;

        public bool isPlaying { get { return playing != null; } }

        public void CrossFade(string animation) { playing = animation; }
        public void CrossFade(string animation, float fadeLength) { playing = animation; }
        public bool Play() { playing = playing ?? "default"; return true; }
        public bool Play(string animation) { playing = animation; return true; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    /// <summary>Each state is a one-second clip; a state begins when a bool changes.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        double stateStart = Engine.Now;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) stateStart = Engine.Now;
            bools[name] = value;
        }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = (float)(Engine.Now - stateStart) };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { Engine.Calls.Add("Gizmos.DrawLine " + from + " " + to); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Engine.Calls.Add("Handheld.Vibrate"); }
    }

    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) { Engine.Calls.Add("Java " + className + "." + methodName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { Engine.Calls.Add("Java class " + className); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Engine.Calls.Add("Java " + className + "." + methodName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }
    }
}
