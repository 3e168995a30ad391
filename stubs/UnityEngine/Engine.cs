// Stands in for the Unity player loop: scenes, lifecycle, coroutines, simulated time, serialized references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>
        /// Every frame advances simulated time by this fixed thirtieth of a second, where Unity's
        /// frame time varies. Run(1) steps ceil(30 - 1e-4) = 30 frames; the small epsilon keeps
        /// float error from adding a 31st.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        /// <summary>Raised once each frame before the Updates (the Photon stand-in delivers its callbacks here).</summary>
        public static event Action Frame;
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        /// <summary>Where each log line is also written (the player sets it); null: nowhere.</summary>
        public static Action<LogType, string> LogSink;

        internal const int DontDestroyScene = -1;
        internal static int ActiveSceneHandle;
        static int sceneCounter;
        static readonly List<(string name, Type[] roots)> scenes = new List<(string, Type[])>();
        static int activeIndex = -1, pendingScene = -1;
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static int building;
        internal static bool assetMode;

        public static void Reset()
        {
            foreach (GameObject g in roots.ToList()) DestroyNow(g);
            foreach (GameObject g in roots) g.destroyed = true;
            roots.Clear(); behaviours.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear();
            Frame = null; Log.Clear(); OpenedUrls.Clear(); QuitRequested = false; pressedKey = null;
            activeIndex = pendingScene = -1; ActiveSceneHandle = ++sceneCounter; building = 0; assetMode = false;
            Time.Reset(); Random.Reset(); Resources.Reset(); PlayerPrefs.Reset(); Application.logCallback = null;
        }

        public static void AddScene(string name, params Type[] rootScripts) { scenes.Add((name, rootScripts)); }
        public static void LoadFirstScene() { LoadNow(0); }
        internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].name : null; }
        internal static int ActiveSceneIndex { get { return activeIndex; } }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the build settings"); return; }
            pendingScene = index;
        }

        static void LoadNow(int index)
        {
            pendingScene = -1;
            foreach (GameObject g in roots.ToList()) if (g.scene != DontDestroyScene) DestroyNow(g);
            activeIndex = index;
            ActiveSceneHandle = ++sceneCounter;
            var created = new List<GameObject>();
            building++;
            foreach (Type t in scenes[index].roots)
            {
                var g = new GameObject(t.Name);
                created.Add(g);
                foreach (Type extra in OwnFetches(t)) AddComponent(g, extra, false);
                AddComponent(g, t, false);
            }
            foreach (GameObject g in created) foreach (Component c in g.components.ToList()) Fill(c);
            building--;
            foreach (GameObject g in created) if (g.activeInHierarchy) Activate(g);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) OneFrame();
        }
        public static void Run(float seconds)
        {
            Step((int)Math.Ceiling(seconds / FrameTime - 1e-4));
        }
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (int frames = (int)Math.Ceiling(maxSeconds / FrameTime - 1e-4); !condition(); frames--)
            {
                if (frames <= 0) return false;
                OneFrame();
            }
            return true;
        }

        static void OneFrame()
        {
            if (pendingScene >= 0) LoadNow(pendingScene);
            Time.Advance();
            foreach (Action handler in Frame?.GetInvocationList() ?? new Delegate[0])
                try { handler(); } catch (Exception e) { Debug.LogException(e); }
            RunStarts();
            // FixedUpdate is called exactly once per frame, just before Update. Unity calls it on
            // its own fixed timestep, which can be zero or several times in one frame.
            foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && b.isActiveAndEnabled) Invoke(b, "FixedUpdate");
            foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && b.isActiveAndEnabled) Invoke(b, "Update");
            ResumeRoutines(false);
            foreach (MonoBehaviour b in behaviours.ToList()) if (b.started && b.isActiveAndEnabled) Invoke(b, "LateUpdate");
            ResumeRoutines(true);
            foreach (var d in doomed.ToList()) if (d.at <= Time.time + 1e-5f) { doomed.Remove(d); if (d.obj) DestroyNow(d.obj); }
            if (pendingScene >= 0) LoadNow(pendingScene);
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour b in behaviours.ToList())
                    if (!b.started && b.awoken && b.isActiveAndEnabled)
                    {
                        b.started = again = true;
                        if (Invoke(b, "Start") is IEnumerator e) StartCoroutine(b, e);
                    }
            }
        }

        // ---- objects ----
        internal static void RegisterObject(GameObject g)
        {
            if (assetMode) g.isAsset = true; else roots.Add(g);
        }
        internal static void RemoveRoot(GameObject g) { roots.Remove(g); }
        internal static void AddRoot(GameObject g)
        {
            if (g.isAsset) return;
            if (g.scene != DontDestroyScene) g.scene = ActiveSceneHandle;
            if (!roots.Contains(g)) roots.Add(g);
        }
        /// <summary>Every live object in hierarchy order (roots in creation order, then depth first).</summary>
        public static IEnumerable<GameObject> Hierarchy()
        {
            return roots.ToList().SelectMany(r => r.transform.Walk()).Select(t => t.gameObject).Where(g => !g.destroyed);
        }

        internal static Component AddComponent(GameObject g, Type type, bool fill)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = g;
            g.components.Add(c);
            if (c is MonoBehaviour mb && !g.isAsset) behaviours.Add(mb);
            if (fill) { building++; Fill(c); building--; }
            if (building == 0 && c is MonoBehaviour m && g.activeInHierarchy) Wake(m);
            return c;
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Invoke(b, "Awake"); }
            if (b.enabledFlag && !b.destroyed && b.gameObject.activeInHierarchy) Invoke(b, "OnEnable");
        }
        internal static void EnableBehaviour(MonoBehaviour b) { Wake(b); }

        internal static void Activate(GameObject g)
        {
            if (building > 0) return;
            foreach (Component c in g.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed && g.activeInHierarchy) Wake(b);
            foreach (Transform t in g.transform.children.ToList())
                if (t.gameObject.active && g.activeInHierarchy) Activate(t.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components.ToList())
                if (c is MonoBehaviour b && b.awoken && !b.destroyed)
                {
                    StopCoroutine(b, null);
                    if (b.enabledFlag) Invoke(b, "OnDisable");
                }
            foreach (Transform t in g.transform.children.ToList()) if (t.gameObject.active) Deactivate(t.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float delay) { doomed.Add((obj, Time.time + delay)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj is Component c && !(c is Transform))
            {
                KillComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = obj as GameObject ?? (obj as Transform)?.gameObject;
            if (g == null) { obj.destroyed = true; return; }
            var nodes = g.transform.Walk().Select(t => (go: t.gameObject, on: t.gameObject.activeInHierarchy)).ToList();
            if (g.transform.parentRef != null) g.transform.parentRef.children.Remove(g.transform);
            else roots.Remove(g);
            foreach (var n in nodes)
            {
                foreach (Component k in n.go.components.ToList()) KillComponent(k, n.on);
                n.go.destroyed = true;
            }
        }

        static void KillComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                StopCoroutine(b, null);
                if (b.awoken && b.enabledFlag && active) Invoke(b, "OnDisable");
                if (b.awoken) Invoke(b, "OnDestroy");
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, Action<Transform> place = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // An original that is neither a GameObject nor a component is copied field by field
            // here, so any arrays and lists it holds are shared with the original. Unity's
            // Instantiate gives the copy its own serialized data.
            if (src == null) { var copy = (Object)CloneRaw(original); copy.destroyed = false; return copy; }
            var map = new Dictionary<object, object>();
            building++;
            GameObject top = CopyTree(src, map);
            foreach (var pair in map.ToList()) if (pair.Value is Component k && !(k is Transform)) Remap(k, map);
            top.name = src.name + "(Clone)";
            if (parent == null) roots.Add(top);
            else { top.transform.parentRef = parent; parent.children.Add(top.transform); top.scene = parent.gameObject.scene; top.isAsset = parent.gameObject.isAsset; }
            place?.Invoke(top.transform);
            building--;
            if (top.activeInHierarchy) Activate(top);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, active = src.active };
            map[src] = g;
            Transform st = src.transform, gt = g.transform;
            map[st] = gt;
            gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale;
            ((RectTransform)gt).sizeDelta = ((RectTransform)st).sizeDelta;
            foreach (Component c in src.components.Skip(1))
            {
                if (c.destroyed) continue;
                var k = (Component)CloneRaw(c);
                k.gameObjectRef = g;
                if (k is MonoBehaviour b) { b.awoken = b.started = false; behaviours.Add(b); }
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in st.children)
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.parentRef = gt;
                gt.children.Add(cg.transform);
            }
            return g;
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CloneRaw(object o) { return memberwise.Invoke(o, null); }

        // Serialized fields of the copy: references into the copied tree point at the copies; events and lists get their own instance.
        static void Remap(Component k, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(k.GetType()))
            {
                object v = f.GetValue(k);
                if (v == null) continue;
                if (v is Events.UnityEventBase ev) f.SetValue(k, ev.CloneEmpty());
                else if (v is Object o) { if (map.TryGetValue(o, out object n)) f.SetValue(k, n); }
                else if (v is Array a && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    var na = (Array)a.Clone();
                    for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out object n)) na.SetValue(n, i);
                    f.SetValue(k, na);
                }
                else if (v is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var nl = (IList)Activator.CreateInstance(f.FieldType);
                    foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out object n) ? n : e);
                    f.SetValue(k, nl);
                }
            }
        }

        // ---- serialized references: what a scene file would have wired ----
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized) yield return f;
        }

        static bool IsProjectType(Type t) { return t.Assembly != typeof(Engine).Assembly; }

        // A GameObject, Canvas or script field whose name ends in one of these words names something the scene keeps hidden
        // until shown, so its blank object starts inactive; every other blank object (buttons, texts, images...) starts active.
        static readonly Regex hidden = new Regex("(popup|panel|pannel|view|overlay|loader|dialog)s?[0-9]*$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Unity leaves an unassigned reference field null, but here each null serialized field of
        /// a project script is filled. Strings, arrays and lists become empty, as Unity's
        /// serializer also does. Sprites and clips become blanks named after the field, and
        /// GameObject and component fields get a new child object or an existing scene component.
        /// Fields already set are left alone, and assets are filled only while assetMode is on.
        /// </summary>
        static void Fill(Component c)
        {
            if (!IsProjectType(c.GetType()) || c.gameObject.isAsset && !assetMode) return;
            var own = new List<Component>();
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(c);
                if (v != null) continue;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
                else if (t == typeof(Sprite)) f.SetValue(c, Sprite.Blank(f.Name));
                else if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
                else if (t == typeof(GameObject)) f.SetValue(c, Child(c, f.Name, null));
                else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(c, ComponentFor(c, f.Name, t, own));
            }
        }

        static GameObject Child(Component owner, string name, Type t)
        {
            var g = new GameObject(name, false) { isAsset = owner.gameObject.isAsset, scene = owner.gameObject.scene };
            bool hideable = t == null || t == typeof(Canvas) || IsProjectType(t);
            g.active = !(hideable && hidden.IsMatch(name));
            g.transform.parentRef = owner.transform;
            owner.transform.children.Add(g.transform);
            return g;
        }

        // A script's field of one of the project's types reuses the one in the scene (a root script, a singleton, or the
        // blank made for another script's field, as one popup is wired to each script that shows it), but not a blank made
        // for another of its own fields: a script's fields of one type (check boxes, chat views) are each their own object.
        static object ComponentFor(Component owner, string name, Type t, List<Component> own)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return Child(owner, name, null).transform;
            if (IsProjectType(t) && !owner.gameObject.isAsset)
            {
                Component found = Hierarchy().Where(g => g.scene == owner.gameObject.scene && !g.isAsset)
                    .SelectMany(g => g.components).FirstOrDefault(k => t.IsInstanceOfType(k) && !own.Contains(k));
                if (found != null) return found;
            }
            if (t.IsAbstract) return null;
            GameObject child = Child(owner, name, t);
            if (t == typeof(UI.Button) || t == typeof(UI.InputField)) AddComponent(child, typeof(UI.Image), false);
            foreach (Type extra in OwnFetches(t)) if (child.GetComponent(extra) == null) AddComponent(child, extra, false);
            Component made = AddComponent(child, t, true);
            if (child.GetComponent<UI.Image>() is UI.Image image) image.sprite = Sprite.Blank(name);
            own.Add(made);
            return made;
        }

        // Components a script fetches from its own object (GetComponent<X>() on this / gameObject), which the scene's object carries.
        static readonly Dictionary<Type, Type[]> fetches = new Dictionary<Type, Type[]>();
        /// <summary>
        /// A project type that calls GetComponent&lt;X&gt;() on itself or on its own gameObject
        /// gets an X put on its object beforehand, found by reading each method's IL and cached per
        /// type. The call therefore finds one, where in Unity it returns null unless the scene
        /// object carries X. Abstract types and Transforms are not added.
        /// </summary>
        static Type[] OwnFetches(Type t)
        {
            if (!IsProjectType(t)) return new Type[0];
            if (fetches.TryGetValue(t, out Type[] known)) return known;
            var found = new List<Type>();
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                byte[] il = m.GetMethodBody()?.GetILAsByteArray();
                if (il == null) continue;
                for (int i = 1; i + 4 < il.Length; i++)
                {
                    if (il[i] != 0x28 && il[i] != 0x6F) continue;
                    bool onThis = il[i - 1] == 0x02;
                    if (!onThis && i >= 6 && il[i - 6] == 0x02 && (il[i - 5] == 0x28 || il[i - 5] == 0x6F))
                        onThis = Resolve(t, BitConverter.ToInt32(il, i - 4))?.Name == "get_gameObject";
                    if (!onThis) continue;
                    MethodBase callee = Resolve(t, BitConverter.ToInt32(il, i + 1));
                    if (callee is MethodInfo mi && mi.Name == "GetComponent" && mi.IsGenericMethod && mi.DeclaringType.Assembly == typeof(Engine).Assembly)
                    {
                        Type x = mi.GetGenericArguments()[0];
                        if (typeof(Component).IsAssignableFrom(x) && !x.IsAbstract && !typeof(Transform).IsAssignableFrom(x) && !found.Contains(x)) found.Add(x);
                    }
                }
            }
            return fetches[t] = found.ToArray();
        }
        static MethodBase Resolve(Type t, int token)
        {
            try { return t.Module.ResolveMethod(token, t.IsGenericType ? t.GetGenericArguments() : null, null); } catch { return null; }
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Method(Type t, string name, int args)
        {
            if (methods.TryGetValue((t, name, args), out MethodInfo m)) return m;
            for (Type s = t; s != null && m == null; s = s.BaseType)
                m = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args)
                    ?? (args > 0 ? null : s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().All(p => p.IsOptional)));
            return methods[(t, name, args)] = m;
        }

        internal static object Invoke(MonoBehaviour b, string name) { return Call(b, name, new object[0]); }

        /// <summary>Calls the method (any visibility) on the behaviour; an exception is logged and null returned.</summary>
        internal static object Call(MonoBehaviour b, string name, object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] actual = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                actual[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
            try { return m.Invoke(b, actual); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
        /// <summary>
        /// A string argument is parsed to a non-string parameter type, with enum names matched
        /// ignoring case and numbers read in the invariant culture, so "3" reaches an int parameter
        /// as 3. Unity's SendMessage makes no such conversion.
        /// </summary>
        static object Convert(object v, Type t)
        {
            if (v is string s && t != typeof(string) && t != typeof(object))
                return t.IsEnum ? Enum.Parse(t, s, true) : System.Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
            return v;
        }

        /// <summary>Calls the method on every active MonoBehaviour that has it, as PUN and SendMessage do.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            // This reaches every active behaviour that has the method, on every object, whereas
            // Unity's SendMessage reaches only the components of the one GameObject it is called
            // on.
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.destroyed && b.gameObject.activeInHierarchy && Method(b.GetType(), method, args.Length) != null) Call(b, method, args);
        }

        // ---- coroutines ----
        sealed class Routine
        {
            public MonoBehaviour owner; public Coroutine handle;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait; public float until; public int steppedFrame;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e)
        {
            if (e == null) return null;
            if (!b.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = b, handle = new Coroutine() };
            r.stack.Push(e);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void StopCoroutine(MonoBehaviour b, Coroutine c)
        {
            foreach (Routine r in routines.Where(r => r.owner == b && (c == null || r.handle == c)).ToList()) Finish(r);
        }
        static void Finish(Routine r) { routines.Remove(r); r.handle.done = true; }

        static void Advance(Routine r)
        {
            r.steppedFrame = Time.frameCount;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(r); return; }
                if (!routines.Contains(r)) return;
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                if (y is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
            Finish(r);
            // a routine waiting on this one goes on in the same frame, as in Unity
            foreach (Routine w in routines.Where(w => w.wait == r.handle).ToList()) if (routines.Contains(w)) Advance(w);
        }

        static void ResumeRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                bool ready;
                // WaitForEndOfFrame resumes right after LateUpdate, with no rendering in between.
                // Every other wait resumes after Update, and never in the frame in which the
                // routine last ran.
                if (r.wait is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || r.steppedFrame == Time.frameCount) ready = false;
                else if (r.wait is WaitForSeconds) ready = Time.time >= r.until - 1e-5f;
                else if (r.wait is Coroutine c) ready = c.done;
                else ready = true;
                if (ready) Advance(r);
            }
        }

        internal static IEnumerator Delayed(MonoBehaviour b, string method, float time)
        {
            yield return new WaitForSeconds(time);
            Invoke(b, method);
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { internal bool done; }
    public sealed class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
}
