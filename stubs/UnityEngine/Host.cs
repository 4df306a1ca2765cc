// Stand-in for the Unity player loop: the host program (a test or the example) builds the scene's
// objects in code and calls Frame for each frame. Nothing of physics, rendering or navigation runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        class Pending
        {
            public MonoBehaviour owner;
            public string methodName;
            public IEnumerator routine;
            public float time;
            public int frame;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Pending> pending = new List<Pending>();
        static readonly Queue<Object> toDestroy = new Queue<Object>();
        static Action sceneToLoad;

        /// <summary>
        /// Runs one frame: Start once for each behaviour before its first Update, Update, the due
        /// Invokes and coroutines, then the Destroys. The input of this frame is cleared after it.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] live = behaviours.Where(Runs).ToArray();
            foreach (MonoBehaviour b in live.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            foreach (MonoBehaviour b in live.Where(Runs))
            {
                Send(b, "Update", null);
            }
            foreach (Pending p in pending.ToArray())
            {
                if (p.time > Time.time || p.frame >= Time.frameCount)
                {
                    continue;
                }
                pending.Remove(p);
                if (p.owner.destroying)
                {
                    continue;
                }
                if (p.routine == null)
                {
                    Send(p.owner, p.methodName, null);
                }
                else
                {
                    Step(p.owner, p.routine);
                }
            }
            DestroyPending();
            if (sceneToLoad != null)
            {
                Action build = sceneToLoad;
                sceneToLoad = null;
                Clear();
                build();
            }
            Time.frameCount++;
        }

        /// <summary>Marks an object as a prefab asset: outside the scene, only ever copied.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            prefab.asset = true;
            return prefab;
        }

        /// <summary>Destroys every object, prefabs too, and forgets pending Invokes and coroutines.</summary>
        public static void Clear()
        {
            foreach (GameObject o in objects.ToArray())
            {
                Destroy(o);
            }
            DestroyPending();
            pending.Clear();
        }

        internal static void Load(Action build)
        {
            sceneToLoad = build;
        }

        internal static void Register(GameObject o)
        {
            objects.Add(o);
        }

        internal static void Register(MonoBehaviour b)
        {
            behaviours.Add(b);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroying && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.inScene;
        }

        internal static T Find<T>() where T : Object
        {
            foreach (GameObject o in objects)
            {
                T found = o.GetComponent<T>();
                if (found != null && o.activeInHierarchy && o.inScene)
                {
                    return found;
                }
            }
            return null;
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float delay)
        {
            pending.Add(new Pending { owner = owner, methodName = methodName, time = Time.time + delay, frame = -1 });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Step(owner, routine);
        }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // Any other yielded value, a nested coroutine too, waits only one frame here;
                // Unity would wait for the nested coroutine to end.
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                pending.Add(new Pending { owner = owner, routine = routine, time = Time.time + wait, frame = Time.frameCount });
            }
        }

        /// <summary>Calls the method of that name, private or inherited, with no argument or with value.</summary>
        internal static void Send(MonoBehaviour b, string methodName, object value)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == methodName && (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value))))
                    {
                        try
                        {
                            m.Invoke(b, ps.Length == 0 ? null : new[] { value });
                        }
                        catch (TargetInvocationException e)
                        {
                            // An exception from a callback ends the frame here; Unity would log it
                            // and go on.
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        }
                        return;
                    }
                }
            }
        }

        internal static void Destroy(Object o)
        {
            if (o is null || o.destroying)
            {
                return;
            }
            o.destroying = true;
            toDestroy.Enqueue(o);
            if (o is GameObject g)
            {
                foreach (Component c in g.components)
                {
                    c.destroying = true;
                }
                foreach (Transform child in g.transform.children)
                {
                    Destroy(child.gameObject);
                }
            }
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy.Dequeue();
                if (o is GameObject g)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        Remove(c);
                    }
                    g.transform.SetParent(null, false);
                    objects.Remove(g);
                    g.destroyed = true;
                }
                else if (o is Component c && !c.destroyed)
                {
                    c.gameObject.components.Remove(c);
                    Remove(c);
                }
            }
        }

        static void Remove(Component c)
        {
            if (c is MonoBehaviour b)
            {
                Send(b, "OnDestroy", null);
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }
    }
}
