// Stand-in for the Unity player loop, which is not public API in Unity: it holds the loaded scene's
// objects, loads scenes, runs frames (Start, Update, coroutines, InvokeRepeating, NavMeshAgent
// moves, trigger exits) and calls the scripts' private lifecycle methods by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool QuitRequested;
        internal static bool building;
        internal static double clock;
        internal static int frameCount, pendingLoad = -1;
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wakeAt;
            public int wakeFrame;
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public MethodInfo method;
            public double next;
            public float rate;
        }

        /// <summary>Presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static bool IsDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>Puts the engine back to its state at program start; for tests.</summary>
        public static void Reset()
        {
            Objects.Clear();
            routines.Clear();
            invokes.Clear();
            overlaps.Clear();
            pressed.Clear();
            clock = 0;
            frameCount = 0;
            pendingLoad = -1;
            QuitRequested = false;
            Time.timeScale = 1;
            Application.loadedLevel = 0;
            PlayerPrefs.DeleteAll();
            ConsoliAds.Instance = new ConsoliAds();
            Random.random = new System.Random(0);
        }

        public static void Frame(float seconds)
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            frameCount++;
            Behaviour[] all = Behaviours();
            foreach (Behaviour b in all)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (Behaviour b in all)
                if (b.live && b.started) Call(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && clock >= r.wakeAt - 1e-6 && frameCount >= r.wakeFrame && !Step(r))
                    routines.Remove(r);
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (invokes.Contains(i) && clock >= i.next - 1e-6 && i.owner.gameObject.activeInHierarchy)
                {
                    i.next += i.rate;
                    Invoke(i.owner, i.method);
                }
            }
            foreach (Behaviour b in Behaviours())
                if (b.live && b is AI.NavMeshAgent agent) agent.Move();
            // Trigger checks run once per frame after Update and coroutines, and send only
            // OnTriggerExit, only to the trigger's own object, with no Rigidbody needed. Unity
            // sends trigger messages in its physics step, also sends OnTriggerEnter and
            // OnTriggerStay to both objects, and needs a Rigidbody on one of them.
            TriggerExits();
            down.Clear();
            if (pendingLoad >= 0) Load(pendingLoad);
        }

        static Behaviour[] Behaviours()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToArray();
        }

        static void Load(int index)
        {
            pendingLoad = -1;
            Objects.Clear();
            routines.Clear();
            invokes.Clear();
            overlaps.Clear();
            Application.loadedLevel = index;
            building = true;
            try
            {
                SceneManager.builders[index]?.Invoke();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject o in Objects.ToArray())
                if (o.transform.parent == null && o.activeSelf) Activate(o);
        }

        /// <summary>Awakes and enables the behaviours of an object that has become active, and of its children.</summary>
        internal static void Activate(GameObject o)
        {
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
            {
                if (!o.activeInHierarchy) return;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && !b.live && o.activeInHierarchy)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in o.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject o)
        {
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
                if (b.live) Disable(b);
            routines.RemoveAll(r => r.owner.gameObject == o);
            foreach (Transform child in o.transform.children.ToArray())
                Deactivate(child.gameObject);
        }

        internal static void Disable(Behaviour b)
        {
            b.live = false;
            Call(b, "OnDisable");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        /// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                LogException(e, r.owner);
                return false;
            }
            r.wakeAt = r.body.Current is WaitForSeconds w ? clock + w.seconds : 0;
            r.wakeFrame = frameCount + 1;
            return true;
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = Find(owner.GetType(), name, 0), next = clock + time, rate = rate });
        }

        static void TriggerExits()
        {
            Collider[] colliders = Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => !(c is WheelCollider)).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider t in colliders.Where(c => c.isTrigger))
                foreach (Collider other in colliders)
                    if (other != t && t.Overlaps(other)) now.Add((t, other));
            foreach ((Collider t, Collider other) in overlaps)
            {
                if (now.Contains((t, other)) || !t.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) continue;
                foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>().ToArray())
                    if (b.live) Call(b, "OnTriggerExit", other);
            }
            overlaps = now;
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) return m;
            }
            return null;
        }

        internal static void Call(Behaviour b, string name, params object[] args)
        {
            MethodInfo m = Find(b.GetType(), name, args.Length);
            if (m != null) Invoke(b, m, args);
        }

        static void Invoke(Behaviour b, MethodInfo m, params object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, b);
            }
        }

        static void LogException(Exception e, Behaviour b)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + " on " + b.name + ")");
        }
    }
}
