// Stand-in for UnityEngine's static services: Time, Input, PlayerPrefs, Application, Debug, the
// serialization attributes and the coroutine types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Application.Quit only raises quitting and never ends the program, Debug.LogException prints
    /// just the type and message with no stack trace, and PlayerPrefs writes its file on every Set
    /// or DeleteAll rather than on Save or quit.
    /// </summary>
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public enum KeyCode { None, C, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return PlayerLoop.keysDown.Contains(key); }
    }

    /// <summary>Kept in memory; saved to a file, a key and its value a line, once UseFile names one.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2))
                values[pair[0]] = int.TryParse(pair[1], out int number) ? number : pair[1];
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        private static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message); }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine { }
}
