// Engine stand-in: Input as the host feeds it (mouse, keys, touches, tilt); edges last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
	}

	public static class Input
	{
		static bool mouseHeld, mouseDown, mouseUp;
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; } = new Vector3(0f, 0f, -1f);
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>
		/// Only button 0 is tracked here, so buttons 1 and 2 always give false in this stub, unlike
		/// Unity, which also reports the right and middle mouse buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		internal static void Mouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			if (pressed && !mouseHeld) mouseDown = true;
			if (!pressed && mouseHeld) mouseUp = true;
			mouseHeld = pressed;
		}
		internal static void Key(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			down.Clear(); up.Clear();
			touches = new Touch[0];
		}
		internal static void Reset()
		{
			EndFrame();
			mouseHeld = false; held.Clear();
			mousePosition = Vector3.zero;
			acceleration = new Vector3(0f, 0f, -1f);
		}
	}
}
