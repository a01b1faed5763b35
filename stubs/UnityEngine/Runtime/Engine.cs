// Plain stand-in for Unity's player loop: the host-facing UnityEngine.Engine (no Unity counterpart), message dispatch,
// coroutines, Invoke, Destroy, cloning, scene activation and the layout-placeholder rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>The host's handle on the engine stand-in.</summary>
	public static class Engine
	{
		// ---- host API ----
		public static float Step { get; set; } = 0.05f;
		static string saveDir;
		public static string PersistentDataPath
		{
			get => saveDir ??= Path.Combine(Directory.GetCurrentDirectory(), "save");
			set { saveDir = value; PlayerPrefs.Reset(); }
		}
		public static bool QuitRequested;
		public static List<string> Errors = new List<string>();
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void RegisterScene(string name, Action build) => scenes[name] = build;
		public static void RegisterPrefab(string path, Func<GameObject> make) => prefabs[path] = make;
		/// <summary>A reference field the scenes and prefabs leave empty: it gets no blank placeholder.</summary>
		public static void LeaveEmpty(Type type, string field) => empty.Add((type, field));
		static readonly HashSet<(Type, string)> empty = new HashSet<(Type, string)>();
		/// <summary>Boot: drops pending async loads, starts the clock at 0 as a launch does, then loads the scene at once.</summary>
		public static void LoadScene(string name) { loads.Clear(); now = 0; Time.time = 0; ActivateScene(name); }
		public static void SetTouches(params Touch[] touches) => Input.nextTouches = touches;
		public static void PressKey(KeyCode key) => Input.nextKeys.Add(key);
		public static List<GameObject> Roots() => AllRoots().FindAll(g => !g.stray);
		static List<GameObject> AllRoots() => objects.FindAll(g => !g.destroyed && g.transform.parent == null && g.sceneId != TEMPLATE);

		public static void Frame()
		{
			Time.frameCount++;
			// deltaTime is the fixed Step on every frame, 0.05 by default, so Time.time reaches
			// 1.0 after 20 frames; Unity instead measures how long each real frame took.
			Time.deltaTime = Step;
			now += Time.deltaTime;
			Time.time = (float)now;
			if (loads.Count > 0)
			{
				var op = loads[0];
				// Only the first queued load advances: its first frame takes progress to 0.9, and
				// from the next frame on it activates once allowSceneActivation is true, then
				// reports progress 1 and isDone; Unity's progress follows the real loading work,
				// not frame counts.
				if (op.progress < 0.9f) { op.progress = 0.9f; op.loadedFrame = Time.frameCount; }
				else if (op.allowSceneActivation && Time.frameCount > op.loadedFrame)
				{
					loads.RemoveAt(0);
					ActivateScene(op.scene);
					op.progress = 1; op.isDone = true;
				}
			}
			Input.BeginFrame();
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			var snap = behaviours.ToArray();
			foreach (var b in snap)
				if (!b.engStarted && b.engAwoken && b.isActiveAndEnabled && !b.destroyed)
				{
					b.engStarted = true;
					if (b.EngCall("Start") is IEnumerator e) StartCoroutine(b, e, null);
				}
			// FixedUpdate runs exactly once per frame, right before Update, unlike Unity, which
			// runs it zero or more times per frame on its own fixed timestep.
			Each(snap, "FixedUpdate");
			Each(snap, "Update");
			foreach (var c in coroutines.ToArray())
			{
				if (c.owner.destroyed) c.done = true;
				if (!c.done && !c.endOfFrame && c.Ready) Resume(c);
			}
			foreach (var i in invokes.ToArray())
			{
				if (i.dead || i.due > now + 1e-6) continue;
				if (i.owner.destroyed) { i.dead = true; continue; }
				if (i.rate > 0) i.due += i.rate; else i.dead = true;
				if (FindMethod(i.owner.GetType(), i.method, 0) == null) Report("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, i.method);
			}
			invokes.RemoveAll(i => i.dead);
			Each(snap, "LateUpdate");
			// End-of-frame coroutines resume after LateUpdate and before deferred destroys, since
			// nothing is rendered; Unity resumes them only after the frame has been rendered.
			foreach (var c in coroutines.ToArray())
				if (c.endOfFrame && !c.done) { c.endOfFrame = false; Resume(c); }
			coroutines.RemoveAll(c => c.done);
			for (bool any = true; any;)
			{
				any = false;
				foreach (var d in destroyQueue.ToArray())
					if (d.due <= now + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.o); any = true; }
			}
			Input.EndFrame();
		}

		// ---- runtime state ----
		internal const int DDOL = -1, TEMPLATE = -2;
		internal static int activeScene, sceneCount, building, making;
		internal static int? buildScene;
		internal static double now;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(Object o, double due)> destroyQueue = new List<(Object, double)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static List<Component> batch;

		internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; public bool dead; }
		internal static void Cancel(Predicate<Invocation> which) { foreach (var i in invokes) if (which(i)) i.dead = true; }

		internal static bool IsEngineType(Type t) => t.Assembly == typeof(Engine).Assembly;

		internal static void Report(object error)
		{
			Console.Error.WriteLine("Error: " + error);
			Errors.Add(error.ToString());
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}
		internal static object Call(MonoBehaviour b, string message)
		{
			var m = FindMethod(b.GetType(), message, 0);
			if (m == null) return null;
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (Exception e) { Report(e); }
			return null;
		}
		static void Each(MonoBehaviour[] snap, string message)
		{
			foreach (var b in snap) if (b.engStarted && !b.destroyed && b.isActiveAndEnabled) Call(b, message);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Report("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, method = method };
			c.stack.Push(routine);
			coroutines.Add(c);
			Resume(c);
			return c;
		}
		static void Resume(Coroutine c)
		{
			while (!c.done)
			{
				var e = c.stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex) { Report(ex); c.done = true; return; }
				if (c.done) return;
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				c.op = null; c.waitFor = null; c.until = 0; c.readyFrame = Time.frameCount + 1;
				switch (e.Current)
				{
					case IEnumerator inner: c.stack.Push(inner); continue;
					case WaitForSeconds w: c.until = now + w.seconds; break;
					case WaitForEndOfFrame _: c.endOfFrame = true; break;
					case AsyncOperation a: c.op = a; break;
					case Coroutine other: c.waitFor = other; break;
				}
				return;
			}
		}

		// ---- lifecycle ----
		/// <summary>Components just added: queued while a scene builds, none for prefab templates, else engFilled and woken now.</summary>
		internal static void Added(List<Component> comps)
		{
			if (making > 0 && comps.TrueForAll(c => c.gameObject.root.sceneId == TEMPLATE)) return;
			if (building > 0 && batch != null) { batch.AddRange(comps); return; }
			Wake(comps);
		}
		static void Wake(List<Component> comps)
		{
			foreach (var c in comps) if (c is MonoBehaviour mb) Fill(mb);
			foreach (var c in comps)
				if (c is MonoBehaviour mb && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.EngWake();
		}

		internal static void ActivityChanged(GameObject go, bool was)
		{
			bool on = go.activeInHierarchy;
			if (on == was) return;
			var list = new List<MonoBehaviour>();
			void Walk(GameObject g)
			{
				foreach (var c in g.components) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
				foreach (var ch in g.transform.children) if (ch.gameObject.active) Walk(ch.gameObject);
			}
			Walk(go);
			if (!on)
			{
				foreach (var mb in list) mb.EngSleep();
				foreach (var c in coroutines) if (list.Contains(c.owner)) c.done = true;
				return;
			}
			if (building > 0) list.RemoveAll(mb => !mb.engAwoken);
			foreach (var mb in list) Fill(mb);
			foreach (var mb in list) if (!mb.destroyed && mb.gameObject.activeInHierarchy) mb.EngWake();
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject go)
			{
				if (go.activeInHierarchy) { go.active = false; ActivityChanged(go, true); }
				go.transform.parentT?.children.Remove(go.transform);
				Kill(go);
			}
			else if (o is Transform) Report("Can't destroy Transform component of '" + o.name + "'.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb) { mb.EngSleep(); if (mb.engAwoken) mb.EngCall("OnDestroy"); Forget(mb); }
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}
		static void Kill(GameObject go)
		{
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb) { if (mb.engAwoken) mb.EngCall("OnDestroy"); Forget(mb); }
			foreach (var ch in go.transform.children.ToArray()) Kill(ch.gameObject);
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
		}
		static void Forget(MonoBehaviour mb)
		{
			foreach (var c in coroutines) if (c.owner == mb) c.done = true;
			Cancel(i => i.owner == mb);
		}

		internal static IEnumerable<T> Live<T>() where T : Object
		{
			foreach (var go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (go is T g) yield return g;
				foreach (var c in go.components.ToArray()) if (c is T x && !c.destroyed) yield return x;
			}
		}

		// ---- scenes ----
		internal static void ActivateScene(string name)
		{
			if (!scenes.TryGetValue(name, out var build)) { Report("Scene '" + name + "' couldn't be loaded: it is not in the host's scene table."); return; }
			foreach (var root in AllRoots()) if (root.sceneId != DDOL) DestroyNow(root);
			int id = activeScene = ++sceneCount;
			var outer = batch;
			batch = new List<Component>();
			building++; buildScene = id;
			try { build(); }
			catch (Exception e) { Report(e); }
			finally { building--; buildScene = null; }
			var b = batch;
			batch = outer;
			Wake(b);
		}

		/// <summary>The prefab template (made once, outside every scene) or a blank placeholder named after the path.</summary>
		internal static GameObject Template(string path)
		{
			if (assets.TryGetValue(path, out var a) && a is GameObject t) return t;
			making++; building++;
			try { t = prefabs.TryGetValue(path, out var make) ? make() : Blank(path.Substring(path.LastIndexOf('/') + 1), null); }
			finally { making--; building--; }
			assets[path] = t;
			return t;
		}

		internal static GameObject Blank(string name, Transform parent)
		{
			var g = new GameObject(name, typeof(RectTransform)) { layout = true };
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}

		/// <summary>Before Awake of a project behaviour on a layout object: null serialized GameObject/Transform/engine-component
		/// references (UnityEngine.*, TMPro; not the vendor packages' pools or pathfinders) get blank children, null List/string empty ones.</summary>
		static void Fill(MonoBehaviour mb)
		{
			if (mb.engFilled || !mb.gameObject.layout || IsEngineType(mb.GetType())) return;
			mb.engFilled = true;
			for (var t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f) || f.IsDefined(typeof(HideInInspector)) || f.GetValue(mb) != null || empty.Contains((t, f.Name))) continue;
					var ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(mb, "");
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(ft));
					else if (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft) && IsEngineType(ft) && !ft.IsAbstract
						&& (ft.Namespace?.StartsWith("UnityEngine") == true || ft.Namespace == "TMPro"))
					{
						Transform child = null;
						foreach (var ch in mb.transform.children) if (ch.gameObject.name == f.Name) child = ch;
						var go = child != null ? child.gameObject : Blank(f.Name, mb.transform);
						f.SetValue(mb, ft == typeof(GameObject) ? go : go.GetComponent(ft));
					}
				}
		}
		static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.gameObject;
			if (srcGo == null) { var o = original.CloneShallow(); o.destroyed = false; o.name = original.name + "(Clone)"; return o; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component src, Component dst)>();
			GameObject Copy(GameObject s, Transform p)
			{
				var g = new GameObject(s.name, s.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
				g.layout |= s.layout; g.tag = s.tag; g.active = s.active;
				map[s] = g; map[s.transform] = g.transform;
				g.transform.localPosition = s.transform.localPosition; g.transform.localRotation = s.transform.localRotation; g.transform.localScale = s.transform.localScale;
				if (s.transform is RectTransform) pairs.Add((s.transform, g.transform));
				if (p != null) { g.transform.parentT = p; p.children.Add(g.transform); }
				foreach (var c in s.components)
				{
					if (c is Transform || c.destroyed) continue;
					var d = (Component)Activator.CreateInstance(c.GetType(), true);
					g.Attach(d);
					if (d is MonoBehaviour mb) behaviours.Add(mb);
					map[c] = d; pairs.Add((c, d));
				}
				foreach (var ch in s.transform.children) Copy(ch.gameObject, g.transform);
				return g;
			}
			var root = Copy(srcGo, null);
			root.name = srcGo.name + "(Clone)";
			foreach (var (s, d) in pairs) CopyFields(s, d, map);
			if (pos.HasValue)
			{
				if (parent != null) root.transform.SetParent(parent, false);
				root.transform.position = pos.Value; root.transform.rotation = rot.Value;
			}
			else if (parent != null) root.transform.SetParent(parent, worldStays);
			Added(pairs.ConvertAll(p => p.dst).FindAll(c => !(c is Transform)));
			return (Object)map[original];
		}

		/// <summary>Unity's serialization rule: public or [SerializeField] fields of serializable types, objects inside the copied
		/// hierarchy remapped, arrays/lists element-wise, [Serializable] classes deep (runtime-only fields keep their initial values).</summary>
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).engOn = sb.engOn;
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f) && Serializable(f.FieldType)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}
		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(object) || typeof(Object).IsAssignableFrom(t) || IsEngineType(t) || Plain(t);
		}
		static bool Plain(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace?.StartsWith("System") != true;
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is Delegate || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (map.TryGetValue(v, out var m)) return m;
			if (v is Object) return v;
			var t = v.GetType();
			if (v is Array a)
			{
				var r = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = r;
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)Activator.CreateInstance(t);
				map[v] = r;
				foreach (var x in (IList)v) r.Add(CopyValue(x, map));
				return r;
			}
			// A struct is taken whole, so Object references inside a [Serializable] struct still
			// point into the source hierarchy, where Unity's serializer remaps them to the clone.
			if (t.IsValueType || !(IsEngineType(t) || Plain(t))) return v;
			var copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			map[v] = copy;
			CopyFields(v, copy, map);
			return copy;
		}
	}
}
