// Stands in for Easy Save 3's ES3 (asset-store save system): each file is one JSON object mapping
// keys to plain JSON values (see EasySaveJson). A relative path is under
// Application.persistentDataPath; the default file is "SaveFile.es3".
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES3
{
    const string DefaultFile = "SaveFile.es3";

    internal static string FullPath(string filePath) =>
        Path.IsPathRooted(filePath) ? filePath : Path.Combine(Application.persistentDataPath, filePath);

    static JsonObject Read(string path) =>
        File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path))?.AsObject() ?? new JsonObject() : null;

    public static void Save<T>(string key, T value) => Write(key, value, DefaultFile);
    public static void Save<T>(string key, T value, string filePath) => Write(key, value, filePath);

    static void Write(string key, object value, string filePath)
    {
        string path = FullPath(filePath);
        JsonObject file = Read(path) ?? new JsonObject();
        // Each key holds the bare converted value, unlike Easy Save 3, which stores each value
        // together with its type name.
        file[key] = EasySaveJson.ToJson(value);
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, file.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }

    public static T Load<T>(string key) => Load<T>(key, DefaultFile);
    public static T Load<T>(string key, string filePath)
    {
        string path = FullPath(filePath);
        JsonObject file = Read(path) ?? throw new FileNotFoundException("ES3: no file " + path, path);
        if (!file.TryGetPropertyValue(key, out JsonNode node))
            throw new KeyNotFoundException("ES3: key \"" + key + "\" not found in " + path);
        return (T)EasySaveJson.FromJson(node, typeof(T));
    }
    public static T Load<T>(string key, T defaultValue) => Load<T>(key, DefaultFile, defaultValue);
    public static T Load<T>(string key, string filePath, T defaultValue)
    {
        JsonObject file = Read(FullPath(filePath));
        return file != null && file.TryGetPropertyValue(key, out JsonNode node)
            ? (T)EasySaveJson.FromJson(node, typeof(T)) : defaultValue;
    }
}
