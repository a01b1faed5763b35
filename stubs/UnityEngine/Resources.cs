// Plain stand-in for Unity's UnityEngine.Resources: the host's prefab templates, else blank placeholders named after the path.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) => Engine.Template(path);
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type)
		{
			if (type == typeof(Object) || type == typeof(GameObject)) return Engine.Template(path);
			if (typeof(Component).IsAssignableFrom(type)) return Engine.Template(path).GetComponent(type);
			string key = type.Name + ":" + path;
			if (!Engine.assets.TryGetValue(key, out var a))
			{
				a = (Object)Activator.CreateInstance(type, true);
				a.name = path.Substring(path.LastIndexOf('/') + 1);
				Engine.assets[key] = a;
			}
			return a;
		}
	}
}
