// Stand-in for the Unity engine's GameObject: a named, activatable holder of components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private readonly Transform ownTransform;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.Attach(this);
            components.Add(ownTransform);
            Host.Register(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IList<Component> Components
        {
            get { return components; }
        }

        public void SetActive(bool value)
        {
            // Sets only the flag, and no OnEnable or OnDisable runs, unlike Unity, which calls
            // them when the state changes.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            List<Component> added = new List<Component>();
            Component component = Attach(type, added);
            foreach (Component each in added)
            {
                // Awake runs here even on an inactive object; Unity waits until the object becomes
                // active.
                Host.Call(each, "Awake");
            }
            return component;
        }

        /// <summary>
        /// Adds the [RequireComponent] types that are missing, then the component itself, without
        /// running Awake; each new component is appended to added.
        /// </summary>
        internal Component Attach(Type type, List<Component> added)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(required.type) == null)
                {
                    Attach(required.type, added);
                }
            }

            Component component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            components.Add(component);
            added.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject each in Host.Objects)
            {
                if (each.name == name && each.activeInHierarchy)
                {
                    return each;
                }
            }
            return null;
        }
    }
}
