// Not part of Unity: the player loop that stands in for the engine and its host. It sends the
// messages, runs coroutines and Invoke, finds triggers and the object under the mouse, and loads
// the scenes that example/ registers. See shared/ENGINE.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        internal static Vector3 mouse;
        internal static float deltaTime;
        internal static double time;

        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static GameObject hovered, pressed;
        private static string pendingScene;
        private static int frame;

        public static string Scene { get; private set; }

        public static bool HasQuit { get; internal set; }

        /// <summary>
        /// Each Step advances game time by a fixed amount, 0.02 seconds unless told otherwise,
        /// while Unity's frames follow the real elapsed time.
        /// </summary>
        public static void Step(float deltaTime = 0.02f)
        {
            if (HasQuit)
            {
                return;
            }
            Engine.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            if (pendingScene != null)
            {
                Scene = pendingScene;
                pendingScene = null;
                foreach (GameObject gameObject in objects.Where(o => !o.kept).ToArray())
                {
                    Destroy(gameObject);
                }
                Scenes[Scene]();
            }
            // Start is called here even on a disabled behaviour, since only the object's active
            // flag is checked; Unity waits until the behaviour is enabled.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Triggers();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started && b.enabled))
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                // A coroutine here ends only when it is stopped or its owner is destroyed, so it
                // keeps running while its object is inactive; Unity stops it when the object is
                // deactivated.
                if (coroutine.stopped || coroutine.owner.destroyed)
                {
                    coroutines.Remove(coroutine);
                }
                else if (frame >= coroutine.resumeFrame && time + 1e-4 >= coroutine.resumeTime)
                {
                    Resume(coroutine);
                }
            }
            foreach (var invoke in invokes.Where(i => time + 1e-4 >= i.due).ToArray())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.destroyed)
                {
                    Call(invoke.owner, invoke.method);
                }
            }
            Hover();
            Array.Clear(down);
            Array.Clear(up);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            {
                Step();
            }
        }

        public static void MoveMouse(float x, float y)
        {
            mouse = new Vector3(x, y, 0);
            Hover();
        }

        public static void Press(int button)
        {
            held[button] = down[button] = true;
            if (button == 0)
            {
                Hover();
                pressed = hovered;
                Send(pressed, "OnMouseDown");
            }
        }

        public static void Release(int button)
        {
            held[button] = false;
            up[button] = true;
            if (button == 0 && pressed != null)
            {
                Send(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static void Set(object target, string field, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Members | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
            throw new ArgumentException(target.GetType().Name + " has no field " + field);
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Destroy(gameObject);
            }
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            Array.Clear(held);
            Array.Clear(down);
            Array.Clear(up);
            mouse = default;
            hovered = pressed = null;
            Scene = pendingScene = null;
            HasQuit = false;
            time = frame = 0;
        }

        internal static void LoadScene(string name)
        {
            if (Scenes.ContainsKey(name))
            {
                pendingScene = name;
            }
            else
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered in Engine.Scenes.");
            }
        }

        /// <summary>
        /// Destruction here is immediate, removing the object from the list and flagging its
        /// components at once, while Unity's Object.Destroy is delayed until after the current
        /// Update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            if (!behaviour.destroyed)
            {
                Call(behaviour, "OnEnable");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == owner && (routine == null || c.routine == routine)))
            {
                coroutine.stopped = true;
            }
        }

        private static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext() || coroutine.stopped)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeFrame = frame + 1;
            // Only WaitForSeconds delays by time; any other yielded value, a nested coroutine
            // included, resumes on the next frame, whereas Unity waits for a nested coroutine to
            // finish.
            coroutine.resumeTime = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && !behaviour.destroyed && gameObject.activeSelf)
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        private static IEnumerable<Collider2D> Colliders()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled);
        }

        private static void Triggers()
        {
            Collider2D[] colliders = Colliders().ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two overlapping enabled boxes on different active objects get trigger
                    // messages here; Unity sends them only when one collider is a trigger and a
                    // Rigidbody2D is involved.
                    if (a.gameObject != b.gameObject && a.Holds(b.transform.position, b.size))
                    {
                        now.Add((a, b));
                        string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        Send(a.gameObject, message, b);
                        Send(b.gameObject, message, a);
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching.Except(now))
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        private static void Hover()
        {
            // The mouse picks the overlapping collider that comes last in object order, not the
            // nearest one along a camera ray as in Unity.
            Collider2D under = Colliders().LastOrDefault(c => c.Holds(mouse, default));
            GameObject now = under == null ? null : under.gameObject;
            if (now != hovered)
            {
                Send(hovered, "OnMouseExit");
                hovered = now;
                Send(now, "OnMouseEnter");
            }
        }

        private static void Send(GameObject target, string message, params object[] args)
        {
            if (target == null)
            {
                return;
            }
            foreach (Component component in target.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed && target.activeSelf)
                {
                    Call(behaviour, message, args);
                }
            }
        }

        private static void Call(MonoBehaviour target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, Members | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    try
                    {
                        info.Invoke(target, info.GetParameters().Length == 0 ? null : args);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }
}
