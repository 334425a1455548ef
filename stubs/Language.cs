// Stand-in for the localisation package: a small working replacement. Each language is a table of
// KEY=text lines in Languages/<code>.txt, shipped from src/Languages beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class Language
{
    static Dictionary<string, string> texts = Load("EN");

    static Dictionary<string, string> Load(string code)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Languages", code + ".txt");
        if (string.IsNullOrEmpty(code) || !File.Exists(path))
        {
            return null;
        }
        return File.ReadAllLines(path).Where(line => line.Contains('=')).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
    }

    /// <summary>
    /// An unknown or empty code keeps the current language.
    /// </summary>
    public static void SwitchLanguage(string code)
    {
        texts = Load(code) ?? texts;
    }

    public static string Get(string key)
    {
        return texts.TryGetValue(key, out string text) ? text : key;
    }
}
