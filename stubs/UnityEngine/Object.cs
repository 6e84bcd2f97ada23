// Stand-in for the Unity engine, not Unity's code: the object model that the game's scripts use
// (objects, components, transforms), run by the frame loop in Host.cs. Only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Like Unity: a destroyed object counts as false.
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Copies a GameObject with its children and components into the open scene. Fields are copied
        /// one by one; those that point into the original point into the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Clone(original as GameObject, null, map);
            foreach (var pair in map)
                for (Type t = pair.Key.GetType(); pair.Key is Component && !(pair.Key is Transform) && t != typeof(Component); t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.ContainsKey(value) ? map[value] : value);
                    }
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            Host.Add(copy);
            return copy as T;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components)
                if (!(component is Transform))
                {
                    var clone = (Component)Activator.CreateInstance(component.GetType());
                    clone.gameObject = copy;
                    copy.components.Add(clone);
                    map[component] = clone;
                }
            foreach (Transform child in source.transform)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // This marks the object gone at once, so it tests false in the same frame, whereas
            // Unity waits until the end of the frame. A destroyed component also stays in its
            // object's list here, so GetComponent still returns it.
            obj.destroyed = true;
            var gameObject = obj as GameObject;
            if (gameObject == null)
                return;
            gameObject.transform.parent = null;
            foreach (var child in gameObject.transform.children.ToArray())
                Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Created(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This only sets the flag: Awake for scripts under a newly shown object waits for Host's
        /// next Begin, whereas Unity calls it during SetActive.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not called here; Host calls it in its next Begin, whereas Unity wakes a
            // component on an active object inside AddComponent.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Positions add up along the parents; rotations are kept as Euler angles and not combined.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        Transform mParent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Quaternion localRotation
        {
            get { return new Quaternion { euler = localEulerAngles }; }
            set { localEulerAngles = value.euler; }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        // Like Unity, a new parent keeps the world position.
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 world = position;
                if (mParent != null)
                    mParent.children.Remove(this);
                mParent = value;
                if (mParent != null)
                    mParent.children.Add(this);
                position = world;
            }
        }

        public void Rotate(float x, float y, float z)
        {
            localEulerAngles = localEulerAngles + new Vector3(x, y, z);
        }

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            double pitch = Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
            localEulerAngles = new Vector3((float)(-pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }

        public Transform Find(string childName)
        {
            // This matches one direct child's name exactly; Unity's Find also accepts a path split
            // by slashes.
            return children.Find(child => child.gameObject.name == childName);
        }

        public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
    }
}
