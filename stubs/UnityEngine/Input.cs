// Plain stand-in for Unity's UnityEngine.Input (touches, keys, mouse fed by the host for one frame), Touch, TouchPhase, KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		internal static Touch[] nextTouches;
		internal static readonly List<KeyCode> nextKeys = new List<KeyCode>();
		internal static bool? nextMouse;
		static Touch[] current = new Touch[0];
		static readonly List<KeyCode> keys = new List<KeyCode>();
		static bool mouse, mouseBefore;

		internal static void BeginFrame()
		{
			current = nextTouches ?? new Touch[0]; nextTouches = null;
			keys.Clear(); keys.AddRange(nextKeys); nextKeys.Clear();
			mouseBefore = mouse; mouse = nextMouse ?? false; nextMouse = null;
		}
		internal static void EndFrame() { current = new Touch[0]; keys.Clear(); }

		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		public static Touch GetTouch(int index) => current[index];
		/// <summary>A key the host pressed is down, held and released within that one frame.</summary>
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) => button == 0 && mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouse && !mouseBefore;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouse && mouseBefore;
	}
}
