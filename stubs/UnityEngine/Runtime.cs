// Stand-in for Unity's runtime services: Time (stepped by the host), Screen, Input and GUI (answered
// from the host's commands), Gizmos, Debug, Application, PlayerPrefs (a file under
// persistentDataPath), SceneManager, the coroutine yield instructions and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_DeltaTime, s_Time, s_Realtime;

        public static float deltaTime { get { return s_DeltaTime; } }
        public static float time { get { return s_Time; } }
        public static float realtimeSinceStartup { get { return s_Realtime; } }
        /// <summary>
        /// This is always 0.02 and has no setter. In Unity, 0.02 is only the default, and the value
        /// can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Screen
    {
        internal static int s_Width = 1080, s_Height = 1920;

        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
    }

    /// <summary>
    /// Only these keys exist, numbered from 0 in this order (Space is 1, A is 4). Unity's KeyCode
    /// has many more keys and different values (Space is 32, A is 97), so any int cast differs.
    /// </summary>
    public enum KeyCode
    {
        None, Space, Return, Escape,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Down.UnionWith(s_Pending);
            s_Pending.Clear();
        }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
    }

    public static class GUI
    {
        internal static List<string> s_Drawn = new List<string>(), s_LastDrawn = new List<string>();
        internal static string s_PendingLabel;
        internal static int s_PendingOccurrence;
        internal static bool s_LastClickTaken;
        static string s_Label;
        static int s_Occurrence;

        internal static void BeginFrame()
        {
            s_Drawn = new List<string>();
            s_Label = s_PendingLabel;
            s_Occurrence = s_PendingOccurrence;
            s_PendingLabel = null;
            s_LastClickTaken = false;
        }

        internal static void EndFrame()
        {
            s_LastDrawn = s_Drawn;
            s_Label = null;
        }

        /// <summary>
        /// Nothing is drawn. The method returns true only for the label the host asked to click, on
        /// its s_PendingOccurrence-th drawing in the frame (an occurrence of 1 or less means the
        /// first). It clears s_Label when it does, so it returns true at most once per frame.
        /// Unity's GUI.Button instead reports a real click.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            s_Drawn.Add(text);
            if (text != s_Label) return false;
            if (--s_Occurrence > 0) return false;
            s_Label = null;
            s_LastClickTaken = true;
            return true;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// This draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// This is always false, whereas Unity reports true in development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Application.Report(text, type);
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum SystemLanguage { English, Chinese, ChineseSimplified, ChineseTraditional }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static TextWriter s_Log = Console.Out;
        internal static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "herostrike");
        internal static string s_Identifier = string.Empty;
        internal static SystemLanguage s_Language = SystemLanguage.English;

        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
        public static string identifier { get { return s_Identifier; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// This is always Android, whatever machine runs it.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get { return s_Language; } }

        public static string loadedLevelName { get { return Engine.s_Active?.name ?? string.Empty; } }
        public static int loadedLevel { get { return Engine.s_Active?.buildIndex ?? -1; } }

        public static void LoadLevel(string name) { Engine.LoadScene(name); }

        /// No browser here: the address is written to the output.
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        internal static void Report(string text, LogType type)
        {
            s_Log?.WriteLine((type == LogType.Log ? "[log] " : type == LogType.Warning ? "[warning] " : "[error] ") + text);
            logMessageReceived?.Invoke(text, string.Empty, type);
        }
    }

    /// <summary>
    /// Values live in a JSON file under persistentDataPath and reach disk only when the host calls
    /// the internal Flush. There is no public Save, unlike Unity's PlayerPrefs.Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static bool s_Dirty;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JsonDocument.Parse(File.ReadAllText(FilePath)).RootElement.EnumerateObject())
                    {
                        var v = p.Value.GetProperty("v");
                        switch (p.Value.GetProperty("t").GetString())
                        {
                            case "i": s_Values[p.Name] = v.GetInt32(); break;
                            case "f": s_Values[p.Name] = v.GetSingle(); break;
                            default: s_Values[p.Name] = v.GetString(); break;
                        }
                    }
                return s_Values;
            }
        }

        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

        static void Set(string key, object value) { Values[key] = value; s_Dirty = true; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); s_Dirty = true; }

        internal static void Flush()
        {
            if (!s_Dirty) return;
            s_Dirty = false;
            var doc = new Dictionary<string, object>();
            foreach (var p in Values)
                doc[p.Key] = new Dictionary<string, object> { { "t", p.Value is int ? "i" : p.Value is float ? "f" : "s" }, { "v", p.Value } };
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(doc));
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSecondsRealtime(float time) { m_Seconds = time; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    /// Tries its address in the background; a coroutine yielding it resumes once it is done. The
    /// texture is always blank (nothing decodes images here), and a failure is reported.
    public class WWW
    {
        readonly string m_Url;
        readonly Task<byte[]> m_Task;
        bool m_Reported;

        public WWW(string url)
        {
            m_Url = url;
            m_Task = Task.Run(async () =>
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                return await client.GetByteArrayAsync(url);
            });
        }

        public bool isDone
        {
            get
            {
                if (!m_Task.IsCompleted) return false;
                if (!m_Reported && error != null) Debug.LogError("WWW " + m_Url + ": " + error);
                m_Reported = true;
                return true;
            }
        }

        public string error
        {
            get
            {
                if (!m_Task.IsCompleted || m_Task.Status == TaskStatus.RanToCompletion) return null;
                var e = m_Task.Exception?.GetBaseException();
                return e?.Message ?? "Request cancelled";
            }
        }

        public Texture2D texture { get { return new Texture2D(8, 8); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
