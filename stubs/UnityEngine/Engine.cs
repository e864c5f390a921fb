// Stand-in for the Unity player: the one driving class of the engine stand-in. The start and the
// tests use it to run frames, feed input and read what the game asked of the device; nothing in
// src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double Epsilon = 1e-5;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>One line for each thing asked of the device or of an outside service, in order.</summary>
        public static readonly List<string> Calls = new List<string>();
        /// <summary>The build's scene names, by index.</summary>
        public static string[] Scenes;
        /// <summary>Called with the index after each level load: the host makes that scene's objects.</summary>
        public static Action<int> SceneLoaded;
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

        internal static double Now;
        internal static int? pendingLevel;
        static int frame;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static Vector3? click;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        /// <summary>An empty world: no objects, time 0, level 0, and every record back to its default.</summary>
        public static void Reset()
        {
            ClearScene();
            Calls.Clear();
            PlayerPrefs.ints.Clear();
            Scenes = null;
            SceneLoaded = null;
            Platform = RuntimePlatform.LinuxPlayer;
            Now = 0;
            frame = 0;
            pendingLevel = null;
            click = null;
            pressed.Clear();
            released.Clear();
            ClearInput();
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Time.timeSinceLevelLoad = 0f;
            Application.loadedLevel = 0;
            AudioListener.volume = 1f;
            Random.Reset();
        }

        /// <summary>The next frame sees the mouse at (x, y) and the left button going down.</summary>
        public static void Click(float x, float y) { click = new Vector3(x, y, 0); }

        public static void Press(KeyCode key) { pressed.Add(key); }

        public static void Release(KeyCode key) { released.Add(key); }

        /// <summary>Frames of 0.02 s until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / 0.02f - Epsilon);
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>One frame of that many unscaled seconds.</summary>
        public static void Step(float seconds = 0.02f)
        {
            frame++;
            float dt = seconds * Time.timeScale;
            Time.deltaTime = dt;
            Now += dt;
            Time.timeSinceLevelLoad += dt;
            if (click != null) { Input.mouse = click.Value; Input.mouseDown = true; }
            Input.down.UnionWith(pressed);
            Input.up.UnionWith(released);
            click = null;
            pressed.Clear();
            released.Clear();

            foreach (MonoBehaviour b in Behaviours())
                if (Runnable(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (Runnable(b) && b.started) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && frame > c.resumeAfterFrame && Now + Epsilon >= c.resumeAt) Advance(c);
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in Behaviours())
                if (Runnable(b) && b.started) Call(b, "LateUpdate");
            // Bodies and agents are moved once per frame, after LateUpdate, by the scaled frame
            // time, and FixedUpdate is never called; Unity steps physics on a fixed timestep
            // before Update and calls FixedUpdate there.
            foreach (GameObject go in Objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is Rigidbody body) body.Move(dt);
                        if (c is NavMeshAgent agent) agent.Move(dt);
                    }
            // Only Enter and Exit messages are sent; Unity also sends OnTriggerStay and
            // OnCollisionStay while a pair keeps touching.
            Contacts();

            foreach (var d in destroys.ToArray())
                if (Now + Epsilon >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }
            if (pendingLevel != null) LoadNow(pendingLevel.Value);
            ClearInput();
        }

        /// <summary>The editor's gizmo pass.</summary>
        public static void DrawGizmos()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.gameObject.activeInHierarchy) Call(b, "OnDrawGizmos");
        }

        static void ClearInput()
        {
            Input.mouseDown = false;
            Input.down.Clear();
            Input.up.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray()) list.AddRange(go.GetComponents<MonoBehaviour>());
            return list;
        }

        static bool Runnable(MonoBehaviour b) { return b.IsAlive && b.enabled && b.gameObject.activeInHierarchy; }

        internal static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in Objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is Collider col && col.Usable) yield return col;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return;
            if (Invoke(m, b, null) is IEnumerator routine) StartCoroutine(b, routine, null);
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            owner.coroutines.Add(c);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            if (c.owner.IsAlive && c.owner.gameObject.activeInHierarchy && c.routine.MoveNext() && !c.done)
            {
                c.resumeAfterFrame = frame;
                // Only WaitForSeconds is told apart; any other yielded value, a nested IEnumerator
                // or a Coroutine included, waits just one frame, whereas Unity runs the nested
                // routine or waits for the coroutine to finish.
                c.resumeAt = c.routine.Current is WaitForSeconds w ? Now + w.seconds : Now;
                return;
            }
            c.done = true;
            c.owner.coroutines.Remove(c);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, Now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                // OnDestroy is never called on the destroyed behaviours, unlike Unity; only
                // OnDisable is sent.
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) if (b.enabled) Call(b, "OnDisable");
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) b.StopAllCoroutines();
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    b.StopAllCoroutines();
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                }
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        /// <summary>Every object destroyed, with its coroutines, pending destroys and contacts.</summary>
        static void ClearScene()
        {
            foreach (GameObject go in Objects.ToArray()) DestroyNow(go);
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
        }

        static void LoadNow(int index)
        {
            pendingLevel = null;
            ClearScene();
            Application.loadedLevel = index;
            Time.timeSinceLevelLoad = 0f;
            SceneLoaded?.Invoke(index);
        }

        /// <summary>Enter and exit messages for the pairs of boxes that begin or stop overlapping.</summary>
        static void Contacts()
        {
            Collider[] all = Colliders().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject) continue;
                    Rigidbody ra = a.GetComponentInParent<Rigidbody>(), rb = b.GetComponentInParent<Rigidbody>();
                    if (ra != null && ra == rb) continue;
                    if (a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var pair in now)
                if (!contacts.Contains(pair)) Touch(pair.Item1, pair.Item2, "Enter");
            foreach (var pair in contacts)
                if (!now.Contains(pair) && pair.Item1.Usable && pair.Item2.Usable) Touch(pair.Item1, pair.Item2, "Exit");
            contacts = now;
        }

        static void Touch(Collider a, Collider b, string phase)
        {
            // Trigger messages are sent even when neither side has a Rigidbody; Unity sends none
            // unless at least one of the two has one.
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.Deliver("OnTrigger" + phase, b);
                b.gameObject.Deliver("OnTrigger" + phase, a);
            }
            else if (a.GetComponentInParent<Rigidbody>() != null || b.GetComponentInParent<Rigidbody>() != null)
            {
                a.gameObject.Deliver("OnCollision" + phase, new Collision { collider = b });
                b.gameObject.Deliver("OnCollision" + phase, new Collision { collider = a });
            }
        }

        /// <summary>A copy of the whole hierarchy, references inside it pointing at the copies.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if (source == null)
            {
                var plain = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, plain, map);
                plain.name = original.name + "(Clone)";
                return plain;
            }
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.SetActive(source.activeSelf);
            if (source.transform is RectTransform) go.AddComponent<RectTransform>();
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            // Every field that is not readonly is copied, private and non-serialized ones
            // included; Unity's Instantiate copies only serialized fields.
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Members))
                    if (!f.IsInitOnly) f.SetValue(target, Remap(f.GetValue(source), map));
            if (source is Behaviour b) ((Behaviour)target).isEnabled = b.isEnabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
