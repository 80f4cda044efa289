// Stand-in for the Unity engine (not Unity itself): PlayerPrefs kept in memory and written by Save
// to a file that the next run reads back, so a saved game survives a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
    static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");
    static Dictionary<string, object> prefs;

    static Dictionary<string, object> Prefs => prefs ??= Read();

    internal static void Open(string path)
    {
        file = path;
        prefs = null;
    }

    // One line a key: the escaped key, the type (s, f or i) and the escaped value, split by tabs.
    static Dictionary<string, object> Read() => !File.Exists(file) ? new() : File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(
        p => Uri.UnescapeDataString(p[0]),
        p => p[1] == "s" ? Uri.UnescapeDataString(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)int.Parse(p[2]));

    public static void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
        File.WriteAllLines(file, Prefs.Select(p => Uri.EscapeDataString(p.Key) + "\t" + p.Value switch
        {
            string s => "s\t" + Uri.EscapeDataString(s),
            float f => "f\t" + f.ToString("R", CultureInfo.InvariantCulture),
            var i => "i\t" + i,
        }));
    }

    public static void SetString(string key, string value) => Prefs[key] = value;
    public static void SetFloat(string key, float value) => Prefs[key] = value;
    public static void SetInt(string key, int value) => Prefs[key] = value;
    public static string GetString(string key) => Prefs.GetValueOrDefault(key) as string ?? "";
    public static float GetFloat(string key) => Prefs.GetValueOrDefault(key) is float f ? f : 0;
    public static int GetInt(string key) => Prefs.GetValueOrDefault(key) is int i ? i : 0;
    public static bool HasKey(string key) => Prefs.ContainsKey(key);
    public static void DeleteKey(string key) => Prefs.Remove(key);
    public static void DeleteAll() => Prefs.Clear();
}
