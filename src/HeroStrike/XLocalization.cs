/*
 * Localized text: Get looks the key up in the Localization table (Resources) for the current
 * language, "English" or "Chinese" from the system language; a key the table lacks reads as itself.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace HeroStrike
{
    public static class XLocalization
    {
        public static string language = Application.systemLanguage == SystemLanguage.English ? "English" : "Chinese";

        private static Dictionary<string, Dictionary<string, string>> table;

        public static string Get(string key)
        {
            if (table == null)
            {
                table = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(Resources.Load<TextAsset>("Localization").text);
            }
            Dictionary<string, string> texts;
            string text;
            if (key != null && table.TryGetValue(language, out texts) && texts.TryGetValue(key, out text))
            {
                return text;
            }
            return key;
        }
    }
}
