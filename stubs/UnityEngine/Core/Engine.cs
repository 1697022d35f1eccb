// Stand-in for Unity's player loop and scene loading (no engine here): the lifecycle messages, the frame loop, invokes, coroutines, destroys, Instantiate, SceneManager and the host's API (UnityHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Physics
    {
        static partial void StepTriggers();
        internal static void EngineStep() => StepTriggers();
    }

    // The host's part of the stand-in: scenes, frames, input and reset.
    public static partial class UnityHost
    {
        static partial void ResetUI();        // UI, event system and ads statics
        static partial void ResetPhysics();   // physics statics
        static partial void ResetOther();     // the other outside stand-ins
        static partial void TickOther();      // once per frame right after coroutines (MEC Timing)
        internal static void EngineTickOther() => TickOther();

        public static readonly string DefaultSaveFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-standin-save");
        public static string SaveFolder { get; set; } = DefaultSaveFolder;
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(int buildIndex, string name, Action build) => Engine.scenes[buildIndex] = (name, build);
        public static void LoadFirstScene() => Engine.LoadNow(0);
        public static void Frame() => Engine.Frame();
        public static void RunSeconds(float seconds)
        {
            int n = (int)Math.Round(seconds * 60);
            for (int i = 0; i < n && !QuitRequested; i++) Engine.Frame();
        }
        public static void PressKey(KeyCode k) => Input.pressed.Add(k);
        public static void SetAxis(string name, float v) => Input.axes[name] = v;
        public static void SetTouches(params Touch[] t) => Input.touchList = t ?? new Touch[0];
        // The run ends: as a closing player does, every object is destroyed (OnDisable, OnDestroy).
        public static void Shutdown()
        {
            // Unlike a quitting Unity player, this sends no OnApplicationQuit message before the
            // objects are destroyed.
            foreach (GameObject go in GameObject.all.ToArray()) if (go.tf.parent == null) Engine.DestroyNow(go);
        }

        public static void Reset()
        {
            Engine.EngineReset();
            Time.EngineReset(); Input.EngineReset(); Random.EngineReset(); PlayerPrefs.DeleteAll();
            Application.EngineReset(); Screen.EngineReset(); QualitySettings.EngineReset(); AudioListener.EngineReset();
            SceneManager.EngineReset();
            SaveFolder = DefaultSaveFolder; QuitRequested = false;
            ResetUI(); ResetPhysics(); ResetOther();
        }
    }

    internal static class Engine
    {
        internal sealed class InvokeEntry { internal MonoBehaviour owner; internal string method; internal double at; internal float repeat; }

        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
        static bool building;
        static int pendingLoad = -1;
        internal static Scene activeScene;

        internal static void EngineReset()
        {
            scenes.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            foreach (GameObject go in GameObject.all) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
            GameObject.all.Clear();
            building = false; pendingLoad = -1; activeScene = default;
        }

        // ---------- messages ----------
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out var ms)) return ms;
            var list = new List<MethodInfo>();
            for (Type k = t; k != null && k != typeof(Object); k = k.BaseType)
                foreach (MethodInfo m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
            return methodCache[(t, name)] = list.ToArray();
        }
        internal static MethodInfo FindMethod(Type t, string name, bool oneParam) =>
            Methods(t, name).FirstOrDefault(m => m.GetParameters().Length == (oneParam ? 1 : 0)) ?? Methods(t, name).FirstOrDefault();

        static object Run(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        static readonly Dictionary<(Type, string), MethodInfo> plainCache = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Plain(Type t, string name)
        {
            if (!plainCache.TryGetValue((t, name), out var m)) plainCache[(t, name)] = m = Methods(t, name).FirstOrDefault(x => x.GetParameters().Length == 0);
            return m;
        }

        // Calls a parameterless message if the type has one; an IEnumerator result runs as a coroutine.
        internal static void CallMessage(Object target, string name)
        {
            MethodInfo m = Plain(target.GetType(), name);
            if (m == null) return;
            object r = Run(m, target, null);
            if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
        }

        static bool TryArg(ParameterInfo p, object value, out object arg)
        {
            arg = value;
            Type pt = p.ParameterType;
            if (value == null) { arg = pt.IsValueType ? Activator.CreateInstance(pt) : null; return true; }
            if (pt.IsInstanceOfType(value)) return true;
            if (value is IConvertible && (pt.IsPrimitive || pt.IsEnum))
                try { arg = pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt); return true; } catch { }
            return false;
        }

        // SendMessage: every MonoBehaviour of an active object, method found by name (public or not), with or without its one parameter.
        // Returns whether a method was called; "no receiver" is logged only when no component has such a method.
        internal static bool SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool any = false, found = false;
            if (go)
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo chosen = null; object[] args = null;
                    foreach (MethodInfo m in Methods(c.GetType(), name).OrderBy(m => m.GetParameters().Length == (hasValue ? 1 : 0) ? 0 : 1))
                    {
                        var ps = m.GetParameters();
                        if (ps.Length == 0) { chosen = m; break; }
                        if (TryArg(ps[0], value, out object a)) { chosen = m; args = new[] { a }; break; }
                    }
                    if (chosen == null) continue;
                    found = true;
                    if (!go.activeInHierarchy) continue;
                    any = true;
                    Run(chosen, c, args);
                }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError($"SendMessage {name} has no receiver!");
            return any;
        }

        // ---------- lifecycle ----------
        internal static void ComponentAdded(Component c) => Refresh(c);

        // Brings a component in line with its object's activity: Awake once when first active, then OnEnable/OnDisable.
        internal static void Refresh(Component c)
        {
            if (building || c.destroyed || c.go == null) return;
            bool active = c.go.activeInHierarchy;
            if (active && !c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour) CallMessage(c, "Awake"); else Safe(c.EngineAwake);
                if (c.destroyed) return;
                active = c.go.activeInHierarchy;
            }
            bool want = active && (!(c is Behaviour b) || b.enabled);
            if (want == c.engineActive) return;
            c.engineActive = want;
            if (c is MonoBehaviour) CallMessage(c, want ? "OnEnable" : "OnDisable");
            else Safe(want ? c.EngineActivated : c.EngineDeactivated);
        }

        // Like Unity, an exception in a script or component is logged and the frame goes on.
        static void Safe(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        internal static List<Transform> Subtree(Transform root)
        {
            var res = new List<Transform>();
            void Walk(Transform t) { res.Add(t); foreach (Transform ch in t.children.ToArray()) Walk(ch); }
            Walk(root);
            return res;
        }

        internal static void HierarchyActivityChanged(GameObject go, bool nowActive)
        {
            if (building) return;
            foreach (Transform t in Subtree(go.tf))
                foreach (Component c in t.gameObject.components.ToArray()) Refresh(c);
            if (!nowActive)
                foreach (Coroutine co in coroutines)
                    if (!co.done && (co.owner.destroyed || !co.owner.go.activeInHierarchy)) co.Stop();
        }

        // ---------- destroy ----------
        internal static void Destroy(Object obj, float t)
        {
            if ((object)obj == null) return;
            pendingDestroy.Add((obj, Time.now + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = Subtree(go.tf);
                foreach (Transform t in tree)
                    foreach (Component c in t.gameObject.components.ToArray())
                        if (c.engineActive) { c.engineActive = false; if (c is MonoBehaviour) CallMessage(c, "OnDisable"); else Safe(c.EngineDeactivated); }
                foreach (Transform t in tree)
                    foreach (Component c in t.gameObject.components.ToArray())
                        if (c.awoken && c is MonoBehaviour) CallMessage(c, "OnDestroy");
                go.tf.parent?.children.RemoveAll(x => ReferenceEquals(x, go.tf));
                foreach (Transform t in tree)
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                    GameObject.all.RemoveAll(x => ReferenceEquals(x, t.gameObject));
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                if (c.engineActive) { c.engineActive = false; if (c is MonoBehaviour) CallMessage(c, "OnDisable"); else Safe(c.EngineDeactivated); }
                if (c.awoken && c is MonoBehaviour) CallMessage(c, "OnDestroy");
                c.destroyed = true;
                c.go.components.RemoveAll(x => ReferenceEquals(x, c));
            }
            else obj.destroyed = true;
            invokes.RemoveAll(i => i.owner.destroyed);
            foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.Stop();
        }

        // ---------- invokes and coroutines ----------
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.now + time, repeat = repeat });

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e) || e.at > Time.now + 1e-5) continue;
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (e.repeat >= 0) e.at += Math.Max(e.repeat, 1e-4f); else invokes.Remove(e);
                MethodInfo m = Plain(e.owner.GetType(), e.method);
                if (m == null) Debug.LogError($"Trying to Invoke method: {e.owner.GetType().Name}.{e.method} couldn't be called.");
                else Run(m, e.owner, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = name, startFrame = Time.frameCount };
            c.stack.Add(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs a coroutine until it waits: a nested IEnumerator runs as a sub-routine, a Coroutine or WaitForSeconds is waited on, anything else waits a frame.
        static void Step(Coroutine c)
        {
            c.startFrame = Time.frameCount;
            while (!c.done && c.stack.Count > 0)
            {
                IEnumerator top = c.stack[c.stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.Stop(); break; }
                if (c.done) return;
                if (!more) { c.stack.RemoveAt(c.stack.Count - 1); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Add(nested); continue; }
                c.waitingOn = y;
                if (y is WaitForSeconds w) c.resumeAt = (float)(Time.now + w.seconds);
                return;
            }
            if (c.done) return;
            c.done = true;
            foreach (Coroutine w in coroutines.ToArray())   // a coroutine waiting on this one resumes now
                if (!w.done && w.waitingOn == c) Step(w);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.startFrame == Time.frameCount) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.Stop(); continue; }
                bool ready = c.waitingOn switch
                {
                    Coroutine other => other.done,
                    WaitForSeconds _ => Time.now + 1e-5 >= c.resumeAt,
                    _ => true,
                };
                if (ready) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---------- instantiate ----------
        static readonly HashSet<Type> engineTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type t, bool component)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (Type k = t; k != null && !(component && engineTypes.Contains(k)); k = k.BaseType)
                list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[t] = list.ToArray();
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) { var copy = (Object)Activator.CreateInstance(original.GetType(), true); int id = copy.instanceId; CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), false); copy.instanceId = id; copy.name = original.name + "(Clone)"; return copy; }

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject CloneGo(GameObject s, Transform newParent)
            {
                var d = new GameObject(s.name, false) { tag = s.tag, layer = s.layer };
                map[s] = d;
                foreach (Component c in s.components)
                {
                    if (c.destroyed) continue;
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    d.Attach(n);
                    map[c] = n;
                    pairs.Add((c, n));
                }
                if (!s.activeSelf) d.SetActive(false);
                Transform st = s.tf, dt = d.tf;
                dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
                if (newParent != null) { dt.parentTf = newParent; newParent.children.Add(dt); }
                foreach (Transform ch in st.children) if (!ch.destroyed) CloneGo(ch.gameObject, dt);
                return d;
            }
            bool wasBuilding = building;
            building = true;   // no script runs until the whole clone is ready
            GameObject root;
            try
            {
                root = CloneGo(src, null);
                root.name = src.name + "(Clone)";
                foreach (var (from, to) in pairs)
                {
                    CopyFields(from, to, map, true);
                    if (from is Behaviour bf) ((Behaviour)to).enabled = bf.enabled;
                }
            }
            finally { building = wasBuilding; }
            Transform rt = root.tf;
            if (parent != null) rt.SetParent(parent, false);   // activation handled below
            if (pos.HasValue) { rt.position = pos.Value; rt.rotation = rot.Value; }
            else if (parent == null || worldStays) { rt.position = src.tf.position; rt.rotation = src.tf.rotation; }
            if (!wasBuilding && root.activeInHierarchy) HierarchyActivityChanged(root, true);
            return (Object)map[original];
        }

        /// <summary>
        /// Copies every instance field, private and non-serialized ones included. Unity copies only
        /// serialized fields into a clone, and the rest keep the values their constructor and
        /// initializers set.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map, bool component)
        {
            foreach (FieldInfo f in Fields(from.GetType(), component))
                f.SetValue(to, CloneValue(f.GetValue(from), map));
        }

        // Unity objects inside the cloned hierarchy point at their clones, others stay shared; plain data is copied deeply.
        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is Type || v is Delegate || v is MemberInfo || t.IsPointer || v is decimal) return v;
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Object) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
                return na;
            }
            if (t.IsValueType)
            {
                var fs = Fields(t, false);
                if (fs.All(f => f.FieldType.IsPrimitive || f.FieldType.IsEnum)) return v;
                object boxed = RuntimeHelpers.GetUninitializedObject(t);
                foreach (FieldInfo f in fs) f.SetValue(boxed, CloneValue(f.GetValue(v), map));
                return boxed;
            }
            // Objects of any class are copied field by field here, including types Unity cannot
            // serialize, such as dictionaries. In a Unity clone, such fields are not copied from
            // the original.
            object copy = RuntimeHelpers.GetUninitializedObject(t);
            map[v] = copy;
            foreach (FieldInfo f in Fields(t, false)) f.SetValue(copy, CloneValue(f.GetValue(v), map));
            return copy;
        }

        // ---------- scenes ----------
        internal static void RequestLoad(int index) => pendingLoad = index;

        internal static void LoadNow(int index)
        {
            if (!scenes.TryGetValue(index, out var sc)) { Debug.LogError($"Scene with build index {index} couldn't be loaded because it has not been added to the build settings."); return; }
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.destroyed && go.tf.parent == null && !go.keepOnLoad) DestroyNow(go);
            pendingDestroy.RemoveAll(p => p.obj.destroyed);
            activeScene = new Scene(sc.name);
            Time.levelLoadTime = Time.now;
            building = true;
            try { sc.build?.Invoke(); }
            finally { building = false; }
            foreach (GameObject go in GameObject.all.ToArray())   // in creation order; objects kept from before are already up to date
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) Refresh(c);
            SceneManager.RaiseLoaded(activeScene);
        }

        // ---------- the frame ----------
        static IEnumerable<MonoBehaviour> Live(bool needStarted)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.engineActive && !mb.destroyed && (!needStarted || mb.started)) yield return mb;
        }
        static void Each(string message) { foreach (MonoBehaviour mb in Live(true)) if (mb.engineActive && !mb.destroyed) CallMessage(mb, message); }
        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Live(false))
                if (!mb.started && mb.engineActive && !mb.destroyed) { mb.started = true; CallMessage(mb, "Start"); }
        }
        static void EachComponent(Action<Component> a)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (!(c is MonoBehaviour) && c.engineActive && !c.destroyed)
                        try { a(c); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            RunStarts();
            // FixedUpdate runs exactly once per frame with the frame's deltaTime. Unity runs it at
            // fixedDeltaTime steps, zero or several times per frame depending on elapsed time.
            if (Time.timeScale > 0)
            {
                float dt = Time.deltaTime;
                EachComponent(c => c.EngineFixedStep(dt));
                Physics.EngineStep();
                Each("FixedUpdate");
            }
            RunStarts();
            Each("Update");
            RunInvokes();
            RunCoroutines();
            UnityHost.EngineTickOther();
            EachComponent(c => c.EngineUpdate(Time.deltaTime));
            Each("LateUpdate");
            // Called once per frame here. Unity calls OnGUI once for each GUI event, which is
            // usually several times per frame.
            Each("OnGUI");
            var due = pendingDestroy.Where(p => p.at <= Time.now + 1e-5).ToArray();
            pendingDestroy.RemoveAll(p => p.at <= Time.now + 1e-5);
            foreach (var p in due) DestroyNow(p.obj);
            if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; LoadNow(i); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string sceneName;
        internal Scene(string name) { sceneName = name; }
        public string name => sceneName;
        public override string ToString() => sceneName;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// Always reports Single, even when the load was requested as Additive.
        /// </summary>
        internal static void RaiseLoaded(Scene s) => sceneLoaded?.Invoke(s, LoadSceneMode.Single);
        internal static void EngineReset() => sceneLoaded = null;
        public static Scene GetActiveScene() => Engine.activeScene;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        /// <summary>
        /// The mode is ignored: an Additive load still destroys every root object not kept on load,
        /// whereas Unity adds the new scene alongside the current one.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            if (!Engine.scenes.ContainsKey(sceneBuildIndex)) { Debug.LogError($"Scene with build index {sceneBuildIndex} couldn't be loaded because it has not been added to the build settings."); return; }
            Engine.RequestLoad(sceneBuildIndex);
        }
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // Only an exact scene name matches here, whereas Unity also accepts a scene's path.
            foreach (var kv in Engine.scenes) if (kv.Value.name == sceneName) { Engine.RequestLoad(kv.Key); return; }
            Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings.");
        }
    }
}
