// The host's part that the Unity engine plays (not a Unity API): the frame loop, key presses, and a
// text picture of the objects in place of a renderer.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<KeyCode> pressed = new List<KeyCode>();

        internal static IList<GameObject> Objects
        {
            get { return objects; }
        }

        internal static void Register(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void QueueDestroy(Object obj)
        {
            pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Calls a parameterless method of that name, private ones included, if the object's class
        /// or a base class declares it.
        /// </summary>
        internal static void Call(object target, string methodName)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(target, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Makes the key read as down during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// Applies pending destroys, then calls Update on every MonoBehaviour active in hierarchy.
        /// </summary>
        public static void RunFrame()
        {
            List<Object> destroyed = new List<Object>(pendingDestroy);
            pendingDestroy.Clear();
            foreach (Object obj in destroyed)
            {
                GameObject gameObject = obj as GameObject;
                if (gameObject != null && objects.Contains(gameObject))
                {
                    gameObject.transform.SetParent(null, false);
                    Remove(gameObject);
                }
            }

            Input.Down.UnionWith(pressed);
            pressed.Clear();
            foreach (GameObject gameObject in new List<GameObject>(objects))
            {
                foreach (Component component in new List<Component>(gameObject.Components))
                {
                    if (component is MonoBehaviour && objects.Contains(gameObject) && gameObject.activeInHierarchy)
                    {
                        Call(component, "Update");
                    }
                }
            }
            Input.Down.Clear();
        }

        private static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Remove(gameObject.transform.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// One indented line per active object under root, with the text of its TextMeshPro.
        /// </summary>
        public static string Draw(Transform root)
        {
            StringBuilder picture = new StringBuilder();
            Draw(root, 0, picture);
            return picture.ToString();
        }

        private static void Draw(Transform node, int depth, StringBuilder picture)
        {
            if (!node.gameObject.activeSelf)
            {
                return;
            }
            picture.Append(' ', depth * 2).Append(node.gameObject.name);
            TMPro.TextMeshPro label = node.GetComponent<TMPro.TextMeshPro>();
            if (label != null)
            {
                picture.Append(": ").Append(label.text);
            }
            picture.AppendLine();
            for (int i = 0; i < node.childCount; i++)
            {
                Draw(node.GetChild(i), depth + 1, picture);
            }
        }
    }
}
