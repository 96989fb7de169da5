// Stand-in for Unity's player loop (UnityEngine): Time, and Engine, whose Step advances one frame
// (Starts, fixed steps with physics, Update, coroutines and Invokes, tweens, MEC, LateUpdate,
// destroys) and whose Reset clears the world for a new launch. Instantiate's copying is here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// The frame loop that Unity runs; the host (and the tests) call Step once a frame.
    /// </summary>
    public static class Engine
    {
        internal struct PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();
        internal static readonly List<BoxCollider> s_Colliders = new List<BoxCollider>();
        internal static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static List<PendingInvoke> s_Invokes = new List<PendingInvoke>();
        private static readonly List<Object> s_Destroys = new List<Object>();
        private static float s_FixedTime;

        /// <summary>Exceptions thrown by scripts; like Unity, the frame goes on and they are logged.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Advances one frame of that many real seconds.</summary>
        public static void Step(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            // Time.deltaTime has no upper limit here, unlike Unity, which caps it at
            // Time.maximumDeltaTime; so one long Step runs every fixed step that is due.
            Time.deltaTime = seconds * Time.timeScale;
            Time.unscaledTime += seconds;
            // realtimeSinceStartup moves only by the seconds given to Step, unlike Unity, where it
            // follows the wall clock. WaitForSecondsRealtime therefore waits in stepped time too.
            Time.realtimeSinceStartup += seconds;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.BeginFrame();
            RunStarts();

            float frameDelta = Time.deltaTime;
            while (s_FixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                s_FixedTime += Time.fixedDeltaTime;
                // Time.time keeps the frame's value during FixedUpdate here, unlike Unity, where
                // Time.time reads as the fixed-step time (Time.fixedTime) inside FixedUpdate.
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameDelta;

            RunStarts();
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            Guard(() => DG.Tweening.DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime));
            Guard(() => MEC.Timing.Step(Time.deltaTime));
            CallAll("LateUpdate");
            FlushDestroys();
        }

        /// <summary>Clears the world, the clocks and the plug-ins' queues, as a new launch would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Bodies.Clear();
            s_Colliders.Clear();
            s_PendingStart.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            errors.Clear();
            s_FixedTime = 0;
            Time.deltaTime = 0;
            Time.unscaledDeltaTime = 0;
            Time.time = 0;
            Time.unscaledTime = 0;
            Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Debug.unityLogger.logEnabled = true;
            Input.SetMouse(false, Vector2.zero);
            Input.BeginFrame();
            PlayerPrefs.Unload();
            DG.Tweening.DOTween.Clear();
            MEC.Timing.Clear();
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
            if (c is Rigidbody) s_Bodies.Add((Rigidbody)c);
            if (c is BoxCollider) s_Colliders.Add((BoxCollider)c);
        }

        internal static void Unregister(Component c)
        {
            if (c is MonoBehaviour) s_Behaviours.Remove((MonoBehaviour)c);
            if (c is Rigidbody) s_Bodies.Remove((Rigidbody)c);
            if (c is BoxCollider) s_Colliders.Remove((BoxCollider)c);
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                errors.Add(e);
                Console.Error.WriteLine("Exception: " + e);
            }
        }

        internal static void Call(MonoBehaviour mb, string message)
        {
            Action action = mb.Message(message);
            if (action != null) Guard(action);
        }

        /// <summary>Awake once, then OnEnable and a queued Start when enabled.</summary>
        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
            {
                Enable(mb);
            }
        }

        internal static void Enable(MonoBehaviour mb)
        {
            Call(mb, "OnEnable");
            if (!mb.m_Started && !mb.m_StartQueued)
            {
                mb.m_StartQueued = true;
                s_PendingStart.Add(mb);
            }
        }

        /// <summary>Runs the messages of an object and its active children that became active or inactive.</summary>
        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (go.activeInHierarchy != active) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                if (go.activeInHierarchy != active) return;
                if (active)
                {
                    Activate(mb);
                }
                else
                {
                    if (mb.enabled && mb.m_Awoken) Call(mb, "OnDisable");
                    foreach (Coroutine co in s_Coroutines)
                    {
                        if (ReferenceEquals(co.m_Owner, mb)) co.m_Done = true;
                    }
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf && !child.m_Destroyed)
                {
                    ActivationChanged(child.gameObject, active);
                }
            }
        }

        private static void RunStarts()
        {
            while (s_PendingStart.Count > 0)
            {
                MonoBehaviour[] starts = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (MonoBehaviour mb in starts)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Started || mb.m_Destroyed) continue;
                    if (!mb.isActiveAndEnabled)
                    {
                        continue;
                    }
                    mb.m_Started = true;
                    Call(mb, "Start");
                }
            }
        }

        private static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_PendingDestroy)
                {
                    Call(mb, message);
                }
            }
        }

        private static void RunInvokes()
        {
            List<PendingInvoke> due = s_Invokes.FindAll(p => p.at <= Time.time + 1e-5f);
            if (due.Count == 0) return;
            s_Invokes.RemoveAll(p => p.at <= Time.time + 1e-5f);
            due.Sort((a, b) => a.at.CompareTo(b.at));
            foreach (PendingInvoke p in due)
            {
                if (p.owner.m_Destroyed) continue;
                Action action = p.owner.Message(p.method);
                if (action != null) Guard(action);
            }
        }

        /// <summary>Runs a coroutine to its next yield and records what it waits for.</summary>
        internal static void Advance(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.m_Routine.MoveNext());
            if (!more)
            {
                co.m_Done = true;
                return;
            }
            object wait = co.m_Routine.Current;
            co.m_Wait = wait;
            if (wait is WaitForSeconds)
            {
                co.m_ResumeAt = Time.time + ((WaitForSeconds)wait).m_Seconds;
            }
            else if (wait is WaitForSecondsRealtime)
            {
                co.m_ResumeAt = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)wait).m_Seconds;
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    continue;
                }
                if (co.m_Wait is WaitForSeconds && Time.time + 1e-5f < co.m_ResumeAt) continue;
                if (co.m_Wait is WaitForSecondsRealtime && Time.realtimeSinceStartup + 1e-5f < co.m_ResumeAt) continue;
                Advance(co);
            }
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        internal static void QueueDestroy(Object obj)
        {
            s_Destroys.Add(obj);
        }

        private static void FlushDestroys()
        {
            while (s_Destroys.Count > 0)
            {
                Object[] list = s_Destroys.ToArray();
                s_Destroys.Clear();
                foreach (Object obj in list)
                {
                    if (obj.m_Destroyed) continue;
                    GameObject go = obj as GameObject;
                    if (go != null)
                    {
                        if (go.activeInHierarchy)
                        {
                            go.m_ActiveSelf = false;
                            ActivationChanged(go, false);
                        }
                        go.transform.SetParent(null, false);
                        // No OnDestroy message is sent to the behaviours of a destroyed object or
                        // component here, unlike Unity, which calls OnDestroy on each destroyed
                        // behaviour that had been awoken.
                        DestroyHierarchy(go);
                    }
                    else if (obj is Component)
                    {
                        Component c = (Component)obj;
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.isActiveAndEnabled && mb.m_Awoken) Call(mb, "OnDisable");
                        c.m_Destroyed = true;
                        c.gameObject.m_Components.Remove(c);
                        Unregister(c);
                    }
                    else
                    {
                        obj.m_Destroyed = true;
                    }
                }
            }
        }

        private static void DestroyHierarchy(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                DestroyHierarchy(child.gameObject);
            }
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                Unregister(c);
            }
            s_GameObjects.Remove(go);
        }
    }

    /// <summary>
    /// Instantiate's copy of a hierarchy: each object and component copied, then every reference
    /// (and array of references) into the original hierarchy pointed at its copy.
    /// </summary>
    internal static class Cloner
    {
        public static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            List<Component> copies = new List<Component>();
            GameObject root = CopyTree(original, null, map, copies);
            root.name = original.name + "(Clone)";
            root.transform.position = original.transform.position;
            root.transform.rotation = original.transform.rotation;
            foreach (Component c in copies)
            {
                Remap(c, map);
                c.OnCloned();
            }
            if (root.activeInHierarchy)
            {
                Engine.ActivationChanged(root, true);
            }
            return root;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.m_ActiveSelf = original.m_ActiveSelf;
            copy.tag = original.tag;
            map[original] = copy;
            map[original.transform] = copy.transform;
            Transform t = copy.transform;
            t.m_Parent = parent;
            if (parent != null) parent.m_Children.Add(t);
            t.localPosition = original.transform.localPosition;
            t.localRotation = original.transform.localRotation;
            t.localScale = original.transform.localScale;
            RectTransform rect = original.transform as RectTransform;
            if (rect != null)
            {
                ((RectTransform)t).sizeDelta = rect.sizeDelta;
                ((RectTransform)t).offsetMax = rect.offsetMax;
            }
            foreach (Component c in original.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // and the copy shares any list or other non-Object reference with the original.
                // Unity's Instantiate copies only serialized fields and gives the copy its own
                // lists.
                Component cc = (Component)CloneObject(c);
                cc.m_GameObject = copy;
                copy.m_Components.Add(cc);
                Engine.Register(cc);
                map[c] = cc;
                copies.Add(cc);
            }
            foreach (Transform child in original.transform.m_Children)
            {
                CopyTree(child.gameObject, t, map, copies);
            }
            return copy;
        }

        private static object CloneObject(object o)
        {
            MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            return clone.Invoke(o, null);
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    Object obj = value as Object;
                    Object mapped;
                    if (!ReferenceEquals(obj, null) && map.TryGetValue(obj, out mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                    else if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            Object item = array.GetValue(i) as Object;
                            if (!ReferenceEquals(item, null) && map.TryGetValue(item, out mapped)) array.SetValue(mapped, i);
                        }
                        f.SetValue(c, array);
                    }
                }
            }
        }

        private sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
