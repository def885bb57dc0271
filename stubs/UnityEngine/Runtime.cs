// Stand-in for Unity's runtime services (Time, Input, Screen, Debug, PlayerPrefs, Resources,
// SceneManager): not Unity, only what src/ calls. Time and input move only when the host runs frames
// (see Host.cs); PlayerPrefs live in memory; Resources reads the Resources folder beside the running
// assemblies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        internal static int frameCount;
    }

    public enum KeyCode
    {
        Escape,
        Alpha0,
        Alpha1,
        Alpha2
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue) => strings.TryGetValue(key, out string value) ? value : defaultValue;

        public static void SetString(string key, string value) => strings[key] = value;
    }

    /// <summary>
    /// Loads a Sprite from a .png, an AudioClip from a .wav, a TextAsset from a .json or .txt and a
    /// GameObject from a .prefab of the path given; null where there is no such file. A .prefab is
    /// plain text, one object a line, two spaces of indent a level: "Name: Component Component".
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
                loaded[key] = asset = Read(typeof(T), Path.Combine(AppContext.BaseDirectory, "Resources", path));
            return asset as T;
        }

        private static Object Read(Type type, string file)
        {
            string name = Path.GetFileName(file);
            if (type == typeof(Sprite) && File.Exists(file + ".png"))
            {
                byte[] png = File.ReadAllBytes(file + ".png");
                return new Sprite { name = name, width = BigEndian(png, 16), height = BigEndian(png, 20) };
            }
            if (type == typeof(AudioClip) && File.Exists(file + ".wav"))
            {
                byte[] wav = File.ReadAllBytes(file + ".wav");
                for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
                    if (Encoding.ASCII.GetString(wav, at, 4) == "data")
                        return new AudioClip { name = name, length = BitConverter.ToInt32(wav, at + 4) / (float)BitConverter.ToInt32(wav, 28) };
            }
            if (type == typeof(TextAsset))
                foreach (string extension in new[] { ".json", ".txt" })
                    if (File.Exists(file + extension))
                        return new TextAsset { name = name, text = File.ReadAllText(file + extension) };
            if (type == typeof(GameObject) && File.Exists(file + ".prefab"))
                return ReadPrefab(File.ReadAllLines(file + ".prefab"));
            return null;
        }

        private static int BigEndian(byte[] bytes, int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];

        private static GameObject ReadPrefab(string[] lines)
        {
            var path = new List<GameObject>();
            foreach (string line in lines.Where(l => l.Trim().Length > 0))
            {
                int depth = (line.Length - line.TrimStart(' ').Length) / 2;
                string[] parts = line.Trim().Split(':');
                var go = new GameObject(parts[0].Trim(), true);
                foreach (string typeName in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    go.AddComponent(Type.GetType("UnityEngine." + typeName) ?? Type.GetType("UnityEngine.UI." + typeName, true));
                path.RemoveRange(depth, path.Count - depth);
                if (depth > 0) go.transform.Link(path[depth - 1].transform);
                path.Add(go);
            }
            return path[0];
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = World.scene };

        /// <summary>Destroys every object of the current scene, then makes the named scene the active one.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in World.objects.Where(o => o.transform.parentField is null).ToArray())
                Object.DestroyImmediate(go);
            World.pending.Clear();
            World.scene = sceneName;
        }
    }
}
