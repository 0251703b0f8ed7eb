// Stand-in for the Unity engine: the immediate-mode GUI (controls react to the host's mouse and
// keys; every Repaint records what was drawn into Host.Drawn), its skin and styles, TextEditor.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerCenter }

	public static class GUI
	{
		static GUISkin _skin = new GUISkin();
		static Rect? fokus;
		internal static MonoBehaviour aktuell;
		internal static bool gehalten;

		/// <summary>One shared skin: changes to its styles last, as in Unity.</summary>
		public static GUISkin skin { get { return _skin; } }

		/// <summary>Per script: a lower depth is drawn on top and gets input events first (from the next frame on).</summary>
		public static int depth
		{
			get { return aktuell != null ? aktuell.guiTiefe : 0; }
			set { if (aktuell != null) { aktuell.guiTiefe = value; } }
		}

		internal static void Zuruecksetzen() { _skin = new GUISkin(); fokus = null; aktuell = null; gehalten = false; }

		/// <summary>True on the mouse-up event inside the rect; that event is then used up.</summary>
		public static bool Button(Rect position, string text) { return Knopf(position, text, null, "Button"); }
		public static bool Button(Rect position, Texture image) { return Knopf(position, null, image, "Button"); }
		/// <summary>True on every event while the mouse is held inside the rect.</summary>
		public static bool RepeatButton(Rect position, string text) { return Knopf(position, text, null, "RepeatButton"); }
		public static bool RepeatButton(Rect position, Texture image) { return Knopf(position, null, image, "RepeatButton"); }
		public static void Label(Rect position, string text) { Zeichne("Label", position, text, null); }
		public static void DrawTexture(Rect position, Texture image) { Zeichne("Texture", position, null, image); }
		public static string TextField(Rect position, string text) { return Feld(position, text, '\0', "TextField"); }
		public static string PasswordField(Rect position, string password, char maskChar) { return Feld(position, password, maskChar, "PasswordField"); }

		static Event Ereignis()
		{
			if (Event.current == null) { throw new ArgumentException("You can only call GUI functions from inside OnGUI."); }
			return Event.current;
		}

		static void Zeichne(string kind, Rect r, string text, Texture bild)
		{
			if (Ereignis().type == EventType.Repaint)
			{
				Host.Drawn.Add(new DrawCommand { Kind = kind, Rect = r, Text = text, Texture = bild == null ? null : bild.name });
			}
		}

		static bool Knopf(Rect r, string text, Texture bild, string kind)
		{
			Event e = Ereignis();
			Zeichne(kind, r, text, bild);
			if (kind == "RepeatButton") { return gehalten && r.Contains(e.mousePosition); }
			if (e.type != EventType.MouseUp || !r.Contains(e.mousePosition)) { return false; }
			e.Verbrauchen();
			return true;
		}

		/// <summary>A click inside gives the field the keyboard focus (known by its rect); typed characters and Backspace then edit it.</summary>
		static string Feld(Rect r, string text, char maske, string kind)
		{
			Event e = Ereignis();
			text = text ?? string.Empty;
			if (e.type == EventType.MouseDown)
			{
				if (r.Contains(e.mousePosition)) { fokus = r; } else if (fokus == r) { fokus = null; }
			}
			else if (e.type == EventType.KeyDown && fokus == r)
			{
				if (e.keyCode == KeyCode.Backspace) { if (text.Length > 0) { text = text.Substring(0, text.Length - 1); } e.Verbrauchen(); }
				else if (e.character != '\0' && !char.IsControl(e.character)) { text += e.character; e.Verbrauchen(); }
			}
			Zeichne(kind, r, maske != '\0' ? new string(maske, text.Length) : text, null);
			return text;
		}
	}

	public sealed class GUISkin
	{
		public GUIStyle button = new GUIStyle { alignment = TextAnchor.MiddleCenter };
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public RectOffset margin = new RectOffset(), padding = new RectOffset();
		public Font font;
		public TextAnchor alignment;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class RectOffset { public int left; }

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	/// <summary>Copy puts the selected text on the host's clipboard.</summary>
	public class TextEditor
	{
		public GUIContent content = new GUIContent(null);
		bool alles;
		public void SelectAll() { alles = true; }
		public void Copy()
		{
			if (!alles) { return; }
			Host.Clipboard = content.text;
			Host.Print("clipboard: " + content.text);
		}
	}
}
