// Stand-in for the Unity player's main loop. Not an engine API: the host part (example/, tests)
// calls it to run frames, press keys, register prefabs and start from a clean scene.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly HashSet<KeyCode> keysThisFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysNextFrame = new HashSet<KeyCode>();
        internal static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();

        public static int frameCount { get; private set; }
        public static bool quitRequested { get; internal set; }
        public static readonly List<string> LoadedScenes = new List<string>();

        internal static void Register(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void Unregister(GameObject go) { roots.Remove(go); }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Collect(root, all);
            return all;
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }

        /// <summary>Destroys every object and points the data folders at <paramref name="dataFolder"/>.</summary>
        public static void Reset(string dataFolder)
        {
            foreach (GameObject go in roots.ToArray()) go.DestroyTree();
            roots.Clear();
            prefabs.Clear();
            keysNextFrame.Clear();
            keysThisFrame.Clear();
            sceneLoads.Clear();
            LoadedScenes.Clear();
            frameCount = 0;
            quitRequested = false;
            Time.timeScale = 1f;
            Application.persistentDataPath = Path.Combine(dataFolder, "persistent");
            Application.temporaryCachePath = Path.Combine(dataFolder, "cache");
            Directory.CreateDirectory(Application.persistentDataPath);
            Directory.CreateDirectory(Application.temporaryCachePath);
        }

        /// <summary>
        /// Makes a prefab asset: an object outside the scene whose scripts do not run, which
        /// Resources.Load(path) returns. Children are added under it in code, as the prefab holds them.
        /// </summary>
        public static GameObject CreatePrefab(string path, string name)
        {
            var go = new GameObject(name) { isPrefab = true };
            Unregister(go);
            prefabs[path] = go;
            return go;
        }

        /// <summary>The key goes up during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysNextFrame.Add(key); }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !quitRequested; i++) RunFrame();
        }

        public static void RunFrame()
        {
            frameCount++;
            keysThisFrame.Clear();
            keysThisFrame.UnionWith(keysNextFrame);
            keysNextFrame.Clear();

            foreach (MonoBehaviour mb in Running().Where(s => !s.started))
            {
                mb.started = true;
                if (mb.running) mb.Call("Start");
            }
            foreach (MonoBehaviour mb in Running().Where(s => s.started)) mb.Call("Update");
            foreach (MonoBehaviour mb in Running()) mb.StepCoroutines(frameCount);
            foreach (MonoBehaviour mb in Running().Where(s => s.started)) mb.Call("LateUpdate");

            // A load finishes here at the end of the first frame after the one that started it,
            // with nothing happening in between. Every root not marked DontDestroyOnLoad is
            // destroyed right away. In Unity an async load can take several frames and reports its
            // progress meanwhile.
            foreach (AsyncOperation load in sceneLoads.ToArray())
            {
                if (load.startFrame >= frameCount) continue;
                sceneLoads.Remove(load);
                foreach (GameObject go in roots.Where(r => !r.keepOnLoad).ToArray()) go.DestroyTree();
                LoadedScenes.Add(load.sceneName);
                load.isDone = true;
                Debug.Log("Scene loaded: " + load.sceneName);
            }
        }

        private static MonoBehaviour[] Running()
        {
            return SceneObjects().SelectMany(go => go.components).OfType<MonoBehaviour>().Where(mb => mb.running).ToArray();
        }
    }
}
