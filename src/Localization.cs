/*
 * Loads a key=value text resource in Awake and looks strings up by key; a missing key comes back
 * unchanged, and formatting uses the found text as the pattern.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization : Singleton<Localization>
{
    private Dictionary<string, string> texts = new Dictionary<string, string>();

    void Awake()
    {
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        string[] lines = asset.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            // Splits at the first '=', so "a=b=c" gives key a and value "b=c". Lines without '='
            // or starting with it are skipped, and a later duplicate key wins. Trim also drops a
            // trailing carriage return.
            int index = lines[i].IndexOf('=');
            if (index > 0)
            {
                texts[lines[i].Substring(0, index).Trim()] = lines[i].Substring(index + 1).Trim();
            }
        }
    }

    public string GetString(string key)
    {
        string value;
        if (texts.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }

    public string GetFormatString(string key, params object[] args)
    {
        return string.Format(GetString(key), args);
    }
}
