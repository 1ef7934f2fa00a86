// Stand-in for the Unity engine (not Unity itself): scenes. Loading a scene by name gives the objects that
// Application.dataPath/Scenes/<name>.json describes (a prefab description whose children are the scene's
// root objects, see Prefabs.cs; they wake as the scene loads), or an empty scene when no such file ships
// (the objects of the scene before it go, save those kept by DontDestroyOnLoad), over frames when loaded
// asynchronously; sceneLoaded handlers hear of it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    public struct Scene : IEquatable<Scene>
    {
        private readonly int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }

        public int handle { get { return m_Handle; } }
        public string name { get { return SceneManager.NameOf(m_Handle); } }
        /// <summary>
        /// Always built from the name under Assets/Scenes in this stub, whereas Unity gives the
        /// scene asset's real project path wherever it sits.
        /// </summary>
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public int buildIndex { get { return SceneManager.BuildIndexOf(m_Handle); } }
        public bool isLoaded { get { return SceneManager.IsLoaded(m_Handle); } }
        public bool IsValid() { return m_Handle != 0 && SceneManager.IsLoaded(m_Handle); }
        public int rootCount { get { return GetRootGameObjects().Length; } }

        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in GameObject.AllLive())
                if ((object)go.transform.parent == null && go.scene.m_Handle == m_Handle) list.Add(go);
            return list.ToArray();
        }

        public static bool operator ==(Scene a, Scene b) { return a.m_Handle == b.m_Handle; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Handle != b.m_Handle; }
        public bool Equals(Scene other) { return m_Handle == other.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && Equals(s); }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        private sealed class SceneInfo
        {
            public string Name;
            public int BuildIndex;
        }

        private static readonly Dictionary<int, SceneInfo> s_Loaded = new Dictionary<int, SceneInfo>();
        private static int s_NextHandle = 2;
        private static int s_Active = 1;

        // The scenes of the build, in build order; the player sets them (a name not listed gets index -1).
        public static readonly List<string> BuildScenes = new List<string>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager() { s_Loaded[1] = new SceneInfo { Name = "Main", BuildIndex = 0 }; }

        internal static int ActiveHandle { get { return s_Active; } }
        internal static string NameOf(int h) { return h == -1 ? "DontDestroyOnLoad" : (s_Loaded.TryGetValue(h, out SceneInfo i) ? i.Name : null); }
        internal static int BuildIndexOf(int h) { return s_Loaded.TryGetValue(h, out SceneInfo i) ? i.BuildIndex : -1; }
        internal static bool IsLoaded(int h) { return h == -1 || s_Loaded.ContainsKey(h); }

        internal static void ResetScenes()
        {
            s_Loaded.Clear();
            s_Loaded[1] = new SceneInfo { Name = "Main", BuildIndex = 0 };
            s_Active = 1;
        }

        public static int sceneCount { get { return s_Loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return BuildScenes.Count; } }

        public static Scene GetActiveScene() { return new Scene(s_Active); }
        public static bool SetActiveScene(Scene scene)
        {
            if (!s_Loaded.ContainsKey(scene.handle)) return false;
            Scene old = GetActiveScene();
            s_Active = scene.handle;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }
        public static Scene GetSceneAt(int index)
        {
            int i = 0;
            foreach (int h in s_Loaded.Keys) if (i++ == index) return new Scene(h);
            // An index outside the loaded scenes gives the invalid handle 0 in this stub, whereas
            // Unity throws.
            return new Scene(0);
        }
        public static Scene GetSceneByName(string name)
        {
            foreach (var p in s_Loaded) if (p.Value.Name == name) return new Scene(p.Key);
            return new Scene(0);
        }

        private static string NameForIndex(int index)
        {
            return index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : "Scene" + index;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameForIndex(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(NameForIndex(sceneBuildIndex), mode); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // Loads at the start of the next frame, as the engine does.
            bool done = false;
            FrameLoop.AddTask(() => { if (!done) { done = true; Switch(sceneName, mode); } return true; });
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameForIndex(sceneBuildIndex), LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(NameForIndex(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            int frames = 0;
            // Progress over a few frames, stops at 0.9 while activation is held back, then switches.
            FrameLoop.AddTask(() =>
            {
                frames++;
                // Progress here is a fixed 0.3 and then 0.6 on the first two frames, whatever the
                // scene holds, whereas Unity reports its actual loading.
                if (frames < 3) { op.m_Progress = frames * 0.3f; return false; }
                if (!op.allowSceneActivation) { op.m_Progress = 0.9f; return false; }
                Switch(sceneName, mode);
                op.Finish();
                return true;
            });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return UnloadSceneAsync(GetSceneByName(sceneName)); }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            // This stub unloads even the only loaded scene, which Unity refuses.
            FrameLoop.AddTask(() => { Unload(scene.handle); op.Finish(); return true; });
            return op;
        }

        private static void Unload(int handle)
        {
            if (!s_Loaded.ContainsKey(handle)) return;
            var scene = new Scene(handle);
            foreach (GameObject go in scene.GetRootGameObjects()) go.DestroyNow();
            s_Loaded.Remove(handle);
            sceneUnloaded?.Invoke(scene);
        }

        private static void Switch(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (int h in new List<int>(s_Loaded.Keys)) Unload(h);
            int handle = s_NextHandle++;
            // Any name loads here, with build index -1 when it is not in BuildScenes, whereas
            // Unity will not load a scene missing from the build settings.
            s_Loaded[handle] = new SceneInfo { Name = sceneName, BuildIndex = BuildScenes.IndexOf(sceneName) };
            Scene old = GetActiveScene();
            BuildShipped(sceneName, handle);
            if (mode == LoadSceneMode.Single)
            {
                s_Active = handle;
                Time.MarkLevelLoaded();
                activeSceneChanged?.Invoke(old, new Scene(handle));
            }
            sceneLoaded?.Invoke(new Scene(handle), mode);
        }

        // The scene's root objects from its shipped description, made in the scene (each keeps its name).
        private static void BuildShipped(string sceneName, int handle)
        {
            string file = Path.Combine(Application.dataPath, "Scenes", sceneName + ".json");
            if (!File.Exists(file)) return;
            GameObject scene = Prefabs.Load(File.ReadAllText(file), sceneName);
            int active = s_Active;
            s_Active = handle;
            try
            {
                for (int i = 0; i < scene.transform.childCount; i++)
                {
                    GameObject root = scene.transform.GetChild(i).gameObject;
                    ((GameObject)Object.Instantiate(root)).name = root.name;
                }
            }
            finally { s_Active = active; }
        }
    }
}
