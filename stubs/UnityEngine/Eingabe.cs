// Stand-in for the Unity engine: input (mouse and keys fed by the host), IMGUI events and the screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown, MouseUp, MouseMove, KeyDown, Repaint, Used }

	public enum KeyCode { None, Backspace, Escape }

	/// <summary>The IMGUI event being handled; mousePosition in GUI coordinates (y from the top).</summary>
	public class Event
	{
		public static Event current;
		public EventType type;
		public int button;
		public Vector2 mousePosition;
		public KeyCode keyCode;
		public char character;
		internal void Verbrauchen() { type = EventType.Used; }
	}

	public static class Input
	{
		internal static Vector2 maus;
		internal static bool gehalten, runter, hoch;
		static readonly HashSet<KeyCode> tasten = new HashSet<KeyCode>();

		/// <summary>Screen coordinates: y from the bottom.</summary>
		public static Vector3 mousePosition { get { return new Vector3(maus.x, Screen.height - maus.y, 0f); } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && runter; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && hoch; }
		public static bool GetKeyDown(KeyCode key) { return tasten.Contains(key); }

		/// <summary>Takes the host's queued input for this frame; returns the events OnGUI gets.</summary>
		internal static List<Event> Anwenden(List<Event> eingaben)
		{
			runter = hoch = false;
			tasten.Clear();
			List<Event> gui = new List<Event>();
			foreach (Event e in eingaben)
			{
				if (e.type != EventType.KeyDown) { maus = e.mousePosition; }
				if (e.type == EventType.MouseDown) { runter = gehalten = true; }
				if (e.type == EventType.MouseUp) { hoch = true; gehalten = false; }
				if (e.type == EventType.KeyDown) { tasten.Add(e.keyCode); e.mousePosition = maus; }
				if (e.type != EventType.MouseMove) { gui.Add(e); }
			}
			return gui;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout = -2;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}
}
