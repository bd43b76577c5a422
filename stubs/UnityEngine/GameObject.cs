// Stand-in for the engine's GameObject: a named, activatable holder of components in the scene tree.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true;
        internal bool activeCached;
        private Transform m_Transform;

        public GameObject(string name) : this(name, typeof(Transform), true)
        {
        }

        internal GameObject(string name, Type transformType, bool register)
        {
            this.name = name;
            m_Transform = (Transform)Activator.CreateInstance(transformType, true);
            AttachRaw(m_Transform);
            if (register)
            {
                Engine.Register(this);
                Engine.Register(m_Transform);
                Engine.Refresh(this);
            }
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfRaw; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfRaw)
                {
                    return false;
                }
                Transform parent = m_Transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfRaw == value || destroyed)
            {
                return;
            }
            activeSelfRaw = value;
            Engine.Refresh(this);
        }

        internal void AttachRaw(Component c)
        {
            c.m_GameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1 })
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return ReplaceTransform(type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            AttachRaw(c);
            Engine.Register(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && activeCached)
            {
                b.Activate();
            }
            return c;
        }

        Transform ReplaceTransform(Type type)
        {
            if (m_Transform.GetType() == type)
            {
                return m_Transform;
            }
            Transform old = m_Transform;
            Transform t = (Transform)Activator.CreateInstance(type, true);
            components[components.IndexOf(old)] = t;
            t.m_GameObject = this;
            t.TakeOver(old);
            m_Transform = t;
            return t;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Returns a match on this object even when it is inactive, and checks each child only by
        /// activeSelf; Unity returns only components found on active GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in m_Transform.children)
            {
                if (child.gameObject.activeSelf)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(GetComponents<T>());
                foreach (Transform child in m_Transform.children)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls receivers whether or not this object is active, while Unity sends no messages to
        /// inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null)
                {
                    continue;
                }
                MethodInfo m = Engine.FindMethod(b.GetType(), methodName, args.Length) ?? Engine.FindMethod(b.GetType(), methodName, 0);
                if (m != null)
                {
                    received = true;
                    Engine.Call(b, m, Engine.Bind(m, m.GetParameters().Length == 0 ? new object[0] : args));
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
