// Stand-in for the rest of the Unity engine that the scripts use, and for its UI Text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Both methods print to standard output with a prefix and ignore the context object, unlike
    /// Unity, which logs to its console.
    /// </summary>
    public static class Debug
    {
        public static void LogWarning(object message, Object context)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";

        static Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public float GetFloat(string name)
        {
            floats.TryGetValue(name, out float value);
            return value;
        }

        /// <summary>
        /// Any name is stored here, unlike Unity, which only sets parameters its controller
        /// defines.
        /// </summary>
        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public enum KeyCode
    {
        E,
        Q
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
