// Stand-in for Unity's GameObject: a named list of components, the first of them its transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private readonly List<Component> mComponents = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        private GameObject()
        {
        }

        public Transform transform
        {
            get { return (Transform)mComponents[0]; }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds any Component type without a check, whereas Unity refuses a second Transform and
        /// returns null.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            mComponents.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in mComponents)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        // A copy with copies of the components and of all the children, names kept, under no parent.
        internal GameObject Copy()
        {
            GameObject copy = new GameObject();
            copy.name = name;
            foreach (Component component in mComponents)
            {
                // Fields are copied shallowly, so a field pointing at another component of the
                // original still points there. Unity's Instantiate points serialized fields at the
                // matching copies instead.
                copy.mComponents.Add(component.CopyTo(copy));
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                Instantiate(transform.GetChild(i).gameObject, copy.transform);
            }
            return copy;
        }
    }
}
