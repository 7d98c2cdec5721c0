// Test helper: runs the game in this process from the start, as the host does, on a fresh save
// folder; between games it puts every static field of the game, the stand-ins and the host back to
// its value at program start, as a new process would have it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using HeroStrikeHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HeroStrikeTests
{
    public sealed class GameRun : IDisposable
    {
        static Dictionary<FieldInfo, object> initial;

        public readonly string Data;
        public readonly StringWriter Output = new StringWriter();
        public readonly List<string> Logs = new List<string>();
        public Game Game;

        /// Starts a game on a new save folder (or the given one), optionally with saved values.
        public GameRun(string data = null, int seed = 1, Dictionary<string, object> saved = null)
        {
            Data = data ?? Path.Combine(Path.GetTempPath(), "herostrike-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Data);
            if (saved != null) Save(Data, saved);
            Launch(seed);
        }

        void Launch(int seed)
        {
            ResetStatics();
            Application.logMessageReceived += (text, stack, type) => Logs.Add(text);
            Game = new Game(Data, seed, Output);
        }

        /// Quits and starts the game again on the same save.
        public void Restart(int seed = 2)
        {
            Game.Execute("quit");
            EngineHost.Shutdown();
            Launch(seed);
        }

        /// Runs host commands and returns what they printed.
        public string Run(params string[] commands)
        {
            var start = Output.GetStringBuilder().Length;
            foreach (var c in commands) Game.Execute(c);
            return Output.ToString().Substring(start);
        }

        /// Loading -> Main -> Gameplay.
        public GameRun Play() { Run("wait 2.2"); Assert.Equal("Gameplay", EngineHost.SceneName); return this; }

        public static GameObject Find(string path) { return GameObject.Find(path); }

        public static string TextOf(string path) { return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text; }

        public void Dispose()
        {
            EngineHost.Shutdown();
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }

        /// Writes saved values as the engine stand-in's PlayerPrefs file holds them.
        static void Save(string data, Dictionary<string, object> saved)
        {
            var doc = saved.ToDictionary(p => p.Key, p => (object)new Dictionary<string, object>
                { { "t", p.Value is int ? "i" : p.Value is float ? "f" : "s" }, { "v", p.Value } });
            File.WriteAllText(Path.Combine(data, "PlayerPrefs.json"), System.Text.Json.JsonSerializer.Serialize(doc));
        }

        static IEnumerable<FieldInfo> StaticFields()
        {
            var assemblies = new[] { typeof(EngineHost).Assembly, typeof(HeroStrike.MyPlayerManager).Assembly, typeof(Game).Assembly };
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
            {
                if (type.ContainsGenericParameters) continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral) yield return f;
            }
        }

        static bool IsCollection(object v)
        {
            return v is IEnumerable && !(v is string) && !(v is Array) && v.GetType().GetMethod("Clear", Type.EmptyTypes) != null;
        }

        static void ResetStatics()
        {
            if (initial == null)
            {
                initial = new Dictionary<FieldInfo, object>();
                foreach (var f in StaticFields())
                {
                    var v = f.GetValue(null);
                    initial[f] = v is Array a ? a.Clone() : v;
                }
                return;
            }
            foreach (var (f, v) in initial)
            {
                if (f.IsInitOnly)
                {
                    if (IsCollection(v)) v.GetType().GetMethod("Clear", Type.EmptyTypes).Invoke(v, null);
                }
                else if (IsCollection(v)) f.SetValue(null, Activator.CreateInstance(v.GetType()));
                else f.SetValue(null, v is Array a ? a.Clone() : v);
            }
        }
    }
}
