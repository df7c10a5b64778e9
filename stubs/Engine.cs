// Part of the Unity engine stand-in: what Unity does for a scene, plainly. It keeps the scene's
// objects, loads a scene through the builder the start registered for it, and runs frames of
// 1/targetFrameRate seconds: Awake and Start, Update, due Invokes and coroutine steps (in scaled
// time), rigidbodies, and keys pressed for that frame. Trigger reports a hit as Unity's physics would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timed
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int frame;
        }

        public static List<GameObject> scene = new List<GameObject>();
        public static List<string> sceneNames = new List<string>();
        static List<Action> builders = new List<Action>();
        internal static List<Timed> invokes = new List<Timed>();
        internal static List<Timed> coroutines = new List<Timed>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static double now;
        internal static int pendingScene = -1;
        static int frameCount;
        public static bool quit;

        public static void RegisterScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders.Add(build);
        }

        public static void LoadScene(int index)
        {
            scene.Clear();
            invokes.Clear();
            coroutines.Clear();
            builders[index]();
            Wake();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * FrameRate());
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
            Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = Time.timeScale / FrameRate();
            now += Time.deltaTime;
            Wake();
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.enabled) Send(mb, "Update", false);
            }
            foreach (Timed t in invokes.ToArray())
            {
                if (t.due > now) continue;
                invokes.Remove(t);
                Send(t.owner, t.method, true);
            }
            foreach (Timed t in coroutines.ToArray())
            {
                if (t.frame >= frameCount || t.due > now) continue;
                coroutines.Remove(t);
                if (t.owner.gameObject.activeInHierarchy) Step(t);
            }
            foreach (GameObject o in scene.ToArray())
            {
                Rigidbody rb = o.GetComponent<Rigidbody>();
                if (rb == null || !o.activeInHierarchy) continue;
                if (rb.isKinematic)
                {
                    rb.velocity = Vector3.zero;
                    continue;
                }
                // Physics steps once per rendered frame with the frame's deltaTime and a fixed
                // downward gravity of 9.81, unlike Unity, which moves rigidbodies on its own fixed
                // timestep and uses Physics.gravity.
                if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
                o.transform.position = o.transform.position + rb.velocity * Time.deltaTime;
            }
            pressed.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        // Reports a trigger to the scripts of the object hit, only while it is active and its
        // Collider enabled; says whether it was reported.
        public static bool Trigger(GameObject hit, Collider other)
        {
            // The hit is reported without checking isTrigger or any Rigidbody, unlike Unity, which
            // sends OnTriggerEnter only when one collider is a trigger and one of the two objects
            // has a Rigidbody.
            Collider own = hit.GetComponent<Collider>();
            if (!hit.activeInHierarchy || own == null || !own.enabled) return false;
            foreach (Component c in hit.components.ToArray())
            {
                if (c is MonoBehaviour) Send((MonoBehaviour)c, "OnTriggerEnter", false, other);
            }
            return true;
        }

        internal static void Step(Timed t)
        {
            try
            {
                if (!t.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            // Any yielded value other than WaitForSeconds waits a single frame, unlike Unity,
            // where a yielded coroutine or IEnumerator waits until it finishes.
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.due = now + (wait != null ? wait.seconds : 0);
            t.frame = frameCount;
            coroutines.Add(t);
        }

        static float FrameRate()
        {
            return Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject o in scene.ToArray())
            {
                if (!o.activeInHierarchy) continue;
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
                }
            }
            return live;
        }

        static void Wake()
        {
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
            {
                if (mb.awoken) continue;
                mb.awoken = true;
                Send(mb, "Awake", false);
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.started || !mb.enabled) continue;
                mb.started = true;
                Send(mb, "Start", false);
            }
        }

        // Calls a method of a script by name, private or public, as Unity sends messages and Invokes.
        static void Send(MonoBehaviour mb, string name, bool required, params object[] args)
        {
            MethodInfo m = mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                if (required) Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // An exception in a script is written to the console and the frame goes on, as in Unity.
        public static void Report(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
        }
    }
}
