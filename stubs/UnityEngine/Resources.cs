// Stand-in for Unity's Resources (not the engine itself): reads the files under Resources/ beside
// the program. A .prefab is a layout file, one object a line: two spaces of indent per depth, a
// leading '-' for an object that starts inactive, its name, then its component class names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path) as T;

        /// <summary>A .prefab is built into an object outside the scene; .json or .txt gives a TextAsset.</summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".prefab")) return Build(File.ReadAllLines(file + ".prefab"));
            foreach (var ending in new[] { ".json", ".txt" })
            {
                if (File.Exists(file + ending)) return new TextAsset { text = File.ReadAllText(file + ending) };
            }
            Debug.LogError("no resource " + path);
            return null;
        }

        static GameObject Build(string[] lines)
        {
            var path = new List<GameObject>();
            foreach (var line in lines.Where(l => l.Trim() != ""))
            {
                int depth = (line.Length - line.TrimStart(' ').Length) / 2;
                var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var gameObject = new GameObject(words[0].TrimStart('-'), false) { activeSelf = !words[0].StartsWith("-") };
                foreach (var typeName in words.Skip(1))
                {
                    gameObject.AddComponent(typeof(Component).Assembly.GetTypes()
                        .First(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t)));
                }
                if (depth > 0) gameObject.transform.parent = path[depth - 1].transform;
                path.RemoveRange(depth, path.Count - depth);
                path.Add(gameObject);
            }
            return path[0];
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }
}
