// Plain stand-in for Unity's UnityEngine.GameObject (components, activity, Find, tags).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal int sceneId;      // scene id of a root (Engine.DDOL, Engine.TEMPLATE or a loaded scene)
		internal bool layout;    // made by a scene build/prefab make, a clone of one, or a blank placeholder
		internal bool active = true;
		internal bool stray;     // the root of a blank chain Find made for a path no active object had

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			layout = Engine.building > 0;
			sceneId = Engine.making > 0 ? Engine.TEMPLATE : Engine.buildScene ?? Engine.activeScene;
			bool rect = layout || Array.IndexOf(components, typeof(RectTransform)) >= 0;
			Attach(rect ? new RectTransform() : new Transform());
			Engine.objects.Add(this);
			foreach (var t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
		}

		internal void Attach(Component c) { c.gameObject = this; if (c is Transform t) transform = t; components.Add(c); }

		public Transform transform { get; internal set; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public bool CompareTag(string t) => tag == t;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null ? sceneId != Engine.TEMPLATE : transform.parent.gameObject.activeInHierarchy);
		internal GameObject root => transform.root.gameObject;

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			Engine.ActivityChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t)
		{
			if (typeof(Transform).IsAssignableFrom(t)) return transform as RectTransform ?? (t == typeof(Transform) ? transform : null);
			var c = (Component)Activator.CreateInstance(t, true);
			Attach(c);
			if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
			Engine.Added(new List<Component> { c });
			return c;
		}

		internal Component Lookup(Type t)
		{
			foreach (var c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			if (layout && Engine.IsEngineType(t) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return AddComponent(t);
			return null;
		}
		public T GetComponent<T>() => (T)(object)Lookup(typeof(T));
		public Component GetComponent(Type t) => Lookup(t);
		public T[] GetComponents<T>()
		{
			var r = new List<T>();
			foreach (var c in components) if (c is T x && !c.destroyed) r.Add(x);
			return r.ToArray();
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var r = new List<T>();
			void Walk(Transform t)
			{
				if (!includeInactive && !t.gameObject.activeInHierarchy) return;
				foreach (var c in t.gameObject.components) if (c is T x && !c.destroyed) r.Add(x);
				foreach (var ch in t.children) Walk(ch);
			}
			Walk(transform);
			return r.ToArray();
		}

		/// <summary>The active object whose hierarchy path ends with <paramref name="path"/>, one a scene or prefab holds before
		/// a stray blank chain made here earlier, else a new stray blank placeholder chain (left out of Engine.Roots).</summary>
		public static GameObject Find(string path)
		{
			bool rooted = path.StartsWith("/");
			var segs = path.Trim('/').Split('/');
			GameObject blank = null;
			foreach (var go in Engine.objects.ToArray())
			{
				if (go.destroyed || go.name != segs[^1] || !go.activeInHierarchy) continue;
				var t = go.transform; int i = segs.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == segs[i]) { t = t.parent; i--; }
				if (i < 0 && (!rooted || t == null)) { if (!go.root.stray) return go; blank ??= go; }
			}
			if (blank != null) return blank;
			Transform p = null;
			foreach (var s in segs) p = Engine.Blank(s, p).transform;
			p.root.gameObject.stray = true;
			return p.gameObject;
		}
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			go.AddComponent<MeshRenderer>(); go.AddComponent<BoxCollider>();
			return go;
		}
	}
}
