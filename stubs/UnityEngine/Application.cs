// Stand-in for the Unity engine's runtime services: Application (levels, device language),
// PlayerPrefs (kept in a text file, so progress outlasts the run as on a phone), Time (1/60 s
// frames), Debug, Random and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Turkish,
        Russian,
        Portuguese,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static int loadedLevel => Host.level;

        public static string loadedLevelName => Host.levelName;

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Host.pending = index;

        public static void LoadLevel(string name) => Host.pending = Host.SceneIndex(name);

        // From the environment's language, as a phone reports its own.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                switch (lang.Length < 2 ? lang : lang.Substring(0, 2))
                {
                    case "tr": return SystemLanguage.Turkish;
                    case "ru": return SystemLanguage.Russian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    // A key a line, "key<TAB>value", in the file that PLAYERPREFS names, else playerprefs.txt.
    public static class PlayerPrefs
    {
        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != string.Empty ? p : "playerprefs.txt";

        static Dictionary<string, string> Read() => !File.Exists(path) ? new Dictionary<string, string>()
            : File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            if (value == null)
                prefs.Remove(key);
            else
                prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static string GetString(string key) => Read().TryGetValue(key, out string value) ? value : string.Empty;

        public static void SetInt(string key, int value) => Write(key, value.ToString());

        public static void SetString(string key, string value) => Write(key, value);

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static void DeleteKey(string key) => Write(key, null);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;

        public static float time => Host.frames / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is left out.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
