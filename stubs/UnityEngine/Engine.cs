// Stand-in for the Unity engine: objects, components, resources, input and log, only the
// members the game calls. The host (example/) plays the engine's part and sets its folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /** objects kept across scene loads */
        public static List<Object> persistent = new List<Object>();

        public static void DontDestroyOnLoad(Object target)
        {
            if (!persistent.Contains(target)) persistent.Add(target);
        }
    }

    public class GameObject : Object
    {
        private List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /** Calls the method of that name, public or not, on each component, with value when it takes one. */
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null) continue;
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /** the game's Resources folder, beside the build output unless the host sets it */
        public static string path = Path.Combine(AppContext.BaseDirectory, "Resources");

        /** The file of that path, whatever its extension, as a TextAsset; null when there is none. */
        public static T Load<T>(string assetPath) where T : Object
        {
            string folder = Path.Combine(path, Path.GetDirectoryName(assetPath));
            if (!Directory.Exists(folder)) return null;
            foreach (string file in Directory.GetFiles(folder))
            {
                if (Path.GetFileNameWithoutExtension(file) == Path.GetFileName(assetPath))
                {
                    TextAsset asset = new TextAsset();
                    asset.text = File.ReadAllText(file);
                    return asset as T;
                }
            }
            return null;
        }
    }

    public static class Application
    {
        public static string persistentDataPath = Path.GetTempPath();
        public static string loadedLevelName = "";
    }

    public enum KeyCode
    {
        Escape,
        Home
    }

    public static class Input
    {
        /** keys the host holds down for the current frame */
        public static List<KeyCode> pressed = new List<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }
}
