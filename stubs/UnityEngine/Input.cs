// A plain stand-in for Unity's engine API, not the engine: device input, screen, time, levels, log and GUI.
// No device is read and nothing is drawn: the host sets the input and prints what the GUI drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Set by the host; the Down and Up sets and mouseButtonDown hold for one frame.
		public static Vector3 acceleration, mousePosition;
		public static bool mouseButton, mouseButtonDown;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => buttonsUp.Contains(buttonName);
		public static bool GetMouseButton(int button) => mouseButton;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float time, deltaTime, fixedDeltaTime;
	}

	public static class Application
	{
		// The level that a script asked for, -1 for none; the host loads it.
		public static int requestedLevel = -1;

		public static void LoadLevel(int index) => requestedLevel = index;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none => new GUIStyle();
	}

	public class Event
	{
		public static Event current = new Event();
		public Vector2 mousePosition;
	}

	// Rects are in GUI points, from the top left; Event.current.mousePosition is the pointer there.
	public static class GUI
	{
		// The texts drawn in the frame; the host clears it before OnGUI.
		public static readonly List<string> drawn = new List<string>();
		static Vector2 groupOffset;

		static bool Over(Rect r) => new Rect(r.x + groupOffset.x, r.y + groupOffset.y, r.width, r.height).Contains(Event.current.mousePosition);

		public static bool Button(Rect position, string text, GUIStyle style = null) => Input.mouseButtonDown && Over(position);
		public static bool RepeatButton(Rect position, string text) => Input.mouseButton && Over(position);
		public static void BeginGroup(Rect position, string text) => groupOffset = new Vector2(position.x, position.y);
		public static void EndGroup() => groupOffset = default;
		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
		public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(text);

		public static void Box(Rect position, Texture2D image, GUIStyle style)
		{
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) => GUI.drawn.Add(text);
	}
}
