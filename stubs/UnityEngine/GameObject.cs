// Stand-in for the Unity engine, not the engine itself: GameObject with its active state and
// components, and the Instantiate copy of an object tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool ActiveSelf = true;
        internal bool IsPrefabRoot;
        internal bool KeepOnLoad;

        public string tag = "Untagged";

        public GameObject(string name) : this(name, typeof(Transform))
        {
        }

        internal GameObject(string name, Type transformType)
        {
            m_Name = name;
            Attach((Component)Activator.CreateInstance(transformType, true));
            Host.Objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public bool activeSelf
        {
            get { return ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal GameObject Root
        {
            get { return transform.parent == null ? this : transform.parent.gameObject.Root; }
        }

        internal bool InScene
        {
            get { return !Destroyed && !Root.IsPrefabRoot; }
        }

        public void SetActive(bool value)
        {
            if (ActiveSelf == value) return;
            if (!value) Deactivate();
            ActiveSelf = value;
            if (value) Activate();
        }

        /// <summary>
        /// Wakes the scripts of every object in this tree that is now active in a scene.
        /// </summary>
        internal void Activate()
        {
            if (!InScene || !activeInHierarchy) return;
            foreach (Component c in Components.ToArray())
            {
                if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
            }
            foreach (Transform child in transform.Children.ToArray())
            {
                child.gameObject.Activate();
            }
        }

        internal void Deactivate()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in Components.ToArray())
            {
                (c as MonoBehaviour)?.Sleep();
            }
            foreach (Transform child in transform.Children.ToArray())
            {
                child.gameObject.Deactivate();
            }
        }

        internal void Attach(Component c)
        {
            c.Owner = this;
            Components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            if (c is Transform t)
            {
                transform.MoveTo(t);
                Components[0] = t;
                t.Owner = this;
                return t;
            }
            Cloner.FillDefaults(c);
            Attach(c);
            if (c is MonoBehaviour b && InScene && activeInHierarchy) b.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            found.AddRange(Components.OfType<T>());
            foreach (Transform child in transform.Children)
            {
                if (child.gameObject.ActiveSelf) child.gameObject.Collect(found);
            }
        }

        public T GetComponentInParent<T>()
        {
            // Checks every ancestor, active or not, whereas Unity's GetComponentInParent skips
            // inactive objects by default.
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>
        /// A tag that no object uses gives an empty array here, whereas Unity throws when the tag
        /// is not defined in its tag settings.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Objects.Where(o => o.tag == tag && o.InScene && o.activeInHierarchy).ToArray();
        }

        /// <summary>
        /// Calls the named method on every script of this active object; the host delivers
        /// OnCollisionEnter2D and OnBecameInvisible through it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour b in Components.OfType<MonoBehaviour>().ToArray())
            {
                b.Send(methodName, value);
            }
        }
    }

    /// <summary>
    /// Copies an object tree as Instantiate does: public and serialized fields, with references
    /// into the original tree pointed at the copy.
    /// </summary>
    internal static class Cloner
    {
        internal static T Clone<T>(T original, Transform parent, Tuple<Vector3, Quaternion> pose) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            }
            copy.m_Name = source.name + "(Clone)";
            copy.transform.Link(parent);
            if (pose != null)
            {
                copy.transform.position = pose.Item1;
                copy.transform.rotation = pose.Item2;
            }
            copy.Activate();
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform.GetType());
            copy.ActiveSelf = source.ActiveSelf;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.Components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.Children)
            {
                CopyTree(child.gameObject, map).transform.Link(copy.transform);
            }
            return copy;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Any public instance field counts here, including readonly fields and those
                    // marked [NonSerialized], which Unity neither serializes nor copies on
                    // Instantiate.
                    if (f.IsPublic || f.IsDefined(typeof(Serialized), false)) yield return f;
                }
            }
        }

        static bool IsPlainSerializable(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && t != typeof(string) && !t.IsArray;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    copy.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return copy;
            }
            if (value != null && IsPlainSerializable(value.GetType()))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        /// <summary>
        /// Serialized fields start as the engine leaves them: strings and arrays empty, a
        /// [Serializable] class a new instance.
        /// </summary>
        internal static void FillDefaults(object target)
        {
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(target, string.Empty);
                else if (f.FieldType.IsArray) f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (IsPlainSerializable(f.FieldType))
                {
                    object inner = Activator.CreateInstance(f.FieldType, true);
                    FillDefaults(inner);
                    f.SetValue(target, inner);
                }
            }
        }
    }
}
