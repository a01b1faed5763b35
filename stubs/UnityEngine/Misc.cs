// Plain stand-in for Unity's UnityEngine odds and ends: attributes, Time, Debug, Application, Screen, PlayerPrefs, WWW, Camera, assets, Animation, ParticleSystem, colliders, audio, TextMesh, renderers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	/// <summary>
	/// The header text is dropped, unlike Unity, whose attribute keeps it in its header field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		internal static int frameCount;
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to the process's standard error, not to Unity's console or player log; LogWarning
		/// does the same with a prefix.
		/// </summary>
		public static void Log(object m) => Console.Error.WriteLine(m);
		public static void LogWarning(object m) => Console.Error.WriteLine("Warning: " + m);
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>
		/// The host-chosen folder, by default save under the working directory, rather than the
		/// per-user data folder Unity picks for each platform.
		/// </summary>
		public static string persistentDataPath => Engine.PersistentDataPath;
		/// <summary>
		/// Fixed at WindowsPlayer whatever machine runs it, unlike Unity, which reports the
		/// platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
		/// <summary>
		/// Only sets a flag for the host to read; unlike Unity, the process keeps running and the
		/// current frame carries on.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
		public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
	}

	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;
		static string FilePath => Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> D
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{ int i = line.IndexOf('='); if (i > 0) data[Uri.UnescapeDataString(line[..i])] = Uri.UnescapeDataString(line[(i + 1)..]); }
				return data;
			}
		}
		internal static void Reset() { data = null; }
		/// <summary>
		/// Rewrites the whole file on every SetInt, where Unity keeps changes in memory until Save
		/// is called or the player quits.
		/// </summary>
		public static void SetInt(string k, int v) { D[k] = v.ToString(); Save(); }
		public static int GetInt(string k, int d = 0) => D.TryGetValue(k, out var v) && int.TryParse(v, out int r) ? r : d;
		public static void Save()
		{
			Directory.CreateDirectory(Engine.PersistentDataPath);
			var lines = new List<string>();
			foreach (var kv in D) lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>Reads a local file at once.</summary>
	public class WWW : IDisposable
	{
		public bool isDone => true;
		public byte[] bytes { get; }
		public string error { get; }
		public WWW(string url)
		{
			string p = url.StartsWith("file://") ? url.Substring(7) : url;
			try { bytes = File.ReadAllBytes(p); } catch (Exception e) { error = e.Message; bytes = new byte[0]; }
		}
		public string text
		{
			get
			{
				var b = bytes; int s = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(b, s, b.Length - s);
			}
		}
		public void Dispose() { }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		[SerializeField] bool on = true;
		public bool enabled { get => on; set => on = value; }
		public int sortingOrder;
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }

	public class Collider : Component { [SerializeField] bool on = true; public bool enabled { get => on; set => on = value; } }
	public class BoxCollider : Collider { }

	/// <summary>Moves its transform; nothing collides.</summary>
	public class CharacterController : Collider
	{
		/// <summary>
		/// Drops vertical speed and adds no gravity, and always returns true, where Unity's
		/// SimpleMove applies gravity and returns whether the controller is grounded.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { speed.y = 0; transform.position += speed * Time.deltaTime; return true; }
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	/// <summary>Plays nothing.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip; public bool loop;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip c) { }
	}

	/// <summary>Nothing moves.</summary>
	public class Animation : Behaviour
	{
		public void Play() { }
		public void Stop() { }
	}

	/// <summary>Emits nothing.</summary>
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public struct Plane
	{
		public Vector3 normal; public float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }
	}

	public static class GeometryUtility
	{
		/// <summary>Left, right, bottom, top, near, far; normals point inward (orthographic box or perspective pyramid).</summary>
		public static Plane[] CalculateFrustumPlanes(Camera c)
		{
			var t = c.transform; Vector3 p = t.position, f = t.forward, r = t.rotation * Vector3.right, u = t.rotation * Vector3.up;
			float h = c.orthographicSize, w = h * c.aspect;
			if (c.orthographic)
				return new[] { new Plane(r, p - r * w), new Plane(-r, p + r * w), new Plane(u, p - u * h), new Plane(-u, p + u * h),
					new Plane(f, p + f * c.nearClipPlane), new Plane(-f, p + f * c.farClipPlane) };
			float th = MathF.Tan(c.fieldOfView * Mathf.Deg2Rad / 2), tw = th * c.aspect;
			return new[] { new Plane(Vector3.Cross(u, f - r * tw), p), new Plane(Vector3.Cross(f + r * tw, u), p),
				new Plane(Vector3.Cross(f - u * th, r), p), new Plane(Vector3.Cross(r, f + u * th), p),
				new Plane(f, p + f * c.nearClipPlane), new Plane(-f, p + f * c.farClipPlane) };
		}
	}

	/// <summary>No rendering: the projection matrix and an orthographic screen mapping over the Screen size.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		/// <summary>The first active, enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (var c in Engine.Live<Camera>()) if (c.enabled && c.gameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}
		public float aspect => (float)Screen.width / Screen.height;
		public Matrix4x4 projectionMatrix
		{
			get
			{
				float n = nearClipPlane, f = farClipPlane, h = orthographic ? orthographicSize : n * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
				var m = new Matrix4x4 { m00 = (orthographic ? 1 : n) / (h * aspect), m11 = (orthographic ? 1 : n) / h };
				if (orthographic) { m.m22 = -2 / (f - n); m.m23 = -(f + n) / (f - n); m.m33 = 1; }
				else { m.m22 = -(f + n) / (f - n); m.m23 = -2 * f * n / (f - n); m.m32 = -1; }
				return m;
			}
		}
		/// <summary>Orthographic: the screen centre is the camera's position, orthographicSize world units per half screen height.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float unit = Screen.height / (2 * orthographicSize);
			return transform.position + transform.rotation * new Vector3((s.x - Screen.width / 2f) / unit, (s.y - Screen.height / 2f) / unit, s.z);
		}
	}

	/// <summary>Java bridge: there is no Android runtime here, as on a desktop player.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) => throw new PlatformNotSupportedException("AndroidJavaObject is only supported on Android");
		public void Call(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName) => default;
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
