// Stand-in for the engine's player loop, for the host and the tests: runs frames, resets the world, and keeps what the game printed and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static double clock;
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        public static readonly List<string> Printed = new List<string>();
        public static readonly List<string> LogLines = new List<string>();

        public static event Action Frame;
        public static event Action Resetting;

        public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

        public static void Print(string line)
        {
            Printed.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>
        /// Runs one frame in a fixed order: Start for awoken, enabled, not yet started behaviours,
        /// then Update, due invokes, the Frame event, ready coroutines and LateUpdate; unlike
        /// Unity's player loop, there is no FixedUpdate, physics or rendering step.
        /// </summary>
        public static void Tick(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            clock += deltaTime;
            Time.frameCount++;
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (!b.started && b.awoken && b.enableCalled && !b.destroyed)
                {
                    b.started = true;
                    Message(b, "Start");
                }
            }
            RunMessage(all, "Update");
            foreach (MonoBehaviour b in all)
            {
                RunInvokes(b);
            }
            if (Frame != null)
            {
                Frame();
            }
            foreach (MonoBehaviour b in all)
            {
                foreach (Coroutine co in b.coroutines.ToArray())
                {
                    if (co.Ready && !b.destroyed && b.coroutines.Contains(co))
                    {
                        co.Step(b);
                    }
                }
            }
            RunMessage(all, "LateUpdate");
            Input.EndFrame();
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / deltaTime));
            for (int i = 0; i < frames; i++)
            {
                Tick(deltaTime);
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
            }
            objects.Clear();
            behaviours.Clear();
            clock = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            PlayerPrefs.DeleteAll();
            Resources.Clear();
            Input.Clear();
            Application.Clear();
            AndroidJavaObject.Calls.Clear();
            Printed.Clear();
            LogLines.Clear();
            if (Resetting != null)
            {
                Resetting();
            }
        }

        /// <summary>
        /// Delivers the press only to enabled handlers on target itself, each with a new
        /// PointerEventData; Unity's EventSystem raycasts to find the target and passes the press
        /// up to the nearest parent that handles it.
        /// </summary>
        public static void PointerDown(GameObject target)
        {
            foreach (EventSystems.IPointerDownHandler h in target.GetComponents<EventSystems.IPointerDownHandler>())
            {
                if (((Behaviour)h).isActiveAndEnabled)
                {
                    h.OnPointerDown(new EventSystems.PointerEventData());
                }
            }
        }

        public static void PointerUp(GameObject target)
        {
            foreach (EventSystems.IPointerUpHandler h in target.GetComponents<EventSystems.IPointerUpHandler>())
            {
                if (((Behaviour)h).isActiveAndEnabled)
                {
                    h.OnPointerUp(new EventSystems.PointerEventData());
                }
            }
        }

        static void RunMessage(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour b in all)
            {
                if (b.started && b.enableCalled && !b.destroyed)
                {
                    Message(b, message);
                }
            }
        }

        static void RunInvokes(MonoBehaviour b)
        {
            foreach (Invocation inv in b.invokes.ToArray())
            {
                while (!b.destroyed && b.invokes.Contains(inv) && clock + 1e-6 >= inv.due)
                {
                    if (inv.rate > 0)
                    {
                        inv.due += inv.rate;
                    }
                    else
                    {
                        b.invokes.Remove(inv);
                    }
                    if (inv.method != null)
                    {
                        Call(b, inv.method, new object[0]);
                    }
                }
            }
        }

        internal static void Register(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
            {
                objects.Add(go);
            }
            MonoBehaviour b = o as MonoBehaviour;
            if (b != null)
            {
                behaviours.Add(b);
            }
        }

        internal static void Refresh(GameObject go)
        {
            bool now = go.activeInHierarchy;
            if (now != go.activeCached)
            {
                go.activeCached = now;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null)
                    {
                        continue;
                    }
                    if (now)
                    {
                        b.Activate();
                    }
                    else
                    {
                        b.Deactivate();
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        /// <summary>
        /// Removes the object, its children and its components from the world at once, whereas
        /// Unity's Object.Destroy leaves them in place until the end of the current frame.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                DestroyComponent((Component)obj);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            foreach (Component c in go.components.ToArray())
            {
                DestroyComponent(c);
            }
            go.destroyed = true;
            go.transform.Attach(null, false);
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                b.Deactivate();
                b.invokes.Clear();
                if (b.awoken)
                {
                    Message(b, "OnDestroy");
                }
                behaviours.Remove(b);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static void Message(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, 0);
            if (m != null)
            {
                Call(b, m, new object[0]);
            }
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            object result;
            try
            {
                result = m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null)
            {
                b.StartCoroutine(routine);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == name && ps.Length >= argCount && Array.TrueForAll(ps, p => p.Position < argCount || p.HasDefaultValue)
                        && (found == null || ps.Length < found.GetParameters().Length))
                    {
                        found = m;
                    }
                }
            }
            methodCache[key] = found;
            return found;
        }

        internal static object[] Bind(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] bound = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i >= args.Length)
                {
                    bound[i] = ps[i].DefaultValue;
                }
                else if (args[i] is string && ps[i].ParameterType != typeof(string))
                {
                    Type pt = ps[i].ParameterType;
                    bound[i] = pt.IsEnum ? Enum.Parse(pt, (string)args[i]) : Convert.ChangeType(args[i], pt, CultureInfo.InvariantCulture);
                }
                else
                {
                    bound[i] = args[i];
                }
            }
            return bound;
        }

        internal sealed class Invocation
        {
            internal readonly MethodInfo method;
            internal double due;
            internal readonly float rate;

            internal Invocation(MethodInfo method, double due, float rate)
            {
                this.method = method;
                this.due = due;
                this.rate = rate;
            }
        }
    }
}
