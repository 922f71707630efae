// Stand-in for Unity's application services (not Unity's code): Application, PlayerPrefs, Time, Input, Debug, Screen, SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.Json;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        internal static string persistentFolder;

        // A folder in the user's home unless the host set another.
        public static string persistentDataPath
        {
            get
            {
                if (persistentFolder == null)
                    persistentFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "UnityStandIn");
                Directory.CreateDirectory(persistentFolder);
                return persistentFolder;
            }
        }

        public static int loadedLevel { get { return StandInLoop.activeScene.buildIndex; } }
        public static string loadedLevelName { get { return StandInLoop.activeScene.name; } }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }

        // The phone's browser is not here.
        public static void OpenURL(string url) { StandInLoop.Print("OpenURL: " + url); }

        public static NetworkReachability internetReachability
        {
            // This reports a local-network connection whenever any network interface is up and
            // never reports carrier data, while Unity tells the two apart.
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }
    }

    // Kept in one file in persistentDataPath, written on every change, read on first use.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> data;

        internal static void Forget() { data = null; }

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                return data;
            }
        }

        static void Set(string key, string value) { Data[key] = value; Save(); }

        public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteAll() { Data.Clear(); Save(); }
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
    }

    public static class Time
    {
        internal static double now;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    // Each flag is true only in the one frame in which the host delivers that event.
    public static class Input
    {
        internal static bool mouseDown, mouseUp;
        internal static KeyCode keyDown, keyUp;

        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever reported here, while Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyUp == key; }
    }

    public static class Debug
    {
        public static void Log(object message) { StandInLoop.Print(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Errors are printed exactly like plain logs here, while Unity marks them as errors.
        /// </summary>
        public static void LogError(object message) { Log(message); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// This is only a field here, so setting it changes nothing; in Unity the setting reaches
        /// the device.
        /// </summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }

        public int buildIndex { get; }
        public string name { get; }
    }

    // Loading happens at the end of the frame, by the builder the host registered for the index.
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return StandInLoop.activeScene; }
        public static void LoadScene(int sceneBuildIndex) { StandInLoop.RequestLoad(sceneBuildIndex); }

        internal static void RaiseLoaded(Scene scene)
        {
            if (sceneLoaded == null) return;
            foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded.GetInvocationList())
            {
                try { handler(scene, LoadSceneMode.Single); }
                catch (Exception e) { StandInLoop.LogException(e); }
            }
        }

        internal static void Forget() { sceneLoaded = null; }
    }
}
