// Stand-in for the Unity engine (UnityEngine, .UI, .EventSystems, .SceneManagement): only the members
// that the menu, its start and its tests call. It draws, plays and loads nothing; the start in example/
// builds the scene and runs its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform;
        bool active = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // As the engine does, adding a component calls its Awake.
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            MethodInfo awake = componentType.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (awake != null)
            {
                awake.Invoke(component, null);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class MonoBehaviour : Component
    {
        List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();

        // The method, private ones too, is called once Time.time, which runs on scaled time, has
        // advanced by time seconds.
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(invoke => invoke.Value == methodName);
        }

        // The engine's part, once a frame: calls the Invokes that have fallen due, earliest first.
        public void RunDueInvokes()
        {
            invokes.Sort((a, b) => a.Key.CompareTo(b.Key));
            while (invokes.Count > 0 && invokes[0].Key <= Time.time)
            {
                string methodName = invokes[0].Value;
                invokes.RemoveAt(0);
                GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            }
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept in memory; the start reads them from a text file of key=value lines and writes them back.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string path;

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            return values.ContainsKey(key) ? values[key] : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        values[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        // Game time: each frame adds its real length times timeScale.
        public static float time;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        // The key that is down in this frame, set by the start.
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // The level scenes are not part of this project: Quit and LoadLevel only record that the menu
    // ends, and the start stops on it.
    public static class Application
    {
        public static int loadedLevel;
        public static bool quitting;
        public static int levelToLoad = -1;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            quitting = true;
        }

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        // The object the last click landed on.
        public GameObject currentSelectedGameObject;

        void Awake()
        {
            current = this;
        }
    }
}

namespace UnityEngine.SceneManagement
{
}
