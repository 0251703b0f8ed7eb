// Stand-in for the Unity engine: the player loop (driven by the host through Host), scenes,
// messages, Invoke, coroutines, Time, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One thing a Repaint drew: Kind is Button, RepeatButton, Label, Texture, TextField or PasswordField.</summary>
	public class DrawCommand { public string Kind; public Rect Rect; public string Text; public string Texture; }

	/// <summary>
	/// The Unity player's part, for the host: scenes, frames, input, what was drawn, the output.
	/// A frame: time, input, Start, Update, due Invokes, coroutines, OnGUI once per input event and
	/// once for Repaint, then destroyed objects are removed and a pending LoadLevel is done.
	/// </summary>
	public static class Host
	{
		public static float FrameTime = 0.02f;
		public static string Clipboard;
		public static bool QuitRequested;
		public static string LoadedScene;
		public static event Action<string> Output;
		public static List<DrawCommand> Drawn { get; private set; } = new List<DrawCommand>();

		internal static List<GameObject> objekte = new List<GameObject>();
		internal static List<Object> zuLoeschen = new List<Object>();
		internal static double zeit;
		internal static int frame;
		internal static string ladeSzene;
		static int aufbau;
		static readonly Dictionary<string, Action> szenen = new Dictionary<string, Action>();
		static readonly List<Aufruf> aufrufe = new List<Aufruf>();
		static readonly List<Coroutine> routinen = new List<Coroutine>();
		static readonly List<Event> eingaben = new List<Event>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methoden = new Dictionary<(Type, string, int), MethodInfo>();
		const double Eps = 1e-5;

		class Aufruf { public MonoBehaviour mb; public string name; public double faellig; public float rate; public bool weg; }

		public static void Print(string line) { Output?.Invoke(line); }
		public static void RegisterScene(string name, Action build) { szenen[name] = build; }

		public static void MouseMove(float x, float y) { eingaben.Add(new Event { type = EventType.MouseMove, mousePosition = new Vector2(x, y) }); }
		public static void MouseDown(float x, float y) { eingaben.Add(new Event { type = EventType.MouseDown, mousePosition = new Vector2(x, y) }); }
		public static void MouseUp(float x, float y) { eingaben.Add(new Event { type = EventType.MouseUp, mousePosition = new Vector2(x, y) }); }
		public static void KeyDown(KeyCode key) { eingaben.Add(new Event { type = EventType.KeyDown, keyCode = key }); }
		public static void Type(string text)
		{
			foreach (char c in text)
			{
				KeyCode k = c == '\b' ? KeyCode.Backspace : KeyCode.None;
				eingaben.Add(new Event { type = EventType.KeyDown, keyCode = k, character = k == KeyCode.None ? c : '\0' });
			}
		}

		public static void Run(float seconds)
		{
			double ende = zeit + seconds - Eps;
			while (zeit < ende) { Frame(); }
		}

		public static void Frame()
		{
			frame++;
			zeit += FrameTime;
			List<Event> ereignisse = Input.Anwenden(eingaben);
			eingaben.Clear();

			foreach (MonoBehaviour mb in Verhalten()) { if (!mb.gestartet && Lebt(mb)) { mb.gestartet = true; Rufe(mb, "Start"); } }
			foreach (MonoBehaviour mb in Verhalten()) { if (mb.gestartet && Lebt(mb)) { Rufe(mb, "Update"); } }

			foreach (Aufruf a in aufrufe.ToArray())
			{
				if (a.weg || a.faellig > zeit + Eps) { continue; }
				if (!a.mb) { a.weg = true; continue; }
				if (a.rate < 0) { a.weg = true; } else { a.faellig += Math.Max(a.rate, FrameTime); }
				MethodInfo m = Methode(a.mb.GetType(), a.name, 0);
				if (m == null) { Print("error: Trying to Invoke method: " + a.mb.GetType().Name + "." + a.name + " couldn't be called."); }
				else { Rufe(a.mb, m, null); }
			}
			aufrufe.RemoveAll(a => a.weg);

			foreach (Coroutine c in routinen.ToArray())
			{
				if (c.fertig) { continue; }
				if (!c.mb || !c.mb.gameObject.activeInHierarchy) { c.fertig = true; continue; }
				if (frame <= c.seit) { continue; }
				if (c.warte is WaitForSeconds && zeit + Eps < c.bis) { continue; }
				(c.warte as WWW)?.Warte();
				Schritt(c);
			}
			routinen.RemoveAll(c => c.fertig);

			List<MonoBehaviour> gui = Verhalten().Where(mb => mb.gestartet && Methode(mb.GetType(), "OnGUI", 0) != null).ToList();
			foreach (Event e in ereignisse)
			{
				GUI.gehalten = e.type == EventType.MouseDown || (GUI.gehalten && e.type != EventType.MouseUp);
				GuiDurchgang(gui.OrderBy(mb => mb.guiTiefe), e);
			}
			Drawn = new List<DrawCommand>();
			GUI.gehalten = Input.gehalten;
			GuiDurchgang(gui.OrderByDescending(mb => mb.guiTiefe), new Event { type = EventType.Repaint, mousePosition = Input.maus });
			Event.current = null;

			while (zuLoeschen.Count > 0)
			{
				Object[] liste = zuLoeschen.ToArray();
				zuLoeschen.Clear();
				foreach (Object o in liste) { Vernichte(o); }
			}
			if (ladeSzene != null)
			{
				string name = ladeSzene;
				ladeSzene = null;
				Lade(name);
			}
		}

		/// <summary>Destroys every object now and sets everything back, except the registered scenes.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objekte.ToArray()) { Vernichte(go); }
			objekte.Clear();
			zuLoeschen.Clear();
			aufrufe.Clear();
			routinen.Clear();
			eingaben.Clear();
			Input.Anwenden(eingaben);
			Input.maus = new Vector2(0, 0);
			Input.gehalten = false;
			Drawn = new List<DrawCommand>();
			zeit = 0;
			frame = 0;
			Screen.SetResolution(1280, 720, false);
			ladeSzene = null;
			GUI.Zuruecksetzen();
			Event.current = null;
			QuitRequested = false;
			Clipboard = null;
			LoadedScene = null;
		}

		static void GuiDurchgang(IEnumerable<MonoBehaviour> gui, Event e)
		{
			foreach (MonoBehaviour mb in gui.ToList())
			{
				if (!Lebt(mb)) { continue; }
				Event.current = e;
				GUI.aktuell = mb;
				Rufe(mb, "OnGUI");
				GUI.aktuell = null;
			}
		}

		static void Lade(string name)
		{
			if (!szenen.TryGetValue(name, out Action bau)) { Print("error: Application.LoadLevel: Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in objekte.ToArray()) { if (go.transform.parent == null && !go.behalten) { Vernichte(go); } }
			LoadedScene = name;
			// As in Unity, the scene's Awake calls come after all of its objects exist.
			aufbau++;
			try { bau(); }
			catch (Exception e) { Fehler("Host.LoadLevel(" + name + ")", e); }
			finally { aufbau--; }
			foreach (GameObject go in objekte.ToArray()) { if (go.transform.parent == null) { Wecken(go); } }
		}

		static MonoBehaviour[] Verhalten()
		{
			List<MonoBehaviour> liste = new List<MonoBehaviour>();
			foreach (GameObject go in objekte) { foreach (Component c in go.komponenten) { if (c is MonoBehaviour mb) { liste.Add(mb); } } }
			return liste.ToArray();
		}

		static bool Lebt(MonoBehaviour mb) { return mb && mb.gameObject.activeInHierarchy; }

		/// <summary>Awake for the components (children included) of an active object that have not had it.</summary>
		internal static void Wecken(GameObject go)
		{
			if (aufbau > 0 || !go.activeInHierarchy) { return; }
			foreach (Component c in go.komponenten.ToArray())
			{
				if (c.wach || !c) { continue; }
				c.wach = true;
				if (c is MonoBehaviour mb) { Rufe(mb, "Awake"); }
			}
			foreach (Transform kind in go.transform.kinder.ToArray()) { Wecken(kind.gameObject); }
		}

		internal static void Vernichte(Object o)
		{
			if (!o) { return; }
			if (o is GameObject go)
			{
				foreach (Transform kind in go.transform.kinder.ToArray()) { Vernichte(kind.gameObject); }
				foreach (Component c in go.komponenten.ToArray()) { if (c is MonoBehaviour mb && mb.wach) { Rufe(mb, "OnDestroy"); } }
				foreach (Component c in go.komponenten) { c.zerstoert = true; }
				go.transform.parent?.kinder.Remove(go.transform);
				objekte.Remove(go);
				go.zerstoert = true;
			}
			else if (o is Component k && !(k is Transform))
			{
				if (k is MonoBehaviour mb && mb.wach) { Rufe(mb, "OnDestroy"); }
				k.zerstoert = true;
				k.gameObject.komponenten.Remove(k);
			}
		}

		/// <summary>A method of that name and parameter count, at any access level, also in base classes.</summary>
		internal static MethodInfo Methode(Type typ, string name, int parameter)
		{
			if (methoden.TryGetValue((typ, name, parameter), out MethodInfo m)) { return m; }
			for (Type t = typ; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameter);
			}
			return methoden[(typ, name, parameter)] = m;
		}

		internal static void Rufe(MonoBehaviour mb, string name)
		{
			MethodInfo m = Methode(mb.GetType(), name, 0);
			if (m != null) { Rufe(mb, m, null); }
		}

		/// <summary>Calls a script's method; an exception is reported and the loop goes on, as in Unity.</summary>
		internal static void Rufe(MonoBehaviour mb, MethodInfo m, object[] argumente)
		{
			try
			{
				if (m.Invoke(mb, argumente) is IEnumerator routine) { Starte(mb, routine); }
			}
			catch (Exception e)
			{
				Fehler(mb.GetType().Name + "." + m.Name, e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
			}
		}

		/// <summary>Reports "error: WHERE: message".</summary>
		internal static void Fehler(string wo, Exception e) { Print("error: " + wo + ": " + e.Message); }

		internal static void Einplanen(MonoBehaviour mb, string name, float zeitspanne, float rate)
		{
			aufrufe.Add(new Aufruf { mb = mb, name = name, faellig = zeit + zeitspanne, rate = rate });
		}

		internal static void Absagen(MonoBehaviour mb, string name)
		{
			foreach (Aufruf a in aufrufe) { if (ReferenceEquals(a.mb, mb) && (name == null || a.name == name)) { a.weg = true; } }
		}

		internal static Coroutine Starte(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) { return null; }
			Coroutine c = new Coroutine { mb = mb, it = routine };
			routinen.Add(c);
			Schritt(c);
			return c;
		}

		/// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
		static void Schritt(Coroutine c)
		{
			try
			{
				if (!c.it.MoveNext()) { c.fertig = true; return; }
			}
			catch (Exception e)
			{
				c.fertig = true;
				string n = c.it.GetType().Name;
				int ende = n.IndexOf('>');
				Fehler((c.it.GetType().DeclaringType ?? c.it.GetType()).Name + "." + (n.StartsWith("<") && ende > 0 ? n.Substring(1, ende - 1) : n), e);
				return;
			}
			c.warte = c.it.Current;
			c.seit = frame;
			if (c.warte is WaitForSeconds w) { c.bis = zeit + w.sekunden; }
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour mb;
		internal IEnumerator it;
		internal object warte;
		internal double bis;
		internal int seit;
		internal bool fertig;
	}

	public sealed class WaitForSeconds
	{
		internal float sekunden;
		public WaitForSeconds(float seconds) { sekunden = seconds; }
	}

	/// <summary>All times are game time from the host's fixed frame step.</summary>
	public static class Time
	{
		public static float time { get { return (float)Host.zeit; } }
		/// <summary>
		/// deltaTime is always the host's fixed FrameTime in this stub, unlike Unity, where it is
		/// the measured time since the previous frame.
		/// </summary>
		public static float deltaTime { get { return Host.FrameTime; } }
		/// <summary>
		/// In this stub realtimeSinceStartup is the same game time as time, unlike Unity, where it
		/// counts real elapsed time since startup.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Host.zeit; } }
	}

	public static class Application
	{
		/// <summary>Loads the scene at the end of the frame through the builder the host registered.</summary>
		public static void LoadLevel(string name) { Host.ladeSzene = name; }
		/// <summary>
		/// Only prints a url line here, unlike Unity, which opens the address in the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Print("url: " + url); }
		/// <summary>
		/// Only prints quit and sets QuitRequested, and the loop keeps running. Unity closes the
		/// player instead.
		/// </summary>
		public static void Quit() { Host.Print("quit"); Host.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print("log: " + (message ?? "Null")); }
	}
}
