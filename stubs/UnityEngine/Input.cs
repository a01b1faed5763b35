// Plain stand-in for Unity's UnityEngine.Input (touches and keys fed by the host for one frame), Touch, TouchPhase, KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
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
		static Touch[] current = System.Array.Empty<Touch>();
		static readonly List<KeyCode> keys = new List<KeyCode>();

		internal static void BeginFrame()
		{
			current = nextTouches ?? System.Array.Empty<Touch>(); nextTouches = null;
			keys.Clear(); keys.AddRange(nextKeys); nextKeys.Clear();
		}
		internal static void EndFrame() { current = System.Array.Empty<Touch>(); keys.Clear(); }

		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount => current.Length;
		public static Touch[] touches => (Touch[])current.Clone();
		/// <summary>A key the host pressed is down, held and released within that one frame.</summary>
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
	}
}
