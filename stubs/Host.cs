// Stand-in hooks for the host (not Unity API): what Unity's player does around the scripts, driven by the example and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> AndroidCalls = new List<string>();
        public static readonly List<string> Printed = new List<string>();
        public static readonly List<string> InstalledApps = new List<string>();

        public static void SetPersistentDataPath(string path)
        {
            Application.persistentFolder = path;
            PlayerPrefs.Forget();
        }

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            StandInLoop.scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        public static void Build(Action build) { StandInLoop.Build(build); }

        public static GameObject Prefab(string name) { return new GameObject(name) { asset = true }; }

        public static void LoadFirstScene() { StandInLoop.LoadNow(0); }

        // The scene's objects, inactive ones too (no prefabs), in creation order.
        public static List<GameObject> Objects()
        {
            List<GameObject> live = new List<GameObject>();
            foreach (GameObject go in StandInLoop.all)
            {
                Transform root = go.transform;
                while (root.parent != null) root = root.parent;
                if (!root.gameObject.asset) live.Add(go);
            }
            return live;
        }

        public static void Frame() { StandInLoop.Frame(); }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 30 - 1e-4); i > 0; i--) Frame();
        }

        public static void TouchDown(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseDown = true;
            try { Frame(); }
            finally { Input.mouseDown = false; }
        }

        public static void TouchUp(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseUp = true;
            try { Frame(); }
            finally { Input.mouseUp = false; }
        }

        public static void KeyDown(KeyCode key)
        {
            Input.keyDown = key;
            try { Frame(); }
            finally { Input.keyDown = KeyCode.None; }
        }

        public static void KeyUp(KeyCode key)
        {
            Input.keyUp = key;
            try { Frame(); }
            finally { Input.keyUp = KeyCode.None; }
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (GameObject go in StandInLoop.all.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.isActiveAndEnabled && !mb.dead) StandInLoop.Send(mb, "OnApplicationPause", paused, true);
        }

        // For tests: every object gone at once, no scene, time and input at start, lists cleared; scene builders stay.
        public static void Reset()
        {
            StandInLoop.Reset();
            Physics2D.Reset();
            SceneManagement.SceneManager.Forget();
            PlayerPrefs.Forget();
            Time.now = 0;
            Time.deltaTime = 0;
            Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Input.mousePosition = Vector3.zero;
            Input.mouseDown = Input.mouseUp = false;
            Input.keyDown = Input.keyUp = KeyCode.None;
            AndroidCalls.Clear();
            Printed.Clear();
            InstalledApps.Clear();
            AudioListener.volume = 1;
            Binder.badgeNewStuff = null;
        }
    }
}
