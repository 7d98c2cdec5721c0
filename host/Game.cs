// The console player: configures the engine stand-in as the player settings would, loads scene 0,
// steps frames at a fixed rate and carries out the typed commands (tap, click, gui, key, wait,
// pause, resume, show, quit), printing what the screen holds for `show`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace HeroStrikeHost
{
    /// <summary>
    /// Drives the engine host from typed commands: the constructor sets the host up and starts it,
    /// then each Execute call runs one command, and most commands step at least one frame through
    /// EngineHost.
    /// </summary>
    public sealed class Game
    {
        /// <summary>
        /// Every report, the engine's log and the show listing go to this one writer, so a caller
        /// can capture the whole session in a single stream.
        /// </summary>
        readonly TextWriter output;

        public Game(string dataDirectory, int seed, TextWriter output)
        {
            this.output = output;
            // The host is configured first, with the application identifier, a 1080 by 1920 screen
            // and English as system language; only then is its log pointed at the same writer.
            EngineHost.Configure(dataDirectory, "com.zalvinia.taphero.google", 1080, 1920, SystemLanguage.English);
            EngineHost.Log = output;
            // Seeding Unity's random generator from the given seed lets a run repeat when the same
            // seed and the same commands are given.
            UnityEngine.Random.InitState(seed);
            // Scenes must be registered before Start, since starting loads scene 0 and the scene
            // table is empty until Register has run.
            Scenes.Register();
            EngineHost.Start();
        }

        /// Carries out one command line; false once the game has quit.
        public bool Execute(string line)
        {
            // Only the first space splits the line, so the argument keeps its inner spaces, as
            // "gui Buy #2" needs; a blank line does nothing and keeps the game running.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "tap":
                    // With no count one tap is made, and "tap 5" makes five; the count goes
                    // through int.Parse with the invariant culture, which throws on anything but
                    // an integer.
                    int taps = argument.Length == 0 ? 1 : int.Parse(argument, CultureInfo.InvariantCulture);
                    for (int i = 0; i < taps; i++)
                        if (!Click("TapArea")) break;
                    break;
                case "click":
                    Click(argument);
                    break;
                case "gui":
                    // The lazy group and the optional suffix split "Buy #2" into label "Buy" and
                    // occurrence 2; "Buy" alone gives occurrence 1, and "Buy #x" keeps the whole
                    // text as its label.
                    var match = Regex.Match(argument, @"^(.*?)(?:\s+#(\d+))?$");
                    string label = match.Groups[1].Value;
                    int occurrence = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 1;
                    // The label must appear at least as often as the requested occurrence before
                    // ClickGui is tried; either failure prints the same message.
                    if (EngineHost.GuiLabels.Count(l => l == label) < occurrence || !EngineHost.ClickGui(label, occurrence))
                        output.WriteLine("no OnGUI button labelled " + argument);
                    break;
                case "key":
                    // Key names match KeyCode case-insensitively, None is rejected, and one frame
                    // is stepped after the press.
                    if (Enum.TryParse(argument, true, out KeyCode key) && key != KeyCode.None)
                    {
                        EngineHost.PressKey(key);
                        EngineHost.Step();
                    }
                    else output.WriteLine("unknown key " + argument);
                    break;
                case "wait":
                    EngineHost.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                    break;
                case "pause":
                case "resume":
                    // Both commands share one call: "pause" passes true and "resume" passes false,
                    // then one frame is stepped.
                    EngineHost.ApplicationPause(words[0] == "pause");
                    EngineHost.Step();
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    // Returning false tells the reader loop to stop; Program then exits without
                    // sending quit again.
                    EngineHost.Quit();
                    return false;
                default:
                    output.WriteLine("unknown command " + words[0]);
                    break;
            }
            return true;
        }

        /// Presses the first active, enabled Button (or Toggle) whose name or path ends with the
        /// given name, once the pending Starts have run, then steps one frame.
        bool Click(string name)
        {
            // Objects are scanned in the host's order and the first match wins, so when two
            // buttons match only the earlier one is pressed.
            foreach (var go in EngineHost.Objects())
            {
                if (!go.activeInHierarchy) continue;
                var button = go.GetComponent<Button>();
                var toggle = go.GetComponent<Toggle>();
                // A Button or Toggle counts only while that component is enabled; a disabled
                // Button is skipped here although Show still lists it.
                if (!((button != null && button.enabled) || (toggle != null && toggle.enabled))) continue;
                string path = PathOf(go.transform);
                // A name matches the object's own name, its whole path, or a path tail after a
                // slash: "BuyButton" matches ".../EnchantItem(Clone)[2]/BuyButton", while
                // "uyButton" matches nothing.
                if (go.name != name && path != name && !path.EndsWith("/" + name)) continue;
                // When an object has both components the Button wins; a Toggle press flips isOn
                // instead of invoking a click.
                if (button != null) EngineHost.Press(button.onClick.Invoke);
                else EngineHost.Press(() => toggle.isOn = !toggle.isOn);
                return true;
            }
            output.WriteLine("no active, enabled button named " + name);
            return false;
        }

        void Show()
        {
            output.WriteLine("scene: " + EngineHost.SceneName);
            var buttons = new List<string>();
            foreach (var go in EngineHost.Objects())
            {
                if (!go.activeInHierarchy) continue;
                string path = PathOf(go.transform);
                var text = go.GetComponent<Text>();
                if (text != null && text.text.Length > 0)
                    output.WriteLine("text " + path + ": " + Regex.Replace(text.text, "<[^>]*>", "").Replace("\n", " "));
                var slider = go.GetComponent<Slider>();
                // Slider values print with two decimals in the invariant culture, so 0.5 prints as
                // 0.50.
                if (slider != null) output.WriteLine("bar " + path + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
                var button = go.GetComponent<Button>();
                // Buttons and toggles are gathered here and printed after all texts and bars, with
                // the OnGUI labels last.
                if (button != null) buttons.Add("button " + path + (button.enabled ? "" : " (disabled)"));
                var toggle = go.GetComponent<Toggle>();
                if (toggle != null) buttons.Add("toggle " + path + (toggle.isOn ? " (on)" : " (off)"));
            }
            foreach (var b in buttons) output.WriteLine(b);
            foreach (var label in EngineHost.GuiLabels) output.WriteLine("gui " + label);
        }

        /// The object's path from its root; a name shared with earlier siblings gets its index
        /// among them, as in Items/EnchantItem(Clone)[2]/BuyButton.
        public static string PathOf(Transform t)
        {
            string segment = t.name;
            if (t.parent != null)
            {
                // same counts the siblings that share t's name, and index records how many of them
                // come before t, so the first one gets index 0.
                int same = 0, index = 0;
                for (int i = 0; i < t.parent.childCount; i++)
                {
                    var sibling = t.parent.GetChild(i);
                    if (sibling.name != t.name) continue;
                    if (sibling == t) index = same;
                    same++;
                }
                // A unique name gets no index; three siblings named Item print as Item[0], Item[1]
                // and Item[2].
                if (same > 1) segment += "[" + index + "]";
                // Recursion builds the path from the root down, and every level gets its own
                // index.
                return PathOf(t.parent) + "/" + segment;
            }
            return segment;
        }
    }
}
