// Plain stand-in for Unity's Time, Input, Screen, SystemInfo, Shader and QualitySettings, written for this project; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		// The frame's step; inside FixedUpdate and physics messages, the fixed step (0.02).
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// Holds one frame of input, which the host sets before a frame and clears after it.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		internal static void Clear()
		{
			keysDown.Clear();
			touches.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	// The device is this machine: its memory in MB; the graphics memory a fixed 1024 MB. Both settable.
	public static class SystemInfo
	{
		public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
		public static int graphicsMemorySize { get; set; } = 1024;
	}

	public static class Shader
	{
		public static int globalMaximumLOD { get; set; } = int.MaxValue;
	}

	public static class QualitySettings
	{
		public static int antiAliasing { get; set; } = 2;
	}
}
