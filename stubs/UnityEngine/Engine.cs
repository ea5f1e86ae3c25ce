// Stand-in for Unity's player loop. Engine is the one entry that Unity itself does not have: a
// host (the start program, the tests) calls Step once a frame, Reset between tests, and Prefab
// for an object that, like a prefab asset, lies outside the scene until it is instantiated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.XR;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public MethodInfo method; public float time; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeTime; public int wakeFrame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static int frame;

        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

        // One frame: Start, physics, Update, due Invokes, coroutines, OnGUI, destroys, scene load.
        public static void Step(float deltaTime)
        {
            DestroyDue();
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            XRSettings.Apply();
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate runs exactly once per Step, whatever deltaTime is; Unity runs it zero or
            // more times a frame to keep its fixed timestep.
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && b.started)
                    Send(b, "FixedUpdate");
            Physics.Step(deltaTime);
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && b.started)
                    Send(b, "Update");
            foreach (Invocation i in invokes.Where(i => i.time <= Time.time).ToList())
                if (invokes.Remove(i))
                    Call(i.target, i.method, null);
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (routines.Contains(r) && frame > r.wakeFrame && Time.time >= r.wakeTime)
                    Advance(r);
            }
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && b.started)
                    Send(b, "OnGUI");
            DestroyDue();
            string scene = SceneManager.pending;
            if (scene != null)
            {
                SceneManager.pending = null;
                foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList())
                    DestroyNow(g);
                SceneManager.Loaded(scene);
                foreach (MonoBehaviour b in Behaviours())
                    if (Live(b))
                        Send(b, "OnLevelWasLoaded", 0);
            }
        }

        // Ends every object and clears the engine's state, as a fresh start of the player would.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                DestroyNow(g);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            Physics.touching.Clear();
            frame = 0;
            Time.time = Time.deltaTime = 0f;
            SceneManager.Reset();
            PlayerPrefs.Forget();
            XRSettings.Reset();
            Application.Reset();
            GUI.color = Color.white;
        }

        static void DestroyDue()
        {
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        // Awake for each behaviour of an active object that has not had it yet.
        internal static void Awaken(GameObject g)
        {
            if (!g.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken && !b.destroyed && g.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            foreach (Transform child in g.transform.children.ToList())
                Awaken(child.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
                if (m != null)
                    return m;
            }
            return null;
        }

        // Calls a message such as Update or OnTriggerEnter when the behaviour has it.
        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), message);
            if (m != null)
                Call(b, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        internal static void SendAll(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed)
                    Send(b, message, arg);
        }

        internal static void Invoke(MonoBehaviour target, string name, float delay)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null)
                Debug.LogError($"Trying to Invoke method: {target.GetType().Name}.{name} couldn't be called.");
            else
                invokes.Add(new Invocation { target = target, method = m, time = Time.time + delay });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more = false;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.wakeFrame = frame;
            // Any yielded value other than WaitForSeconds, such as WaitForEndOfFrame or a nested
            // routine, just resumes on the next frame; Unity waits for the end of the frame or for
            // the nested routine to finish.
            r.wakeTime = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!(obj is null) && !obj.destroyed)
                destroys.Add((obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList())
                    DestroyNow(child.gameObject);
                foreach (Component c in g.components)
                    c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            invokes.RemoveAll(i => i.target.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}
