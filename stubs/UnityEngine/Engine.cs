// Stand-in for the Unity player's runtime: scenes, component lifecycle (Awake, OnEnable, Start,
// Update, OnGUI, OnDisable, OnDestroy found by name on the most derived type), coroutines,
// Invoke, deferred Destroy, Instantiate as a deep clone, 2D trigger contacts and the frame loop
// that the host steps. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal sealed class SceneData
        {
            public string name;
            public int buildIndex;
            public bool loading;
            public readonly List<GameObject> roots = new List<GameObject>();
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public object wait;
            public float until;
            public int lastFrame;
        }

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        internal static readonly List<(string name, Action build)> s_BuildScenes = new List<(string, Action)>();
        internal static SceneData s_Active;
        static SceneData s_DontDestroyScene;
        internal static SceneData s_DontDestroy { get { return s_DontDestroyScene ?? (s_DontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1 }); } }
        internal static bool s_BuildingAssets;
        static int s_PendingLoad = -1;

        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<Rigidbody2D> s_Bodies = new List<Rigidbody2D>();
        internal static readonly List<Camera> s_Cameras = new List<Camera>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly HashSet<long> s_Touching = new HashSet<long>();
        internal static readonly HashSet<int> s_IgnoredLayerPairs = new HashSet<int>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static int s_Frame;
        internal static readonly List<Exception> s_Errors = new List<Exception>();

        // ---------------------------------------------------------------- scenes and hierarchy

        static IEnumerable<SceneData> LoadedScenes()
        {
            if (s_Active != null) yield return s_Active;
            yield return s_DontDestroy;
        }

        internal static void AddRoot(GameObject go)
        {
            if (s_BuildingAssets) return;
            if (s_Active == null) s_Active = new SceneData { name = "Untitled", buildIndex = -1 };
            go.m_Scene = s_Active;
            s_Active.roots.Add(go);
        }

        internal static SceneData SceneOf(GameObject go)
        {
            var t = go.m_Transform;
            while (!(t.m_Parent is null)) t = t.m_Parent;
            return t.m_GameObject.m_Scene;
        }

        internal static bool IsActiveInHierarchy(GameObject go)
        {
            for (var t = go.m_Transform; ; t = t.m_Parent)
            {
                if (!t.m_GameObject.m_ActiveSelf || t.m_GameObject.m_Destroyed) return false;
                if (t.m_Parent is null) return t.m_GameObject.m_Scene != null;
            }
        }

        static void Detach(Transform t)
        {
            if (!(t.m_Parent is null)) t.m_Parent.m_Children.Remove(t);
            else if (t.m_GameObject.m_Scene != null) t.m_GameObject.m_Scene.roots.Remove(t.m_GameObject);
            t.m_Parent = null;
            t.m_GameObject.m_Scene = null;
        }

        internal static void SetParent(Transform t, Transform parent, bool worldPositionStays)
        {
            Vector3 position = t.position, euler = t.eulerAngles, scale = t.lossyScale;
            SceneData scene = SceneOf(t.m_GameObject);
            Detach(t);
            if (parent is null)
            {
                t.m_GameObject.m_Scene = scene ?? s_Active;
                t.m_GameObject.m_Scene?.roots.Add(t.m_GameObject);
            }
            else
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            if (worldPositionStays)
            {
                t.position = position;
                t.eulerAngles = euler;
                Vector3 ps = parent is null ? Vector3.one : parent.lossyScale;
                t.m_LocalScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
            RefreshTree(t.m_GameObject);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (go is null || !(go.m_Transform.m_Parent is null)) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
            if (go.m_Scene == null || go.m_Scene == s_DontDestroy) return;
            go.m_Scene.roots.Remove(go);
            go.m_Scene = s_DontDestroy;
            s_DontDestroy.roots.Add(go);
        }

        static void Walk(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var child in go.m_Transform.m_Children.ToArray()) Walk(child.m_GameObject, into);
        }

        internal static List<GameObject> AllObjects()
        {
            var list = new List<GameObject>();
            foreach (var scene in LoadedScenes())
                foreach (var root in scene.roots.ToArray()) Walk(root, list);
            return list;
        }

        internal static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                foreach (var scene in LoadedScenes())
                    foreach (var root in scene.roots)
                        if (root.name == path.Substring(0, slash))
                        {
                            var t = root.m_Transform.Find(path.Substring(slash + 1));
                            if (!(t is null) && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
                        }
                return null;
            }
            foreach (var go in AllObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (var go in AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                var c = go.GetComponent(type);
                if (!(c is null)) return c;
            }
            return null;
        }

        // ---------------------------------------------------------------- lifecycle

        internal static void OnComponentAdded(Component c)
        {
            if (c is Rigidbody2D rb) s_Bodies.Add(rb);
            if (c is Behaviour b) Refresh(b);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.m_ActiveSelf == value) return;
            go.m_ActiveSelf = value;
            RefreshTree(go);
        }

        internal static void RefreshTree(GameObject go)
        {
            var objects = new List<GameObject>();
            Walk(go, objects);
            foreach (var o in objects)
                foreach (var c in o.m_Components.ToArray())
                    if (c is Behaviour b) Refresh(b);
        }

        /// Brings one behaviour in line with its object's state: Awake the first time its object is
        /// active in a loaded scene, then OnEnable/OnDisable as its live state changes; a
        /// deactivated object's coroutines stop.
        internal static void Refresh(Behaviour b)
        {
            if (b.m_Destroyed) return;
            var go = b.m_GameObject;
            SceneData scene = SceneOf(go);
            bool active = IsActiveInHierarchy(go) && scene != null && !scene.loading;
            if (!b.m_Awoken && active)
            {
                b.m_Awoken = true;
                b.m_Update = Bind(b, "Update");
                b.m_OnGUI = Bind(b, "OnGUI");
                s_Behaviours.Add(b);
                SendLifecycle(b, "Awake");
                if (b.m_Destroyed) return;
                active = IsActiveInHierarchy(go) && !scene.loading;
            }
            if (!active && b is MonoBehaviour mb) StopCoroutines(mb, null, null);
            bool live = b.m_Awoken && b.m_Enabled && active;
            if (live && !b.m_Live)
            {
                b.m_Live = true;
                SendLifecycle(b, "OnEnable");
            }
            else if (!live && b.m_Live)
            {
                b.m_Live = false;
                SendLifecycle(b, "OnDisable");
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.m_Destroyed || obj.m_DestroyPending) return;
            obj.m_DestroyPending = true;
            s_DestroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                var objects = new List<GameObject>();
                Walk(go, objects);
                foreach (var o in objects)
                    foreach (var c in o.m_Components.ToArray()) DestroyComponent(c);
                Detach(go.m_Transform);
                foreach (var o in objects) o.m_Destroyed = true;
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.m_GameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is Behaviour b)
            {
                if (b.m_Live) { b.m_Live = false; SendLifecycle(b, "OnDisable"); }
                if (b is MonoBehaviour mb) StopCoroutines(mb, null, null);
                if (b.m_Awoken) SendLifecycle(b, "OnDestroy");
            }
            c.m_Destroyed = true;
        }

        // ---------------------------------------------------------------- messages

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (s_Methods.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition) { found = m; break; }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                if (args != null)
                {
                    var ps = m.GetParameters();
                    for (int i = 0; i < args.Length && i < ps.Length; i++)
                        if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i]) && args[i] is IConvertible)
                            args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
                }
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (Exception e) when (e is ArgumentException || e is InvalidCastException) { Report(e); }
            return null;
        }

        internal static void Call(Delegate d, object[] args)
        {
            try { d.DynamicInvoke(args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
        }

        internal static void Report(Exception e)
        {
            s_Errors.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        static void SendLifecycle(Behaviour b, string message)
        {
            var m = FindMethod(b.GetType(), message, 0);
            if (m != null) Call(b, m, null);
        }

        /// The per-frame message bound to the behaviour, or null when it has none or an empty one.
        static Action Bind(Behaviour b, string message)
        {
            var m = FindMethod(b.GetType(), message, 0);
            if (m == null || m.GetMethodBody()?.GetILAsByteArray().Length <= 2) return null;
            return (Action)Delegate.CreateDelegate(typeof(Action), b, m);
        }

        static void Send(Action message)
        {
            try { message(); }
            catch (Exception e) { Report(e); }
        }

        /// Calls the method on every MonoBehaviour of the object that has it (any visibility).
        internal static void SendMessage(GameObject go, string method, object value)
        {
            bool received = false;
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
                var m = (value == null ? null : FindMethod(c.GetType(), method, 1)) ?? FindMethod(c.GetType(), method, 0);
                if (m == null) continue;
                received = true;
                Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        internal static object CallByName(MonoBehaviour owner, string method, object arg, bool coroutine)
        {
            // The last fallback calls a one-parameter method with a null argument; Unity's Invoke
            // only calls methods that take no parameters.
            var m = (arg == null ? null : FindMethod(owner.GetType(), method, 1)) ?? FindMethod(owner.GetType(), method, 0) ?? FindMethod(owner.GetType(), method, 1);
            if (m == null)
            {
                Debug.LogError(coroutine ? "Coroutine '" + method + "' couldn't be started!" : "Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            return Call(owner, m, args);
        }

        // ---------------------------------------------------------------- coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (!owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, name = name };
            r.stack.Push(routine);
            s_Routines.Add(r);
            Step(r);
            return r.handle;
        }

        static void Step(Routine r)
        {
            r.lastFrame = s_Frame;
            r.wait = null;
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); Finish(r); return; }
                if (r.handle.m_Done) return;
                if (!more) { r.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (current is Coroutine other && other.m_Done) continue;
                r.wait = current;
                if (current is WaitForSeconds w) r.until = Time.time + w.m_Seconds;
                else if (current is WaitForSecondsRealtime wr) r.until = Time.realtimeSinceStartup + wr.m_Seconds;
                return;
            }
            Finish(r);
        }

        static void Finish(Routine r)
        {
            r.handle.m_Done = true;
            r.stack.Clear();
        }

        static bool Ready(Routine r)
        {
            if (r.lastFrame == s_Frame) return false;
            switch (r.wait)
            {
                case WaitForSeconds _: return Time.time + 1e-4f >= r.until;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup + 1e-4f >= r.until;
                case Coroutine c: return c.m_Done;
                case WWW www: return www.isDone;
                default: return true;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name, Coroutine handle)
        {
            foreach (var r in s_Routines)
                if (r.owner == (object)owner && (name == null || r.name == name) && (handle == null || r.handle == handle))
                    Finish(r);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time });
        }

        static void RunRoutinesAndInvokes()
        {
            int count = s_Routines.Count;
            for (int i = 0; i < count; i++)
            {
                var r = s_Routines[i];
                if (r.handle.m_Done) continue;
                if (r.owner.m_Destroyed || !r.owner.m_GameObject.activeInHierarchy) { Finish(r); continue; }
                if (Ready(r)) Step(r);
            }
            s_Routines.RemoveAll(r => r.handle.m_Done);

            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (Time.time + 1e-4f < inv.time) continue;
                s_Invokes.Remove(inv);
                CallByName(inv.owner, inv.method, null, false);
            }
        }

        // ---------------------------------------------------------------- Instantiate

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.m_GameObject;
            // Only GameObjects and components can be cloned here; Unity's Instantiate also copies
            // other objects, such as ScriptableObjects.
            if (source is null) throw new ArgumentException("Only GameObjects and components can be instantiated here.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = CloneTree(source, null, map);
            clone.m_Name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c)
                {
                    CopySerialized(c, pair.Value, map);
                    if (pair.Value is Rigidbody2D rb) s_Bodies.Add(rb);
                }
            if (parent is null) AddRoot(clone);
            else { clone.m_Transform.m_Parent = parent; parent.m_Children.Add(clone.m_Transform); }
            RefreshTree(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            bool building = s_BuildingAssets;
            s_BuildingAssets = true;
            var go = new GameObject(source.name, source.m_Transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            s_BuildingAssets = building;
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.m_Transform] = go.m_Transform;
            foreach (var c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.m_GameObject = go;
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            if (!(parent is null)) { go.m_Transform.m_Parent = parent; parent.m_Children.Add(go.m_Transform); }
            foreach (var child in source.m_Transform.m_Children)
                CloneTree(child.m_GameObject, go.m_Transform, map);
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }

        static readonly object Skip = new object();

        /// As Unity's serializer does, a serialized field is never null: strings read as empty,
        /// lists and arrays as empty, and [Serializable] classes as a new instance.
        internal static void InitSerialized(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, string.Empty);
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var value = Activator.CreateInstance(t);
                    InitSerialized(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        static void CopySerialized(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(source.GetType()))
            {
                object value = CloneValue(f.GetValue(source), f.FieldType, map);
                if (value != Skip) f.SetValue(target, value);
            }
        }

        static object CloneValue(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            var vt = value.GetType();
            if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType) return value;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(vt.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), vt.GetElementType(), map), i);
                return copy;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(vt);
                foreach (var item in (IList)value) list.Add(CloneValue(item, vt.GetGenericArguments()[0], map));
                return list;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
            {
                var copy = Activator.CreateInstance(vt, true);
                CopySerialized(value, copy, map);
                return copy;
            }
            return Skip;
        }

        // ---------------------------------------------------------------- scene loading

        internal static void LoadScene(string name)
        {
            int index = s_BuildScenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
                return;
            }
            s_PendingLoad = index;
        }

        internal static void DoLoad(int index)
        {
            if (s_Active != null)
                foreach (var root in s_Active.roots.ToArray()) DestroyNow(root);
            var scene = new SceneData { name = s_BuildScenes[index].name, buildIndex = index, loading = true };
            s_Active = scene;
            s_BuildScenes[index].build();
            scene.loading = false;
            foreach (var root in scene.roots.ToArray()) RefreshTree(root);
        }

        // ---------------------------------------------------------------- frame loop

        internal static void Frame(float dt)
        {
            s_Frame++;
            Time.s_DeltaTime = dt;
            Time.s_Time += dt;
            // Real time advances by the stepped frame time here, not by the wall clock as in
            // Unity.
            Time.s_Realtime += dt;
            Input.BeginFrame();

            StartPending();

            // Physics steps once per frame using the frame's dt, and no FixedUpdate is sent; Unity
            // steps physics on a fixed timestep and calls FixedUpdate for each step.
            Physics(dt);

            // No LateUpdate is sent here; Unity calls LateUpdate after all Update calls of the
            // frame.
            foreach (var b in s_Behaviours.ToArray())
                if (b.m_Live && (b.m_Started || !(b is MonoBehaviour)))
                {
                    if (b.m_Update != null) Send(b.m_Update);
                    b.Tick(dt);
                }

            RunRoutinesAndInvokes();

            GUI.BeginFrame();
            // OnGUI runs once per frame here; Unity calls it several times per frame, once for
            // each GUI event, such as layout and repaint.
            foreach (var b in s_Behaviours.ToArray())
                if (b.m_Live && b.m_Started && b.m_OnGUI != null) Send(b.m_OnGUI);
            GUI.EndFrame();

            EndFrame();
        }

        /// Start for every live behaviour that has not had it yet.
        internal static void StartPending()
        {
            foreach (var b in s_Behaviours.ToArray())
                if (b.m_Live && !b.m_Started && b is MonoBehaviour)
                {
                    b.m_Started = true;
                    SendLifecycle(b, "Start");
                }
        }

        internal static void EndFrame()
        {
            while (s_DestroyQueue.Count > 0)
            {
                var batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (var obj in batch) DestroyNow(obj);
            }
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            PlayerPrefs.Flush();
            if (s_PendingLoad >= 0)
            {
                int index = s_PendingLoad;
                s_PendingLoad = -1;
                DoLoad(index);
            }
        }

        internal static void Broadcast(string message, object arg)
        {
            foreach (var b in s_Behaviours.ToArray())
            {
                if (!(b is MonoBehaviour) || b.m_Destroyed || !b.m_GameObject.activeInHierarchy) continue;
                var m = FindMethod(b.GetType(), message, arg == null ? 0 : 1);
                if (m != null) Call(b, m, arg == null ? null : new[] { arg });
            }
        }

        // ---------------------------------------------------------------- physics 2D

        static void Physics(float dt)
        {
            var colliders = new List<Collider2D>();
            foreach (var b in s_Behaviours.ToArray())
            {
                if (b is Collider2D col && b.m_Live) colliders.Add(col);
            }
            s_Bodies.RemoveAll(rb => rb.m_Destroyed);
            foreach (var rb in s_Bodies.ToArray())
                if (rb.m_GameObject.activeInHierarchy) rb.Integrate(dt);
            var now = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Only trigger contacts are handled here: solid colliders never block each
                    // other and no OnCollisionEnter2D is sent, both of which Unity does.
                    if (a.m_GameObject == b.m_GameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.attachedRigidbody is null && b.attachedRigidbody is null) continue;
                    if (s_IgnoredLayerPairs.Contains(LayerPair(a.m_GameObject.layer, b.m_GameObject.layer))) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    long key = ((long)Math.Min(a.m_InstanceId, b.m_InstanceId) << 32) | (uint)Math.Max(a.m_InstanceId, b.m_InstanceId);
                    now.Add(key);
                    // A message is sent only in the first frame of a contact; Unity also sends
                    // OnTriggerStay2D while the contact lasts and OnTriggerExit2D when it ends.
                    if (s_Touching.Contains(key)) continue;
                    SendTrigger(a, b);
                    SendTrigger(b, a);
                }
            s_Touching.Clear();
            s_Touching.UnionWith(now);
        }

        internal static int LayerPair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

        static void SendTrigger(Collider2D self, Collider2D other)
        {
            if (self.m_Destroyed || self.m_GameObject.m_Destroyed) return;
            foreach (var c in self.m_GameObject.m_Components.ToArray())
            {
                // Only live behaviours get the message here; Unity also sends trigger messages to
                // disabled MonoBehaviours.
                if (!(c is MonoBehaviour mb) || !mb.m_Live) continue;
                var m = FindMethod(c.GetType(), "OnTriggerEnter2D", 1);
                if (m != null) Call(c, m, new object[] { other });
            }
        }
    }
}
