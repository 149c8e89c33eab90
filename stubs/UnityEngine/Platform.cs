// Stand-in for Unity's platform services (not the engine itself): log, saved preferences, random
// numbers, the application and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(message);
        }

        public static void LogError(object message) => Log("error: " + message);

        public class Logger
        {
            public bool logEnabled = true;
        }
    }

    /// <summary>
    /// Kept in memory; once the host names a file with UseFile, loaded from it and written back on
    /// every Set as key=value lines.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>Starts from the file's values (none when it is missing); null keeps them in memory only.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values = (path != null && File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                .Where(line => line.Contains('='))
                .ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));
        }

        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Random
    {
        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android,
        IPhonePlayer,
    }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static RuntimePlatform platform;

        /// <summary>No browser here: the URL is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Fetches at once: a local path or file:// URL from disk, http(s) over the network; text is "" on failure.</summary>
    public class WWW
    {
        public readonly string text = "";

        public WWW(string url)
        {
            try
            {
                text = url.StartsWith("http://") || url.StartsWith("https://")
                    ? new HttpClient().GetStringAsync(url).Result
                    : File.ReadAllText(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
            }
            catch (Exception e)
            {
                Debug.Log(url + ": " + e.Message);
            }
        }
    }
}
