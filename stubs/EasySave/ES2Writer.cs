// Stands in for Easy Save 2's ES2Writer (asset-store save system): values written one after another
// into a file named by the path (relative: under Application.persistentDataPath), kept as one JSON
// array, written by Save. A Transform is kept as its name, position, euler angles and local scale.
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

public class ES2Writer : IDisposable
{
    readonly string path;
    readonly JsonArray values = new JsonArray();

    ES2Writer(string path) { this.path = ES3.FullPath(path); }

    public static ES2Writer Create(string path) => new ES2Writer(path);

    public void Write<T>(T value)
    {
        values.Add(value is Transform t
            ? new JsonObject { ["name"] = t.name, ["position"] = EasySaveJson.ToJson(t.position),
                ["rotation"] = EasySaveJson.ToJson(t.eulerAngles), ["scale"] = EasySaveJson.ToJson(t.localScale) }
            : EasySaveJson.ToJson(value));
    }

    // The flag the callers pass (false) changes nothing here: the file is always written whole.
    public void Save(bool flag)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        File.WriteAllText(path, values.ToJsonString());
    }

    // Nothing is held open: Save writes the file at once.
    public void Dispose() { }
}
