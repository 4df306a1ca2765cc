// Stand-in for Unity's UnityEngine.Object (Unity is the host program and is not on this machine).
// A destroyed object compares equal to null and tests false; Instantiate copies a whole object
// with its children and components, field by field, pointing references inside it at the copy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        [NonSerialized] readonly int id = ++lastId;
        [NonSerialized] internal bool destroying;
        [NonSerialized] internal bool destroyed;

        [field: NonSerialized]
        public virtual string name { get; set; }

        public int GetInstanceID()
        {
            return id;
        }

        public static implicit operator bool(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static void Destroy(Object o)
        {
            Host.Destroy(o);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Find<T>();
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Copy(original, parent);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, position, rotation, null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = Copy(original, parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, parent, copies);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    copies[c] = copy.AddComponent(c.GetType());
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>
        /// Unlike Unity, whose Instantiate copies only public fields and [SerializeField] private
        /// ones, this stub copies every instance field not marked [NonSerialized], private ones
        /// included. An array or list is passed to the copy as the same reference rather than
        /// cloned as Unity's serializer does, and only references to Objects inside the copied tree
        /// are pointed at their copies.
        /// </summary>
        static void CopyFields(Object original, Object copy, Dictionary<Object, Object> copies)
        {
            for (Type t = original.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    object value = f.GetValue(original);
                    if (value is Object o && copies.TryGetValue(o, out Object inside))
                    {
                        value = inside;
                    }
                    f.SetValue(copy, value);
                }
            }
        }
    }
}
