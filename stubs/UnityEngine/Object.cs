// A stand-in for the Unity engine, not the engine: objects, components and the hierarchy that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : (object)a == (object)b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { if (obj) Host.pendingDestroy.Add(obj); }

        /// <summary>Clones the original's whole hierarchy.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, map).transform.SetParentLocal(copy.transform);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields are copied only for UnityEngine types, so a game script's
                    // private fields keep their initializer values in the clone; Unity also copies
                    // private fields marked SerializeField.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && t.Namespace != "UnityEngine")) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    f.SetValue(to, value);
                }
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelf = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }

        public static GameObject Find(string name)
        {
            foreach (GameObject o in Host.objects)
                if (o && o.name == name && o.activeInHierarchy) return o;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && c) return c;
            return null;
        }
        public Component GetComponent(string type) { Type t = Host.FindType(type); return t == null ? null : GetComponent(t); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public Component AddComponent(string type) { return AddComponent(Host.FindType(type)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Host.Call(c, methodName);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public Renderer renderer { get { return owner.renderer; } }
        public Collider2D collider2D { get { return owner.collider2D; } }
        public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
        public ParticleSystem particleSystem { get { return owner.GetComponent<ParticleSystem>(); } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
    }

    /// <summary>Position is the parent's world position plus localPosition (translation only).</summary>
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        [NonSerialized] Quaternion rot = Quaternion.identity;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Here a world rotation is kept apart from the parent's, so parenting never changes it in
        /// this stub; in Unity a child's rotation combines its parent's rotation with its own.
        /// </summary>
        public Quaternion rotation { get { return rot; } set { rot = value.Normalized(); } }

        public Vector3 eulerAngles
        {
            get
            {
                // Only the z angle is derived, from rot.z and rot.w as for a turn about z alone; x
                // and y are always 0 in this stub, unlike Unity, which returns all three angles.
                float z = 2f * Mathf.Atan2(rot.z, rot.w) * Mathf.Rad2Deg % 360f;
                return new Vector3(0f, 0f, z < 0f ? z + 360f : z);
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; SetParentLocal(value); position = world; }
        }

        internal void SetParentLocal(Transform value)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = value;
            if (value != null) value.children.Add(this);
        }

        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
                if (child && child.name == name) return child;
            return null;
        }

        public Transform GetChild(int index) { return children[index]; }
        public int childCount { get { return children.Count; } }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ExecuteInEditMode : Attribute { }
}
