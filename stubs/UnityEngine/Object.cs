// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour). It holds no game logic: it only lets the game's scripts run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool mDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.mDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.mDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, Vector3.zero); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, Vector3.zero); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position); }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else if (obj != null) obj.mDestroyed = true;
        }
        public static void DestroyImmediate(Object obj) { Destroy(obj); }
        /// <summary>Keeps a root object through scene loads.</summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go != null) go.mKeep = true;
        }
    }

    public sealed class GameObject : Object
    {
        [ThreadStatic] internal static bool sBuildingAsset;
        internal static readonly List<GameObject> sScene = new List<GameObject>();

        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mIsAsset;
        internal bool mKeep;
        private bool mActive = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            mIsAsset = sBuildingAsset;
            AttachTransform(new Transform());
            if (!mIsAsset) sScene.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return mActive; } }
        public bool activeInHierarchy
        {
            get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            mActive = value;
            if (!value) PlayerLoop.StopInactive();
        }

        internal void AttachTransform(Transform t)
        {
            Transform old = transform;
            t.gameObject = this;
            if (old != null)
            {
                mComponents.Remove(old);
                t.CopyFrom(old);
            }
            mComponents.Insert(0, t);
            transform = t;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(transform)) AttachTransform((Transform)Activator.CreateInstance(type, true));
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            mComponents.Add(c);
            if (!mIsAsset) PlayerLoop.Awake(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in mComponents) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }
        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeSelf) return;
            list.AddRange(GetComponents<T>());
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.CollectInChildren(list, includeInactive);
        }

        internal void RemoveComponent(Component c)
        {
            mComponents.Remove(c);
            c.mDestroyed = true;
        }
        internal void DestroyTree()
        {
            if (mDestroyed) return;
            for (int i = transform.childCount - 1; i >= 0; i--) transform.GetChild(i).gameObject.DestroyTree();
            transform.parent = null;
            mDestroyed = true;
            foreach (Component c in mComponents) c.mDestroyed = true;
            sScene.Remove(this);
        }

        /// <summary>An active scene object by name, or by slash path from a root.</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in sScene.ToArray())
            {
                if (go.transform.parent != null || go.name != parts[0] || !go.activeSelf) continue;
                Transform t = parts.Length == 1 ? go.transform : go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            if (parts.Length == 1)
                foreach (GameObject go in sScene.ToArray())
                    if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator mRoutine;
        internal string mName;
        internal object mWaitFor;
        internal bool mDone;
        internal MonoBehaviour mOwner;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool mStarted;

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return PlayerLoop.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }
        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(this, methodName); }
        public void StopCoroutine(Coroutine routine) { routine.mDone = true; }
        public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this, null); }
    }
}
