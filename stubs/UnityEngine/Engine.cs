// Engine stand-in: the runtime that the real engine's player would be (messages by name,
// coroutines, deferred destroy, Instantiate's copy, the serializer's defaults, scene loads), and
// Host, the few calls through which a host program or a test plays the engine's part.
// It draws nothing, plays no sound and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// What the engine's player, scene files and physics would do, for a host program or a test.
    /// </summary>
    public static class Host
    {
        /// <summary>Advances one frame of the given length in seconds (before timeScale).</summary>
        public static void Frame(float seconds = 1f / 60f) { Engine.Frame(seconds); }

        /// <summary>Advances frames of the given length until the given seconds have passed.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += frame) Engine.Frame(frame);
        }

        /// <summary>Gives the builder that Application.LoadLevel(name) runs to create that scene.</summary>
        public static void Scene(string name, Action builder) { Engine.scenes[name] = builder; }

        /// <summary>Gives the object that Resources.Load(name) returns.</summary>
        public static void Resource(string name, Object obj) { Engine.resources[name] = obj; }

        /// <summary>A prefab: an object outside the scene, only there to be instantiated.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>The key goes down in the next frame and comes up after it.</summary>
        public static void PressKey(KeyCode key) { Engine.downNext.Add(key); Engine.held.Add(key); Engine.releaseAfter.Add(key); }

        /// <summary>The key goes down in the next frame and stays held until ReleaseKey.</summary>
        public static void HoldKey(KeyCode key) { if (Engine.held.Add(key)) Engine.downNext.Add(key); }

        public static void ReleaseKey(KeyCode key) { Engine.held.Remove(key); }

        /// <summary>The touches that Input reports from now on (none clears them).</summary>
        public static void Touches(params Touch[] touches) { Input.touches = touches; }

        public static void Axis(string name, float value) { Input.axes[name] = value; }

        public static void Acceleration(Vector3 value) { Input.acceleration = value; }

        public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>Labels, button, box, group and toggle texts that OnGUI drew in the last frame.</summary>
        public static IList<string> Drawn { get { return GUI.drawnLastFrame; } }

        /// <summary>GUI.Button with this text (or GUI.Toggle with this texture name) answers a click on the next pass.</summary>
        public static void Click(string textOrTextureName) { GUI.clicks.Add(textOrTextureName); }

        /// <summary>How often Application.Quit was asked.</summary>
        public static int QuitRequests { get { return Application.quitRequests; } }

        /// <summary>The addresses Application.OpenURL was asked to open, oldest first.</summary>
        public static IList<string> OpenedURLs { get { return Application.openedURLs; } }

        /// <summary>Exceptions that scripts threw inside engine messages and coroutines (the engine logs and goes on).</summary>
        public static IList<Exception> Exceptions { get { return Engine.exceptions; } }

        /// <summary>Back to a new engine: no objects, prefs, scenes, input, time or GUI state.</summary>
        public static void Reset() { Engine.Reset(); }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<GameObject> keptOnLoad = new HashSet<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<Exception> exceptions = new List<Exception>();
        internal static HashSet<KeyCode> downNext = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> downNow = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> releaseAfter = new HashSet<KeyCode>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static float fixedTimeLeft;
        internal static int frameCount;

        internal static List<GameObject> Objects() { return new List<GameObject>(objects); }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Reset()
        {
            keptOnLoad.Clear();
            foreach (GameObject go in Objects())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            pendingDestroys.Clear();
            scenes.Clear();
            resources.Clear();
            exceptions.Clear();
            downNext.Clear(); downNow.Clear(); held.Clear(); releaseAfter.Clear();
            Input.Reset();
            GUI.Reset();
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Application.Reset();
            Screen.Reset();
            AudioListener.pause = false;
            AudioListener.volume = 1;
            AudioSource.playedAtPoint.Clear();
            Social.Active = null;
            fixedTimeLeft = 0;
            frameCount = 0;
        }

        // ---------------------------------------------------------------- frames

        internal static void Frame(float seconds)
        {
            frameCount++;
            Time.BeginFrame(seconds);
            downNow = downNext;
            downNext = new HashSet<KeyCode>();

            RunStarts();

            fixedTimeLeft += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            while (fixedTimeLeft >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0)
            {
                fixedTimeLeft -= Time.fixedDeltaTime;
                // Inside FixedUpdate, Time.deltaTime reads fixedDeltaTime times timeScale, so 0.02
                // at a timeScale of 0.5 gives 0.01. Unity returns fixedDeltaTime itself there.
                Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
                Broadcast("FixedUpdate", true);
            }
            Time.deltaTime = frameDelta;

            // Frame broadcasts no LateUpdate after Update, so a script's LateUpdate does not run
            // here. Unity calls LateUpdate on each active, enabled behaviour once every Update has
            // run.
            Broadcast("Update", true);

            foreach (MonoBehaviour b in new List<MonoBehaviour>(behaviours))
                foreach (Coroutine c in new List<Coroutine>(b.coroutines))
                    if (c.startFrame != frameCount && !b.destroyed) Step(b, c);

            GUI.BeginPass();
            // OnGUI is sent once per frame here. Unity can call it several times a frame, once for
            // each GUI event, such as layout, repaint and each input event.
            Broadcast("OnGUI", false);
            GUI.EndPass();

            // Destroy, even with no delay, takes effect only here, after OnGUI, so an object
            // destroyed in Update still gets that frame's coroutine step and OnGUI. Unity destroys
            // it once the Update loop ends, before rendering.
            for (int i = 0; i < pendingDestroys.Count; i++)
            {
                KeyValuePair<Object, float> pending = pendingDestroys[i];
                float left = pending.Value - Time.deltaTime;
                if (left <= 1e-6f)
                {
                    pendingDestroys.RemoveAt(i--);
                    DestroyNow(pending.Key);
                }
                else pendingDestroys[i] = new KeyValuePair<Object, float>(pending.Key, left);
            }

            foreach (KeyCode key in releaseAfter) held.Remove(key);
            releaseAfter.Clear();
            Time.EndFrame();
        }

        static void RunStarts()
        {
            bool found = true;
            while (found)
            {
                found = false;
                foreach (MonoBehaviour b in new List<MonoBehaviour>(behaviours))
                {
                    if (b.started || !b.awoken || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    found = true;
                    object result = Invoke(b, "Start", null, false);
                    if (result is IEnumerator routine) StartCoroutine(b, routine, null);
                }
            }
        }

        static void Broadcast(string message, bool startedOnly)
        {
            foreach (MonoBehaviour b in new List<MonoBehaviour>(behaviours))
                if (b.isActiveAndEnabled && (b.started || !startedOnly)) Invoke(b, message, null, false);
        }

        // ---------------------------------------------------------------- messages

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
            methodCache[key] = found;
            return found;
        }

        internal static object Invoke(MonoBehaviour b, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(b.GetType(), name, withArg ? 1 : 0);
            if (m == null && withArg) m = FindMethod(b.GetType(), name, 0);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            exceptions.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void SendMessage(GameObject go, string name, object arg, bool withArg)
        {
            // A message that no component answers is dropped silently. Unity's SendMessage, with
            // its default RequireReceiver option, logs an error for it.
            foreach (Component c in new List<Component>(go.components))
                if (c is MonoBehaviour b && !b.destroyed) Invoke(b, name, arg, withArg);
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { routine = routine, methodName = methodName, startFrame = frameCount };
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because '" + owner.name + "' is inactive");
                c.done = true;
                return c;
            }
            owner.coroutines.Add(c);
            Step(owner, c);
            return c;
        }

        static void Step(MonoBehaviour owner, Coroutine c)
        {
            if (c.done) { owner.coroutines.Remove(c); return; }
            if (c.waitingFor is WaitForSeconds)
            {
                c.secondsLeft -= Time.deltaTime;
                if (c.secondsLeft > 1e-6f) return;
            }
            else if (c.waitingFor is Coroutine inner && !inner.done) return;
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    owner.coroutines.Remove(c);
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                owner.coroutines.Remove(c);
                Report(e);
                return;
            }
            c.waitingFor = c.routine.Current;
            if (c.waitingFor is WaitForSeconds wait) c.secondsLeft = wait.seconds;
        }

        static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine c in b.coroutines) c.done = true;
            b.coroutines.Clear();
        }

        // ---------------------------------------------------------------- components and activation

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0);

            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            if (c is Transform t) ReplaceTransform(go, t);
            else go.components.Add(c);
            ApplySerializerDefaults(c);
            if (c is MonoBehaviour b && !go.isAsset) Awaken(b);
            return c;
        }

        static void ReplaceTransform(GameObject go, Transform t)
        {
            Transform old = go.transform;
            t.localPosition = old.localPosition;
            t.rotation = old.rotation;
            t.localScale = old.localScale;
            t.parentTransform = old.parentTransform;
            if (t.parentTransform != null) t.parentTransform.children[t.parentTransform.children.IndexOf(old)] = t;
            t.children.AddRange(old.children);
            foreach (Transform child in t.children) child.parentTransform = t;
            go.components[0] = t;
        }

        static void Awaken(MonoBehaviour b)
        {
            if (!behaviours.Contains(b)) behaviours.Add(b);
            if (!b.gameObject.activeInHierarchy || b.awoken) return;
            b.awoken = true;
            Invoke(b, "Awake", null, false);
            if (b.enabled && !b.destroyed) Invoke(b, "OnEnable", null, false);
        }

        internal static List<GameObject> ActiveTree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            if (!go.activeInHierarchy) return;
            list.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }

        internal static void ActivationChanged(List<GameObject> before, List<GameObject> after)
        {
            foreach (GameObject go in before)
                if (!after.Contains(go))
                    foreach (Component c in new List<Component>(go.components))
                        if (c is MonoBehaviour b && b.awoken)
                        {
                            StopCoroutines(b);
                            if (b.enabled) Invoke(b, "OnDisable", null, false);
                        }
            foreach (GameObject go in after)
                if (!before.Contains(go))
                    foreach (Component c in new List<Component>(go.components))
                        if (c is MonoBehaviour b && !b.destroyed)
                        {
                            if (!b.awoken) Awaken(b);
                            else if (b.enabled) Invoke(b, "OnEnable", null, false);
                        }
        }

        internal static void EnabledChanged(Behaviour behaviour, bool enabled)
        {
            if (behaviour is MonoBehaviour b && b.awoken && b.gameObject.activeInHierarchy)
                Invoke(b, enabled ? "OnEnable" : "OnDisable", null, false);
        }

        // ---------------------------------------------------------------- destroy and scenes

        internal static void Destroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                CollectAll(go, tree);
                foreach (GameObject node in tree)
                    if (node.activeInHierarchy)
                        foreach (Component c in new List<Component>(node.components))
                            if (c is MonoBehaviour b && b.awoken && b.enabled) Invoke(b, "OnDisable", null, false);
                foreach (GameObject node in tree)
                    foreach (Component c in new List<Component>(node.components))
                    {
                        if (c is MonoBehaviour b && b.awoken) Invoke(b, "OnDestroy", null, false);
                        Forget(c);
                    }
                foreach (GameObject node in tree)
                {
                    node.destroyed = true;
                    objects.Remove(node);
                    keptOnLoad.Remove(node);
                }
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    if (b.isActiveAndEnabled) Invoke(b, "OnDisable", null, false);
                    Invoke(b, "OnDestroy", null, false);
                }
                Forget(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void CollectAll(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children) CollectAll(child.gameObject, list);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b)
            {
                StopCoroutines(b);
                behaviours.Remove(b);
            }
        }

        internal static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go != null) keptOnLoad.Add(go);
        }

        internal static void LoadLevel(string name)
        {
            Application.isLoadingLevel = true;
            foreach (GameObject go in Objects())
                if (go.transform.parent == null && !keptOnLoad.Contains(go)) DestroyNow(go);
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            // The old scene's objects are already destroyed before the builder is looked up, so an
            // unknown name leaves only the kept objects, plus a logged error. Unity logs an error
            // for a level that is not in the build and keeps the current scene.
            if (scenes.TryGetValue(name, out Action builder)) builder();
            else Debug.LogError("Level '" + name + "' has no scene builder");
            Application.isLoadingLevel = false;
        }

        // ---------------------------------------------------------------- serializer

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static IEnumerable<FieldInfo> ScriptFields(Type type)
        {
            for (Type t = type; t != null && !IsEngineType(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        internal static void ApplySerializerDefaults(object target) { ApplySerializerDefaults(target, 0); }

        static void ApplySerializerDefaults(object target, int depth)
        {
            if (depth > 4) return;
            foreach (FieldInfo f in ScriptFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type t = f.FieldType;
                object value = null;
                if (t == typeof(string)) value = string.Empty;
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (IsSerializableClass(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    value = Activator.CreateInstance(t);
                    ApplySerializerDefaults(value, depth + 1);
                }
                if (value != null) f.SetValue(target, value);
            }
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false);
        }

        // ---------------------------------------------------------------- instantiate

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CloneTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;

            List<GameObject> tree = new List<GameObject>();
            CollectAll(copy, tree);
            foreach (GameObject go in tree) Register(go);
            // Awaken registers each behaviour as it wakes; those on inactive objects wake on activation.
            ActivationChanged(new List<GameObject>(), ActiveTree(copy));
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.isAsset = false;
            copy.tag = source.tag;
            copy.layer = source.layer;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c.destroyed) continue;
                Component cc;
                if (c is Transform && c.GetType() == typeof(Transform)) cc = copy.transform;
                else
                {
                    cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    cc.gameObject = copy;
                    if (cc is Transform t) ReplaceTransform(copy, t);
                    else copy.components.Add(cc);
                }
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (!IsEngineType(t) && !IsSerialized(f))) continue;
                    if (t == typeof(Transform) && (f.Name == "parentTransform")) continue;
                    f.SetValue(copy, CloneValue(f.GetValue(source), map));
                }
            if (source is Behaviour sb) ((Behaviour)copy).enabled = sb.enabled;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
                return copy;
            }
            Type t = value.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(CloneValue(item, map));
                return copy;
            }
            if (IsSerializableClass(t))
            {
                object copy = memberwiseClone.Invoke(value, null);
                // Every non-readonly field of a nested serializable class is deep-copied, private
                // and non-serialized ones too. Unity's Instantiate carries over only the
                // serialized fields there, and the others keep what a new instance of the class
                // gets.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly) f.SetValue(copy, CloneValue(f.GetValue(value), map));
                return copy;
            }
            return value;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return o.id; }
        }
    }
}
