// Stand-in for the Unity engine's Object and component classes; Destroy takes effect at once.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;

        bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return (object)a == b || (!a && !b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Children of a destroyed object stay alive here, unlike Unity, which destroys them too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            else if (obj is GameObject go)
            {
                GameObject.live.Remove(go);
                foreach (Object part in go.components)
                    part.destroyed = true;
            }
        }

        /// <summary>
        /// The copy keeps the original name and only public fields, with no children, unlike Unity,
        /// which appends (Clone) and copies serialized fields and the hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name);
            copy.layer = original.layer;
            foreach (Component component in original.components)
            {
                Component clone = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(component);
                    if (value is IList list && !field.FieldType.IsArray)
                        value = Activator.CreateInstance(field.FieldType, list);
                    field.SetValue(clone, value);
                }
            }
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.live.SelectMany(go => go.components.Cast<Object>().Prepend(go)).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
    }
}
