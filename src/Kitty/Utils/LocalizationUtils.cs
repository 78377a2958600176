/*
 * Looks up localized text by key from a key=value table that is loaded on the first Get and kept
 * for the rest of the run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Kitty.Utils
{
    public static class LocalizationUtils
    {
        private static Dictionary<string, string> texts;

        /// <summary>
        /// Read once from Resources/localization.txt (key=value lines); an unknown key comes back
        /// as itself.
        /// </summary>
        public static string Get(string key)
        {
            if (texts == null)
            {
                texts = new Dictionary<string, string>();
                foreach (string line in Resources.Load<TextAsset>("localization").text.Split('\n'))
                {
                    int separator = line.IndexOf('=');
                    // separator > 0 skips lines with no '=' and lines that start with '=', which
                    // would have an empty key; a later duplicate key overwrites an earlier one.
                    if (separator > 0)
                    {
                        // Both sides are trimmed, which also drops a trailing \r; for example "
                        // greeting = Hi \r" stores "greeting" as "Hi".
                        texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
                    }
                }
            }

            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
