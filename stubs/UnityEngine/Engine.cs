// Stand-in for the Unity player loop: frames, script messages, coroutines, copies and deferred
// destruction. Engine itself is not a Unity API; its public members are for the host and tests
// alone (stand-in only).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool stepping;

        #region Host-facing (stand-in only)
        /// <summary>
        /// One frame: time and input, Start, physics with FixedUpdate and WaitForFixedUpdate,
        /// Update, coroutines, LateUpdate, the audio clock, then deferred destroys.
        /// </summary>
        public static void Step(float seconds)
        {
            stepping = true;
            try
            {
                Time.BeginFrame(seconds);
                Input.BeginFrame();
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (!b.started && Runs(b))
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
                if (Time.deltaTime > 0)
                {
                    // Physics and FixedUpdate run once per frame over the whole frame time, and
                    // not at all when deltaTime is zero. Unity instead steps them in fixed time
                    // steps, which may run zero, one or several times in a frame.
                    Physics2D.Simulate(Time.deltaTime);
                    Broadcast("FixedUpdate");
                    ResumeCoroutines(true);
                }
                Broadcast("Update");
                ResumeCoroutines(false);
                Broadcast("LateUpdate");
                AudioSource.Tick(Time.unscaledDeltaTime);
                ProcessDestroys();
            }
            finally
            {
                stepping = false;
            }
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>
        /// Ends every object, coroutine, tween, input and clock state; timeScale goes back to 1.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                MarkDestroyed(go);
            }
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Physics2D.Reset();
            AudioSource.playing.Clear();
            Input.Reset();
            Time.Reset();
            Resources.Reset();
            Gizmos.Reset();
            SceneManagement.SceneManager.Reset();
            EventSystems.EventSystem.current = null;
            DG.Tweening.DOTween.Reset();
            WJUtils.Reset();
        }

        /// <summary>
        /// OnApplicationQuit on every object, then PlayerPrefs.Save.
        /// </summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.awoken)
                {
                    Send(b, "OnApplicationQuit");
                }
            }
            PlayerPrefs.Save();
        }

        /// <summary>
        /// A text picture of the active scene: each active object's path and position with what it
        /// shows, then timeScale and the audio that is playing.
        /// </summary>
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in objects)
            {
                if (go.transform.parent == null && !go.keep)
                {
                    DumpTree(go, "", sb);
                }
            }
            sb.Append("timeScale ").Append(Num(Time.timeScale)).Append('\n');
            foreach (AudioSource s in AudioSource.playing)
            {
                sb.Append("audio ").Append(s.clip == null ? "(none)" : s.clip.name);
                sb.Append(s.loop ? " loop" : "").Append(s.mute ? " muted" : "");
                sb.Append(s.volume < 1 ? " volume " + Num(s.volume) : "").Append('\n');
            }
            return sb.ToString();
        }
        #endregion

        private static void DumpTree(GameObject go, string prefix, StringBuilder sb)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            string path = prefix + go.name;
            Vector3 p = go.transform.position;
            sb.Append(path).Append(" (").Append(Num(p.x)).Append(", ").Append(Num(p.y)).Append(')');
            foreach (Component c in go.components)
            {
                switch (c)
                {
                    case Text t:
                        sb.Append(" text=\"").Append(t.text).Append('"');
                        break;
                    case TMPro.TextMeshPro tmp:
                        sb.Append(" text=\"").Append(tmp.text).Append('"');
                        break;
                    case Image i:
                        if (i.sprite != null)
                        {
                            sb.Append(" sprite=").Append(i.sprite.name);
                        }
                        if (i.fillAmount < 1)
                        {
                            sb.Append(" fill=").Append(Num(i.fillAmount));
                        }
                        break;
                    case RawImage r:
                        if (r.texture != null)
                        {
                            sb.Append(" texture=").Append(r.texture.name);
                        }
                        break;
                    case SpriteRenderer s:
                        if (s.sprite != null)
                        {
                            sb.Append(" sprite=").Append(s.sprite.name);
                        }
                        if (!s.enabled)
                        {
                            sb.Append(" hidden");
                        }
                        break;
                    case Button b:
                        sb.Append(b.interactable ? " button" : " button(off)");
                        break;
                    case Rigidbody2D body:
                        if (body.IsSleeping())
                        {
                            sb.Append(" sleeping");
                        }
                        break;
                }
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.children.ToArray())
            {
                DumpTree(child.gameObject, path + "/", sb);
            }
        }

        private static string Num(float f)
        {
            return Math.Round(f, 2).ToString("0.##", CultureInfo.InvariantCulture);
        }

        #region Messages
        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        private static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && Runs(b))
                {
                    Send(b, message);
                }
            }
        }

        // Finds a message along the class chain, any access level, the most derived first.
        private static MethodInfo FindMessage(Type type, string message)
        {
            string key = type.FullName + ":" + message;
            MethodInfo m;
            if (messages.TryGetValue(key, out m))
            {
                return m;
            }
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(Declared).FirstOrDefault(x => x.Name == message);
            }
            messages[key] = m;
            return m;
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = FindMessage(c.GetType(), message);
            if (m != null)
            {
                // Exceptions from a message escape to the caller and end the rest of the frame.
                // Unity instead logs an exception thrown by a script message and goes on with the
                // other scripts.
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
        }

        // Sends a message to every awake script on an active object.
        internal static void SendToObject(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && b.awoken && !b.destroyed && go.activeInHierarchy)
                {
                    Send(b, message, arg);
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour b && !b.destroyed)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                if (b.enabled && !b.destroyed)
                {
                    Send(b, "OnEnable");
                }
            }
        }

        // Awake (on first activation) and OnEnable for the scripts of an object that became active.
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activate(child.gameObject);
            }
        }
        #endregion

        #region Copies
        internal static GameObject Clone(GameObject original, Transform parent, bool placed, Vector3 position)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, (Component)pair.Value, map);
                }
            }
            copy.name = original.name + "(Clone)";
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            if (placed)
            {
                copy.transform.position = position;
            }
            Activate(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
        {
            Transform t = (Transform)Activator.CreateInstance(original.transform.GetType(), true);
            t.CopyLocal(original.transform);
            GameObject copy = new GameObject(original.name, t);
            copy.tag = original.tag;
            copy.activeSelfValue = original.activeSelfValue;
            map[original] = copy;
            map[original.transform] = t;
            foreach (Component c in original.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(cc);
                    map[c] = cc;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(t, false);
            }
            return copy;
        }

        // Copies a component field by field; references into the copied hierarchy point at the copy.
        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour fb)
            {
                ((Behaviour)to).enabled = fb.enabled;
            }
            // Every declared field is copied, including private and non-serialized ones. Unity's
            // Instantiate copies only serialized fields and leaves the rest as the new instance's
            // constructor set them.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    object value = f.GetValue(from);
                    object mapped;
                    if (value != null && map.TryGetValue(value, out mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Events.UnityEvent e)
                    {
                        value = e.Copy();
                    }
                    f.SetValue(to, value);
                }
            }
        }
        #endregion

        #region Destruction
        internal static void QueueDestroy(Object obj, float at)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));
            if (!stepping && at <= Time.time)
            {
                ProcessDestroys();
            }
        }

        private static void ProcessDestroys()
        {
            List<KeyValuePair<Object, float>> due = destroyQueue.Where(p => p.Value <= Time.time).ToList();
            destroyQueue.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due)
            {
                DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj))
            {
                return;
            }
            // A Transform falls through every branch and is left alone, whereas Unity refuses to
            // destroy a Transform and logs an error. For a GameObject only OnDestroy is sent,
            // whereas Unity first sends OnDisable to scripts that were enabled on an active
            // object.
            if (obj is GameObject go)
            {
                foreach (MonoBehaviour b in Behaviours(go))
                {
                    if (b.awoken && !b.destroyed)
                    {
                        Send(b, "OnDestroy");
                    }
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                }
                MarkDestroyed(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Component))
            {
                obj.destroyed = true;
            }
        }

        private static List<MonoBehaviour> Behaviours(GameObject go)
        {
            List<MonoBehaviour> list = go.components.OfType<MonoBehaviour>().ToList();
            foreach (Transform child in go.transform.children)
            {
                list.AddRange(Behaviours(child.gameObject));
            }
            return list;
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                MarkDestroyed(child.gameObject);
            }
        }

        // A GameObject registered as an asset leaves the scene with its children.
        internal static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MakeAsset(child.gameObject);
            }
        }

        // Unloads the scene: every object not kept by DontDestroyOnLoad goes.
        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keep)
                {
                    DestroyNow(go);
                }
            }
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.MoveNext();
            return co;
        }

        private static void ResumeCoroutines(bool fixedStep)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || !co.owner || !co.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(co);
                }
                else if (co.Ready(fixedStep))
                {
                    co.MoveNext();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }
        #endregion
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitFor;
        private int yieldFrame;
        private float resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        internal bool Ready(bool fixedStep)
        {
            switch (waitFor)
            {
                case WaitForFixedUpdate _:
                    return fixedStep && Time.frameCount > yieldFrame;
                case WaitForSeconds _:
                    return !fixedStep && Time.time >= resumeAt;
                case WaitForSecondsRealtime _:
                    return !fixedStep && Time.unscaledTime >= resumeAt;
                case Coroutine other:
                    return !fixedStep && other.done;
                default:
                    return !fixedStep && Time.frameCount > yieldFrame;
            }
        }

        internal void MoveNext()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = top.Current;
                yieldFrame = Time.frameCount;
                if (waitFor is WaitForSeconds ws)
                {
                    resumeAt = Time.time + ws.seconds;
                }
                else if (waitFor is WaitForSecondsRealtime wr)
                {
                    resumeAt = Time.unscaledTime + wr.seconds;
                }
                return;
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
