// Stand-in for the Unity engine's core services (Time, Input, Application, Resources, Debug,
// Random, Mathf, Vector3, assets, scene loading), written from what the game's scripts call.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum KeyCode { Escape }
    public enum RuntimePlatform { Android }
    public enum SystemLanguage { English, Korean }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The player runs at a fixed 60 frames a second.</summary>
        public static float deltaTime { get { return timeScale / 60f; } }
        /// <summary>
        /// Both steps are fixed at a sixtieth of a second here, whereas Unity measures the real
        /// time of each frame.
        /// </summary>
        public static float unscaledDeltaTime { get { return 1f / 60f; } }
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return EngineHost.keysThisFrame.Contains(key); }
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "game-data", "persistent");
        public static string temporaryCachePath { get; internal set; } = Path.Combine(Path.GetTempPath(), "game-data", "cache");
        /// <summary>
        /// Always Android in this stub; Unity reports the platform the player runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static SystemLanguage systemLanguage
        {
            // Only Korean or English here, from the culture's language; Unity reports the device
            // language among many more values.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        /// <summary>The top is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        /// <summary>
        /// The top is never returned here, since NextDouble stays below 1, while Unity's float
        /// Range includes it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Rect
    {
        public float width, height;
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
    }

    public class Sprite : Object
    {
        public Rect rect { get; internal set; }
    }

    public class Font : Object { }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>
        /// A registered prefab, else the file Resources/&lt;path&gt;.* beside the program: a PNG as a
        /// Sprite sized from its header, any other file as a TextAsset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object found = null;
            if (EngineHost.prefabs.TryGetValue(path, out GameObject prefab))
                found = prefab;
            else
            {
                string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                string file = Directory.Exists(Path.GetDirectoryName(full))
                    ? Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*").FirstOrDefault()
                    : null;
                if (file == null) return null;
                byte[] data = File.ReadAllBytes(file);
                string name = Path.GetFileName(path);
                if (file.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                    found = new Sprite { name = name, rect = new Rect { width = BigEndian(data, 16), height = BigEndian(data, 20) } };
                else
                    found = new TextAsset { name = name, bytes = data };
            }
            return systemTypeInstance.IsInstanceOfType(found) ? found : null;
        }

        /// <summary>
        /// Any type and path give a new Font named after the path here; Unity returns the named
        /// built-in asset of the asked type.
        /// </summary>
        public static Object GetBuiltinResource(Type type, string path) { return new Font { name = path }; }

        private static int BigEndian(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        internal int startFrame;
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the next frame; objects not kept on load go.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Debug.Log("Loading scene: " + sceneName);
            var load = new AsyncOperation { sceneName = sceneName, startFrame = EngineHost.frameCount };
            EngineHost.sceneLoads.Add(load);
            return load;
        }
    }
}
