// Not a Unity type: the handle through which the host (host/) plays the Unity player's part. It
// sets the player settings, fills the build's scene list with the builders the editor's scenes
// stand for, registers Resources prefabs, steps frames and delivers input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// Seconds of game time per frame.
        public static float FrameTime = 1f / 30f;

        public static void Configure(string persistentDataPath, string identifier, int screenWidth, int screenHeight, SystemLanguage language)
        {
            Application.s_PersistentDataPath = persistentDataPath;
            Application.s_Identifier = identifier;
            Application.s_Language = language;
            Screen.s_Width = screenWidth;
            Screen.s_Height = screenHeight;
        }

        /// Where Debug output goes (null: nowhere; Application.logMessageReceived still hears it).
        public static TextWriter Log { get { return Application.s_Log; } set { Application.s_Log = value; } }

        public static void AddScene(string name, Action build) { Engine.s_BuildScenes.Add((name, build)); }

        /// Loads the first scene of the build, as the player does on launch.
        public static void Start() { Engine.DoLoad(0); }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Engine.Frame(FrameTime);
        }

        public static void Wait(float seconds) { Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4))); }

        /// Builds objects that are assets (prefabs), outside every scene.
        public static T BuildAsset<T>(Func<T> build)
        {
            bool building = Engine.s_BuildingAssets;
            Engine.s_BuildingAssets = true;
            try { return build(); }
            finally { Engine.s_BuildingAssets = building; }
        }

        public static void RegisterResource(string path, Object asset) { Resources.s_Registered[path] = asset; }

        public static void PressKey(KeyCode key) { Input.s_Pending.Add(key); }

        /// Presses a UI element after the Starts still pending, as the player's event system
        /// handles input only once they have run, then steps one frame.
        public static void Press(Action press)
        {
            Engine.StartPending();
            press();
            Step();
        }

        /// Clicks the occurrence-th OnGUI button with this label during the next frame; returns
        /// whether a button took the click.
        public static bool ClickGui(string label, int occurrence = 1)
        {
            GUI.s_PendingLabel = label;
            GUI.s_PendingOccurrence = occurrence;
            Step();
            return GUI.s_LastClickTaken;
        }

        public static IReadOnlyList<string> GuiLabels { get { return GUI.s_LastDrawn; } }

        public static string SceneName { get { return Engine.s_Active?.name ?? string.Empty; } }

        /// Every object of the loaded scenes, depth first.
        public static List<GameObject> Objects() { return Engine.AllObjects(); }

        /// Exceptions the game's code threw inside engine callbacks (logged, as Unity does).
        public static IReadOnlyList<Exception> Errors { get { return Engine.s_Errors; } }

        public static void ApplicationPause(bool paused) { Engine.Broadcast("OnApplicationPause", paused); }

        public static void Quit()
        {
            Engine.Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Flush();
        }

        /// Ends the running game: every object counts as destroyed from now on (so references
        /// kept in static fields read as null) and the settings are saved.
        public static void Shutdown()
        {
            PlayerPrefs.Flush();
            foreach (var go in Engine.AllObjects())
            {
                foreach (var c in go.m_Components) c.m_Destroyed = true;
                go.m_Destroyed = true;
            }
        }
    }
}
