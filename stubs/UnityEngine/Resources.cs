// Stand-in for the Unity engine's Resources and TextAsset. A prefab is Resources/<path>.prefab in
// the output folder: one line, the full type names of the root's components. Its art is not here:
// each empty object field of a component gets a blank child named after the field.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(TextAsset))
            {
                if (!File.Exists(file + ".txt"))
                {
                    return null;
                }
                TextAsset asset = new TextAsset();
                asset.name = Path.GetFileName(path);
                asset.text = File.ReadAllText(file + ".txt");
                return asset as T;
            }
            if (!File.Exists(file + ".prefab"))
            {
                return null;
            }

            GameObject root = new GameObject(Path.GetFileName(path));
            List<Component> added = new List<Component>();
            foreach (string typeName in File.ReadAllText(file + ".prefab").Split(new char[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
            {
                root.Attach(typeof(Resources).Assembly.GetType(typeName, true), added);
            }
            for (int i = 0; i < added.Count; i++)
            {
                Wire(added[i], added);
            }
            foreach (Component component in added)
            {
                Host.Call(component, "Awake");
            }
            return root as T;
        }

        /// <summary>
        /// Gives every null GameObject, Transform or Component field that Unity would serialize a
        /// new blank child carrying that part; new components are appended to added and wired in turn.
        /// </summary>
        private static void Wire(Component component, List<Component> added)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField));
                    bool part = field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType);
                    if (!serialized || !part || field.GetValue(component) != null)
                    {
                        continue;
                    }

                    GameObject child = new GameObject(field.Name);
                    child.transform.SetParent(component.transform, false);
                    if (field.FieldType == typeof(GameObject))
                    {
                        field.SetValue(component, child);
                    }
                    else if (field.FieldType == typeof(Transform))
                    {
                        field.SetValue(component, child.transform);
                    }
                    else
                    {
                        field.SetValue(component, child.Attach(field.FieldType, added));
                    }
                }
            }
        }
    }
}
