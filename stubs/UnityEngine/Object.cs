// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and coroutines), written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            // Unity's Destroy waits until after the current frame's updates, but here the object,
            // its children and its components go at once. Code that reads them later in the same
            // frame already sees null.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && !c.destroyed) c.gameObject.RemoveComponent(c);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            go.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            if (original is Component c)
                return c.gameObject.CloneTree().components[c.gameObject.components.IndexOf(c)];
            return ((GameObject)original).CloneTree();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return EngineHost.SceneObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isPrefab;
        private bool activeSelfFlag = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.Register(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfFlag) return false;
                return transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            RefreshActivation();
        }

        internal void RefreshActivation()
        {
            bool active = activeInHierarchy;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) mb.RefreshState(active);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.RefreshActivation();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) mb.RefreshState(activeInHierarchy);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            if (!includeInactive && !activeInHierarchy) return found.ToArray();
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        /// <summary>Calls the named method on every script of this object, with the argument if it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unity's SendMessage by default logs an error when no script has the method, but this
            // stub skips such objects silently. For an inactive object neither sends anything.
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                mb.Call(methodName, value);
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.RefreshState(false);
                // Unity calls OnDestroy only on objects that were once active, but this stub calls
                // it on every script, including ones whose Awake never ran.
                mb.Call("OnDestroy");
            }
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray()) RemoveComponent(c);
            destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            EngineHost.Unregister(this);
        }

        /// <summary>
        /// Copies this object with its children and components. Fields that point inside the copied
        /// hierarchy are pointed at the copies; the copy is live in the scene even when this is a prefab.
        /// </summary>
        internal GameObject CloneTree()
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(this, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component c && !(c is Transform)) RemapFields(c, map);
            copy.RefreshActivation();
            return copy;
        }

        private static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name unchanged, whereas Unity's Instantiate appends
            // "(Clone)" to it.
            var copy = new GameObject(source.name) { activeSelfFlag = source.activeSelfFlag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.CopyPlacement(source.transform);
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
                EngineHost.Unregister(copy);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = c.Clone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CopyObjects(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        internal Component Clone()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour mb) mb.ResetRuntimeState();
            return copy;
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else EngineHost.Unregister(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else EngineHost.Register(gameObject);
                gameObject.RefreshActivation();
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

        public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }

        internal void CopyPlacement(Transform source)
        {
            localPosition = source.localPosition;
            localScale = source.localScale;
            localEulerAngles = source.localEulerAngles;
        }
    }

    public class Behaviour : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                enabledFlag = value;
                if (this is MonoBehaviour mb) mb.RefreshState(gameObject.activeInHierarchy);
            }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal int lastFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        private bool awoken;
        private bool enableCalled;
        internal bool started;
        private List<Coroutine> coroutines = new List<Coroutine>();

        internal bool running { get { return enableCalled && !destroyed; } }

        internal void ResetRuntimeState()
        {
            awoken = enableCalled = started = false;
            coroutines = new List<Coroutine>();
        }

        internal void RefreshState(bool objectActive)
        {
            if (objectActive && !awoken)
            {
                awoken = true;
                Call("Awake");
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (!objectActive) coroutines.Clear();
            if (objectActive && enabled && !enableCalled)
            {
                enableCalled = true;
                Call("OnEnable");
            }
            else if ((!objectActive || !enabled) && enableCalled)
            {
                enableCalled = false;
                Call("OnDisable");
            }
        }

        /// <summary>Runs the routine at once up to its first yield; each yield then waits one frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, lastFrame = EngineHost.frameCount };
            // Unity refuses to start a coroutine on an inactive object and logs an error. This
            // stub still runs the routine up to its first yield and then drops it. It also ignores
            // what is yielded: a WaitForSeconds waits one frame, not the given time.
            if (routine.MoveNext() && gameObject.activeInHierarchy) coroutines.Add(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        internal void StepCoroutines(int frame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.lastFrame >= frame || !coroutines.Contains(co)) continue;
                co.lastFrame = frame;
                if (!co.routine.MoveNext()) coroutines.Remove(co);
            }
        }

        internal void Call(string methodName, object argument = null)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 1) ?? FindMethod(GetType(), methodName, 0);
            if (m == null) return;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == parameterCount);
                if (m != null) return m;
            }
            return null;
        }
    }
}
