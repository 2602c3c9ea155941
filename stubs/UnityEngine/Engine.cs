// Stand-in for the Unity engine (UnityEngine): the player loop that the start program drives.
// It runs the script messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, OnApplicationPause),
// coroutines, Invoke, Destroy, Instantiate, scene loads and typed touches on its own clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float time)> s_Invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float time)> s_Destroys = new List<(Object, float)>();
        static readonly List<(float time, Action action)> s_Timers = new List<(float, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly LoopContext s_Context = new LoopContext();
        internal static bool Loading;
        internal static string PendingScene;
        static int s_TapPhase;

        /// <summary>Seconds on the engine's clock since the start.</summary>
        public static float Time { get; private set; }
        public static float DeltaTime { get; private set; }
        public static int Frame { get; private set; }
        /// <summary>Every exception a script threw, as the console would have logged it.</summary>
        public static readonly List<string> Errors = new List<string>();

        internal static bool MouseDown { get { return s_TapPhase == 1; } }
        /// <summary>
        /// Held shares phase 1 with Down, so a press reads as held only in the next Step. At the
        /// end of that Step the phase turns to 2, up, with no Release needed. Unity reports a
        /// button as held every frame until it really lifts.
        /// </summary>
        internal static bool MouseHeld { get { return s_TapPhase == 1; } }
        internal static bool MouseUp { get { return s_TapPhase == 2; } }

        /// <summary>The objects at the top of the hierarchy, kept ones included.</summary>
        public static GameObject[] RootObjects() { return Roots.Where(g => !g.m_Destroyed).ToArray(); }

        internal static IEnumerable<GameObject> AllObjects()
        {
            foreach (GameObject root in Roots.ToArray())
                foreach (GameObject g in Subtree(root)) yield return g;
        }
        static IEnumerable<GameObject> Subtree(GameObject g)
        {
            if (g.m_Destroyed) yield break;
            yield return g;
            foreach (Transform c in g.transform.m_Children.ToArray())
                foreach (GameObject d in Subtree(c.gameObject)) yield return d;
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length).ToArray();
                if (ms.Length > 0) return ms[0];
            }
            return null;
        }
        static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            if (!s_Messages.TryGetValue((mb.GetType(), message), out MethodInfo m))
                s_Messages[(mb.GetType(), message)] = m = FindMethod(mb.GetType(), message);
            if (m == null || m.GetParameters().Length != args.Length) return;
            Run(() =>
            {
                object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
                // Any message that returns an IEnumerator is run as a coroutine here, Awake,
                // OnEnable and Update included; Unity does this for Start but rejects a coroutine
                // Awake or Update with a script error.
                if (r is IEnumerator e) StartCoroutine(mb, e);
            });
        }
        internal static void Run(Action a)
        {
            SynchronizationContext before = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(s_Context);
            try { a(); }
            catch (Exception e) { LogException(e); }
            finally { SynchronizationContext.SetSynchronizationContext(before); }
        }
        internal static void LogException(Exception e)
        {
            Errors.Add(e.ToString());
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (Loading || mb.m_Destroyed) return;
            if (!mb.m_Awoken) { mb.m_Awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) CallEnable(mb);
        }
        internal static void CallEnable(MonoBehaviour mb)
        {
            if (mb.m_EnableCalled) return;
            mb.m_EnableCalled = true;
            Send(mb, "OnEnable");
        }
        internal static void CallDisable(MonoBehaviour mb)
        {
            if (!mb.m_EnableCalled) return;
            mb.m_EnableCalled = false;
            Send(mb, "OnDisable");
        }
        internal static void ActivationChanged(GameObject go, bool now)
        {
            if (Loading) return;
            foreach (MonoBehaviour mb in go.m_Components.OfType<MonoBehaviour>().ToArray())
            {
                if (now) { if (go.activeInHierarchy) Wake(mb); }
                else { CallDisable(mb); StopCoroutines(mb); }
            }
            // Going off, every child is visited: one that a script turned off inside OnDisable still gets its own.
            foreach (Transform c in go.transform.m_Children.ToArray())
                if ((c.gameObject.m_ActiveSelf || !now) && !c.m_Destroyed) ActivationChanged(c.gameObject, now);
        }

        /// <summary>A loaded scene wakes each object's children before the object itself, so that a parent's
        /// Awake finds them awake (PopManager closing the popups that the scene holds open).</summary>
        static void WakeLoaded(GameObject go)
        {
            foreach (Transform c in go.transform.m_Children.ToArray())
                if (c.gameObject.m_ActiveSelf && !c.m_Destroyed) WakeLoaded(c.gameObject);
            if (go.activeInHierarchy)
                foreach (MonoBehaviour mb in go.m_Components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
        }

        // ---- coroutines, Invoke and timers ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = mb };
            co.m_Stack.Push(routine);
            mb.m_Coroutines.Add(co);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more = false;
                bool failed = true;
                Run(() => { more = top.MoveNext(); failed = false; });
                if (failed) { Finish(co); return; }
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_Waiting = y;
                co.m_Frame = Frame;
                if (y is WaitForSeconds w) co.m_WaitUntilTime = Time + w.m_Seconds;
                return;
            }
        }
        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Owner.m_Coroutines.Remove(co);
            s_Coroutines.Remove(co);
        }
        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in mb.m_Coroutines.ToArray()) Finish(co);
        }
        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object y = co.m_Waiting;
            if (y is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (y is WaitForSeconds) return Time >= co.m_WaitUntilTime;
            if (y is WaitUntil u) return u.m_Predicate();
            if (y is Coroutine c) return c.m_Done;
            if (y is AsyncOperation op) return op.isDone;
            return Frame > co.m_Frame;
        }
        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || !Ready(co, endOfFrame)) continue;
                Advance(co);
            }
        }
        internal static void Invoke(MonoBehaviour mb, string method, float time)
        {
            s_Invokes.Add((mb, method, Time + time));
        }
        /// <summary>Runs an action once the engine's clock has moved on by the given seconds (UniTask.Delay).</summary>
        public static void After(float seconds, Action action)
        {
            s_Timers.Add((Time + seconds, action));
        }
        internal static void Post(Action action) { s_Timers.Add((Time, action)); }

        // ---- destroy and instantiate ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_Destroys.Add((obj, Time + t));
        }
        static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                foreach (GameObject g in Subtree(go).ToArray())
                {
                    foreach (Component c in g.m_Components.ToArray()) DestroyComponent(c);
                    g.m_Destroyed = true;
                }
                Transform t = go.transform;
                if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                else Roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) CallDisable(mb);
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                if (mb.m_Awoken) Send(mb, "OnDestroy");
                Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        internal static Object Clone(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasLoading = Loading;
            Loading = true;
            GameObject copy;
            try
            {
                copy = CloneTree(src, null, map);
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                    if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
            }
            finally { Loading = wasLoading; }
            if (copy.activeInHierarchy) ActivationChanged(copy, true);
            return (Object)map[original];
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
            g.tag = src.tag;
            g.m_ActiveSelf = src.m_ActiveSelf;
            if (parent != null) g.transform.SetParent(parent, false);
            map[src] = g;
            map[src.transform] = g.transform;
            RectTransform s = (RectTransform)src.transform, d = (RectTransform)g.transform;
            d.localPosition = s.localPosition; d.localScale = s.localScale; d.m_LocalEuler = s.m_LocalEuler;
            d.sizeDelta = s.sizeDelta; d.anchorMin = s.anchorMin; d.anchorMax = s.anchorMax; d.pivot = s.pivot;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = g;
                g.m_Components.Add(n);
                if (n is MonoBehaviour mb) Behaviours.Add(mb);
                map[c] = n;
            }
            foreach (Transform child in src.transform.m_Children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }
        /// <summary>Copies what Unity serializes: public and [SerializeField] fields of the game's scripts, every field of the stand-ins.</summary>
        static void CopyFields(Component src, object dst, Dictionary<object, object> map)
        {
            bool own = src.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Component) || t == typeof(MonoBehaviour)) continue;
                    bool serialized = own ? f.FieldType != typeof(List<Coroutine>) : (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
                    if (!serialized) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object) return map.TryGetValue(v, out object m) ? m : v;
            if (v is Events.UnityEventBase ev) return ev.CloneFor(map);
            if (v is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object o in list) copy.Add(Remap(o, map));
                return copy;
            }
            // Any other reference, such as a [Serializable] class, a Dictionary or a delegate, is
            // passed on as is, so the clone and the original share one object. Unity copies a
            // serializable class by value and leaves a type it cannot serialize as the new
            // instance's constructor made it.
            return v;
        }

        // ---- scenes ----
        static void LoadPending()
        {
            string name = PendingScene;
            PendingScene = null;
            foreach (GameObject g in Roots.ToArray()) if (!g.m_DontDestroy) DestroyNow(g);
            HashSet<GameObject> before = new HashSet<GameObject>(Roots);
            SceneManagement.SceneManager.s_Active = name;
            Loading = true;
            try { SceneManagement.SceneManager.s_Builders[name](); }
            finally { Loading = false; }
            foreach (GameObject g in Roots.ToArray())
                if (!before.Contains(g) && g.activeInHierarchy) WakeLoaded(g);
            Run(() => SceneManagement.SceneManager.RaiseLoaded(name));
        }

        /// <summary>Runs one frame of the player loop, the clock moving on by deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            DeltaTime = deltaTime;
            Time += deltaTime;
            Frame++;
            if (PendingScene != null) LoadPending();
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Live(mb) && !mb.m_Started) { mb.m_Started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Live(mb) && mb.m_Started) Send(mb, "Update");
            foreach (var inv in s_Invokes.Where(i => i.time <= Time).ToArray())
            {
                s_Invokes.Remove(inv);
                if (inv.mb.m_Destroyed) continue;
                MethodInfo m = FindMethod(inv.mb.GetType(), inv.method);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + inv.mb.GetType().Name + "." + inv.method + " couldn't be called."); continue; }
                Run(() => m.Invoke(inv.mb, BindingFlags.DoNotWrapExceptions, null, null, null));
            }
            foreach (var timer in s_Timers.Where(i => i.time <= Time).ToArray())
            {
                s_Timers.Remove(timer);
                Run(timer.action);
            }
            StepCoroutines(false);
            Run(() => DG.Tweening.DOTween.Update(deltaTime));
            StepCoroutines(true);
            foreach (var d in s_Destroys.Where(i => i.time <= Time).ToArray())
            {
                s_Destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (s_TapPhase > 0) s_TapPhase = (s_TapPhase + 1) % 3;
        }
        static bool Live(MonoBehaviour mb)
        {
            return mb.m_Awoken && !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        /// <summary>A touch on the object at path: pointer enter, down, up, click and exit, each to the nearest handler.</summary>
        public static bool Tap(string path)
        {
            return Press(path) && Release(path);
        }

        /// <summary>A finger put down on the object at path and held: pointer enter and down.</summary>
        public static bool Press(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go == null) return false;
            Input.s_Position = go.transform.position;
            go = TouchTarget(go);
            PointerEventData data = new PointerEventData { pointerPress = go, pointerEnter = go };
            s_TapPhase = 1;
            Dispatch<IPointerEnterHandler>(go, EventTriggerType.PointerEnter, h => h.OnPointerEnter(data), data);
            Dispatch<IPointerDownHandler>(go, EventTriggerType.PointerDown, h => h.OnPointerDown(data), data);
            return true;
        }

        /// <summary>The finger lifted from the object at path: pointer up, click and exit.</summary>
        public static bool Release(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go == null) return false;
            go = TouchTarget(go);
            PointerEventData data = new PointerEventData { pointerPress = go, pointerEnter = go };
            Dispatch<IPointerUpHandler>(go, EventTriggerType.PointerUp, h => h.OnPointerUp(data), data);
            Dispatch<IPointerClickHandler>(go, EventTriggerType.PointerClick, h => h.OnPointerClick(data), data);
            Dispatch<IPointerExitHandler>(go, EventTriggerType.PointerExit, h => h.OnPointerExit(data), data);
            return true;
        }
        /// <summary>The path of the blocker that took the last touch, or null when the touch reached its object.</summary>
        public static string CoveredBy { get; private set; }

        /// <summary>What a touch on go reaches: the topmost active blocker drawn above it, else go itself.
        /// Canvases are drawn by sorting order, then each in hierarchy order.</summary>
        static GameObject TouchTarget(GameObject go)
        {
            // Only a root's own Canvas sets the draw order. A nested Canvas that overrides sorting
            // is drawn here in hierarchy order with its root, where Unity sorts it by its own
            // sortingOrder.
            List<GameObject> drawn = Roots.Where(r => !r.m_Destroyed).OrderBy(r => r.GetComponent<Canvas>()?.sortingOrder ?? 0)
                .SelectMany(Subtree).Where(g => g.activeInHierarchy).ToList();
            GameObject cover = drawn.Skip(drawn.IndexOf(go) + 1).LastOrDefault(Blocks);
            CoveredBy = cover == null ? null : PathOf(cover);
            return cover ?? go;
        }
        /// <summary>A blocker: an enabled graphic stretched over the whole screen.</summary>
        static bool Blocks(GameObject g)
        {
            // A graphic counts only if every RectTransform from it up to, but not including, the
            // root stretches from anchor 0,0 to 1,1; sizeDelta is not checked, and the touched
            // object needs no graphic of its own. Unity's raycaster hits any raycast-target
            // graphic under the touch point, whatever its size.
            UI.Graphic graphic = g.GetComponent<UI.Graphic>();
            if (graphic == null || !graphic.enabled) return false;
            for (RectTransform r = (RectTransform)g.transform; r.m_Parent != null; r = (RectTransform)r.m_Parent)
                if (r.anchorMin.x != 0 || r.anchorMin.y != 0 || r.anchorMax.x != 1 || r.anchorMax.y != 1) return false;
            return true;
        }
        static string PathOf(GameObject g)
        {
            return g.transform.m_Parent == null ? g.name : PathOf(g.transform.m_Parent.gameObject) + "/" + g.name;
        }
        static void Dispatch<T>(GameObject go, EventTriggerType type, Action<T> call, PointerEventData data)
        {
            for (Transform t = go.transform; t != null; t = t.m_Parent)
            {
                bool handled = false;
                // The handlers are gathered before any runs, so one that hides its object does not stop the others.
                foreach (Component c in t.gameObject.m_Components.Where(c => !c.m_Destroyed && !(c is Behaviour b && !b.enabled) && c.gameObject.activeInHierarchy).ToArray())
                {
                    // An EventTrigger counts as handling only the types it has entries for, so a
                    // click on an object whose trigger lists only PointerDown goes on up to a
                    // parent's handler; in Unity the EventTrigger takes every pointer event and
                    // ends the search there.
                    if (c is EventTrigger et)
                    {
                        foreach (EventTrigger.Entry e in et.triggers.ToArray())
                            if (e.eventID == type) { handled = true; Run(() => e.callback.Invoke(data)); }
                    }
                    else if (c is T h) { handled = true; Run(() => call(h)); }
                }
                if (handled) return;
            }
        }

        /// <summary>The app going to the background (true) or coming back (false).</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours.ToArray())
                if (Live(mb)) Send(mb, "OnApplicationPause", paused);
        }

        /// <summary>Destroys every object, scene and kept ones alike, and clears what was scheduled.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Roots.ToArray()) DestroyNow(g);
            s_Invokes.Clear(); s_Timers.Clear(); s_Destroys.Clear(); s_Coroutines.Clear();
            PendingScene = null;
            DG.Tweening.DOTween.KillAll();
        }

        sealed class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { Engine.Post(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state) { d(state); }
        }
    }
}
