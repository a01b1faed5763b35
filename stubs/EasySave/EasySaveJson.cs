// Part of the Easy Save stand-in (ES3, ES2Writer, ES2Reader): converts the saved types to and from
// plain JSON. Numbers, strings and bools as themselves; arrays and lists as arrays; BigInteger,
// BigDecimal and TimeSpan ("c" format) as strings; a Sprite by its name; a Vector3 as {x,y,z}.
using System;
using System.Collections;
using System.Globalization;
using System.Numerics;
using System.Text.Json;
using System.Text.Json.Nodes;
using CognitioConsulting.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

static class EasySaveJson
{
    public static JsonNode ToJson(object v)
    {
        switch (v)
        {
            case null: return null;
            case string s: return JsonValue.Create(s);
            case BigInteger b: return JsonValue.Create(b.ToString(CultureInfo.InvariantCulture));
            case BigDecimal d: return JsonValue.Create(d.ToString());
            case TimeSpan t: return JsonValue.Create(t.ToString("c", CultureInfo.InvariantCulture));
            case Sprite sp: return sp == null ? null : JsonValue.Create(sp.name);
            case Vector3 p: return new JsonObject { ["x"] = p.x, ["y"] = p.y, ["z"] = p.z };
            case IEnumerable list:
                var a = new JsonArray();
                foreach (object o in list) a.Add(ToJson(o));
                return a;
            default: return JsonSerializer.SerializeToNode(v, v.GetType());
        }
    }

    public static object FromJson(JsonNode n, Type t)
    {
        if (n == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
        if (t == typeof(string)) return n is JsonValue sv && sv.TryGetValue(out string s) ? s : n.ToJsonString();
        if (t == typeof(BigInteger)) return BigInteger.Parse(Text(n), CultureInfo.InvariantCulture);
        if (t == typeof(BigDecimal)) return BigDecimal.Parse(Text(n));
        if (t == typeof(TimeSpan)) return TimeSpan.ParseExact(Text(n), "c", CultureInfo.InvariantCulture);
        if (t == typeof(Sprite)) return Resources.Load<Sprite>(Text(n));
        if (t == typeof(Vector3)) return new Vector3((float)n["x"], (float)n["y"], (float)n["z"]);
        if (t.IsArray)
        {
            JsonArray a = n.AsArray();
            Array r = Array.CreateInstance(t.GetElementType(), a.Count);
            for (int i = 0; i < a.Count; i++) r.SetValue(FromJson(a[i], t.GetElementType()), i);
            return r;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
        {
            IList r = (IList)Activator.CreateInstance(t);
            foreach (JsonNode e in n.AsArray()) r.Add(FromJson(e, t.GetGenericArguments()[0]));
            return r;
        }
        return JsonSerializer.Deserialize(n, t);
    }

    static string Text(JsonNode n) => n is JsonValue v && v.TryGetValue(out string s) ? s : n.ToJsonString();
}
