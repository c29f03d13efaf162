// Stand-in for the Unity engine (not Unity itself): MonoBehaviour, and the host side that Unity
// runs and the game's scripts never call: messages, frames, coroutines and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Host.Call(this, methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine != null) Host.Resume(new Host.Routine { owner = this, body = routine });
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Host.invokes.RemoveAll(t => t.owner == this);
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(t => t.owner == this && t.method == methodName);
        }
    }

    /// <summary>
    /// The host's side of the stand-in: what Unity does around the scripts.
    /// </summary>
    public static class Host
    {
        internal class Timer { public MonoBehaviour owner; public string method; public float due; public float rate; }
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; }

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Every line written through Debug, errors starting with "ERROR ".</summary>
        public static readonly List<string> Logs = new List<string>();

        public static IEnumerable<string> Errors
        {
            get { return Logs.Where(l => l.StartsWith("ERROR ")).ToList(); }
        }

        internal static void Add(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            // Awake is sent here as soon as the behaviour is added, even on an inactive
            // GameObject, unlike Unity, which waits until the object is active.
            Send(mb, "Awake");
        }

        internal static void Remove(MonoBehaviour mb)
        {
            Send(mb, "OnDestroy");
            behaviours.Remove(mb);
            mb.gameObject.components.Remove(mb);
            invokes.RemoveAll(t => t.owner == mb);
        }

        /// <summary>Runs one frame: Start, Update, due Invokes, coroutines, LateUpdate, OnGUI.</summary>
        public static void Step()
        {
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.NextFrame();
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            Each("Update");
            foreach (Timer t in invokes.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                if (t.rate > 0) t.due += t.rate; else invokes.Remove(t);
                Catch(() => Call(t.owner, t.method));
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.frame < Time.frameCount) Resume(r);
            }
            Each("LateUpdate");
            Each("OnGUI");
        }

        /// <summary>Destroys every object and forgets all timers, input and logs, as a new start.</summary>
        public static void Reset()
        {
            foreach (MonoBehaviour mb in behaviours.ToList()) Object.DestroyImmediate(mb.gameObject);
            invokes.Clear();
            routines.Clear();
            Logs.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Input.Hold();
            Input.NextFrame();
            PlayerPrefs.Forget();
        }

        /// <summary>Holds these keys from the next frame on (a key held on a frame is pressed, one let go is released).</summary>
        public static void Hold(params KeyCode[] keys)
        {
            Input.Hold(keys);
        }

        internal static void Resume(Routine r)
        {
            r.frame = Time.frameCount;
            // In this stub only a destroyed owner ends a coroutine, while Unity also stops a
            // behaviour's coroutines when its GameObject is deactivated.
            if (r.owner.destroyed) { routines.Remove(r); return; }
            // Any yielded value other than an unfinished WWW, such as WaitForSeconds, waits just
            // one frame here, unlike Unity, which waits the given time.
            WWW www = r.body.Current as WWW;
            if (www != null && !www.isDone) return;
            bool more = false;
            Catch(() => more = r.body.MoveNext());
            if (more) { if (!routines.Contains(r)) routines.Add(r); }
            else routines.Remove(r);
        }

        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) throw new MissingMethodException(mb.GetType().Name, name);
            try
            {
                return m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static void Send(MonoBehaviour mb, string name)
        {
            if (Find(mb.GetType(), name) != null) Catch(() => Call(mb, name));
        }

        private static void Each(string name)
        {
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started && Live(mb)) Send(mb, name);
            }
        }

        private static List<MonoBehaviour> Live()
        {
            return behaviours.ToList();
        }

        private static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        private static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            methods[key] = m;
            return m;
        }

        // As in Unity, what a message, a coroutine or an Invoke throws is printed and the frame goes on.
        private static void Catch(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
