// Stand-in for Unity's player loop (not Unity's code): lifecycle messages, frames, coroutines, destroys, scene loads, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class StandInLoop
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        internal static Scene activeScene = new Scene(-1, "");
        internal static int frame, deferring, pendingScene = -1;
        const double Eps = 1e-4;

        internal static void Print(string line)
        {
            Console.WriteLine(line);
            Host.Printed.Add(line);
        }

        // ---- messages, found by name at any access level (inherited private ones too) ----

        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            if (methodCache.TryGetValue(key, out MethodInfo best)) return best;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && best == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != name || n > 1 || m.ContainsGenericParameters) continue;
                    if (n == argCount) { best = m; break; }
                    if (best == null) best = m;
                }
            methodCache[key] = best;
            return best;
        }

        // Calls a script method; an exception is logged and the game goes on, as in Unity.
        internal static object Call(MonoBehaviour mb, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Fit(arg, ps[0].ParameterType) };
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (ArgumentException) { Debug.LogError("Failed to call function " + m.Name + " of class " + mb.GetType().Name); }
            return null;
        }

        static object Fit(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v) || !v.GetType().IsPrimitive || !t.IsPrimitive) return v;
            return Convert.ChangeType(v, t);
        }

        internal static void LogException(Exception e)
        {
            string at = e.StackTrace == null ? "" : " (" + e.StackTrace.Split('\n')[0].Trim() + ")";
            Debug.LogError(e.GetType().Name + ": " + e.Message + at);
        }

        internal static bool Send(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return false;
            Call(mb, m, arg);
            return true;
        }

        // To every enabled script on the object that has the method.
        internal static void SendMessage(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.dead && mb.enabled && Send(mb, name, value, value != null)) received = true;
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // To every script on the object (collision and trigger messages reach disabled scripts too).
        internal static void SendToAll(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.dead) Send(mb, name, arg, true);
        }

        // ---- lifecycle: Awake once when first active, OnEnable / OnDisable on every change ----

        internal static void SyncOne(MonoBehaviour mb)
        {
            if (deferring > 0 || mb.dead) return;
            GameObject go = mb.gameObject;
            if (go.activeInHierarchy && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            bool on = !mb.dead && mb.enabledFlag && go.activeInHierarchy;
            if (on && !mb.enableSent)
            {
                mb.enableSent = true;
                Send(mb, "OnEnable");
            }
            else if (!on && mb.enableSent)
            {
                mb.enableSent = false;
                Send(mb, "OnDisable");
            }
            if (!go.activeInHierarchy) StopAll(mb);
        }

        static void StopAll(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines) if (c.owner == mb) c.done = true;
        }

        internal static void Sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) SyncOne(mb);
        }

        internal static void SyncTree(GameObject go)
        {
            if (deferring > 0) return;
            Sync(go);
            foreach (Transform child in go.transform.children.ToArray()) SyncTree(child.gameObject);
        }

        // What the builder makes gets Awake / OnEnable after it returns, in creation order.
        internal static void Build(Action build)
        {
            deferring++;
            try { build(); }
            finally { deferring--; }
            if (deferring == 0)
                foreach (GameObject go in all.ToArray()) Sync(go);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(Behaviour mb, IEnumerator routine, string name)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = mb, name = name };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                // Any other yielded value, such as WaitForFixedUpdate or WaitForEndOfFrame, waits
                // exactly one frame here, unlike Unity, which resumes those at their own points in
                // the frame.
                c.frame = frame;
                c.waitFor = y as Coroutine;
                c.until = y is WaitForSeconds w ? Time.now + w.seconds : 0;
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.frame >= frame) continue;
                if (c.waitFor != null ? !c.waitFor.done : Time.now + Eps < c.until) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.cancelled || i.frame >= frame || Time.now + Eps < i.due) continue;
                if (i.owner.dead) { i.cancelled = true; continue; }
                if (i.rate > 0) { i.due += i.rate; i.frame = frame; }
                else i.cancelled = true;
                if (!Send(i.owner, i.name))
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        // ---- one frame ----

        static bool Live(MonoBehaviour mb) { return !mb.dead && mb.enabledFlag && mb.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in all)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static void Frame()
        {
            // Each frame lasts a fixed 1/30 second scaled by timeScale, and realtimeSinceStartup
            // is frame/30. In Unity, frame times vary and real time is measured.
            frame++;
            Time.deltaTime = Time.timeScale / 30f;
            Time.now += Time.deltaTime;
            Time.realtimeSinceStartup = frame / 30f;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour mb in scripts)
                if (Live(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in scripts)
                if (Live(mb) && mb.started) Send(mb, "Update");
            RunCoroutines();
            RunInvokes();
            // FixedUpdate runs once per frame here, after Update, coroutines and invokes, while
            // Unity runs it zero or more times per frame on a fixed timestep before Update.
            // LateUpdate is never sent here.
            foreach (MonoBehaviour mb in scripts)
                if (Live(mb) && mb.started) Send(mb, "FixedUpdate");
            Physics2D.Step(Time.deltaTime);
            for (int i = 0; i < destroyQueue.Count; i++) DestroyNow(destroyQueue[i]);
            destroyQueue.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadNow(index);
            }
        }

        // ---- destroy ----

        internal static void Destroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        /// <summary>
        /// Destroying a script sends OnDisable but never OnDestroy, also on scene loads, unlike
        /// Unity, which calls OnDestroy on each destroyed script.
        /// </summary>
        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.enableSent) { mb.enableSent = false; Send(mb, "OnDisable"); }
                StopAll(mb);
                foreach (Invocation i in invokes) if (i.owner == mb) i.cancelled = true;
            }
            c.dead = true;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.dead) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray()) Kill(c);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                foreach (GameObject g in tree) { g.dead = true; all.Remove(g); }
            }
            else if (obj is Component c && !(c is Transform))
            {
                Kill(c);
                c.go.components.Remove(c);
            }
        }

        static void Collect(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, tree);
        }

        // ---- scenes: every root not kept is destroyed, the host's builder builds the new scene ----

        internal static void RequestLoad(int index)
        {
            if (scenes.ContainsKey(index)) pendingScene = index;
            else Debug.LogError("Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings.");
        }

        internal static void LoadNow(int index)
        {
            if (!scenes.TryGetValue(index, out KeyValuePair<string, Action> scene))
            {
                RequestLoad(index);
                return;
            }
            // The old scene's roots go last made first, so a pause screen made after its game's holder still finds
            // the holder in its OnDisable.
            GameObject[] old = all.ToArray();
            for (int i = old.Length - 1; i >= 0; i--)
            {
                GameObject go = old[i];
                if (!go.dead && go.transform.parentT == null && !go.asset && !go.keep) DestroyNow(go);
            }
            activeScene = new Scene(index, scene.Key);
            Build(scene.Value);
            SceneManager.RaiseLoaded(activeScene);
        }

        internal static void Reset()
        {
            foreach (GameObject go in all)
            {
                go.dead = true;
                foreach (Component c in go.components) c.dead = true;
            }
            all.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            activeScene = new Scene(-1, "");
            frame = deferring = 0;
            pendingScene = -1;
        }

        // ---- Instantiate: the whole hierarchy with its serialized field values, inner references remapped ----

        internal static T Instantiate<T>(T original, Transform parent, bool atPosition, Vector3? position) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, 0);
            if (parent != null)
            {
                copy.transform.parentT = parent;
                parent.children.Add(copy.transform);
            }
            if (atPosition) copy.transform.position = position.Value;
            else if (parent == null) copy.transform.localPosition = source.transform.position;
            SyncTree(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            if (source.transform is RectTransform) copy.UseRectTransform();
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.dead) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)made).enabledFlag = b.enabledFlag;
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform made = CloneTree(child.gameObject, map).transform;
                made.parentT = copy.transform;
                copy.transform.children.Add(made);
            }
            return copy;
        }

        // Unity serializes public and [SerializeField] fields; others keep the new object's own values.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (CloneValue(f.GetValue(from), map, depth, out object value)) f.SetValue(to, value);
                }
        }

        static bool CloneValue(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object mapped)) result = mapped;
                return true;
            }
            Type t = v.GetType();
            if (depth > 10) return false;
            if (v is Array array)
            {
                Array made = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    if (CloneValue(array.GetValue(i), map, depth + 1, out object e)) made.SetValue(e, i);
                result = made;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList made = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                    made.Add(CloneValue(item, map, depth + 1, out object e) ? e : null);
                result = made;
                return true;
            }
            if (t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false))
            {
                result = Activator.CreateInstance(t, true);
                CopyFields(v, result, map, depth + 1);
                return true;
            }
            return false;
        }
    }
}
