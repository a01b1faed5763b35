// Stands in for Easy Save 2's ES2Reader (asset-store save system): reads back, in order, the values
// an ES2Writer saved to the same path. Read<Transform> makes a new GameObject with the saved name,
// position, euler angles and local scale and returns its Transform.
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

public class ES2Reader : IDisposable
{
    readonly JsonArray values;
    int next;

    ES2Reader(JsonArray values) { this.values = values; }

    public static ES2Reader Create(string path) =>
        new ES2Reader(JsonNode.Parse(File.ReadAllText(ES3.FullPath(path))).AsArray());

    public T Read<T>()
    {
        JsonNode n = values[next++];
        if (typeof(T) != typeof(Transform)) return (T)EasySaveJson.FromJson(n, typeof(T));
        Transform t = new GameObject((string)n["name"]).transform;
        t.position = (Vector3)EasySaveJson.FromJson(n["position"], typeof(Vector3));
        t.eulerAngles = (Vector3)EasySaveJson.FromJson(n["rotation"], typeof(Vector3));
        t.localScale = (Vector3)EasySaveJson.FromJson(n["scale"], typeof(Vector3));
        return (T)(object)t;
    }

    // The whole file was read by Create; nothing is held open.
    public void Dispose() { }
}
