/*
 * Looks up text by key from the lan resource, parsed on first use into a static dictionary;
 * unknown keys, and every call while the resource is absent, give an empty string.
 */
using System.Collections.Generic;
using UnityEngine;

/** The game's text table: Resources/lan, one key=value a line. */
public class LanUtil
{
    private static Dictionary<string, string> texts;

    public static string getValue(string key)
    {
        if (texts == null)
        {
            TextAsset ta = Resources.Load<TextAsset>("lan");
            if (ta == null) return "";
            texts = new Dictionary<string, string>();
            foreach (string line in ta.text.Split('\n'))
            {
                int eq = line.IndexOf('=');
                // Splits at the first '=', so a value may itself hold '='; lines without one, or
                // starting with one, are skipped, and a later duplicate key wins.
                if (eq > 0) texts[line.Substring(0, eq)] = line.Substring(eq + 1).TrimEnd('\r');
            }
        }
        string value;
        return texts.TryGetValue(key, out value) ? value : "";
    }

    public static string StringConcat(string[] parts)
    {
        return string.Concat(parts);
    }
}
