using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Prime31;
using UnityEngine;

/// <summary>
/// Übernimmt die Rolle des Unity-Players: baut die Szenen, lässt die Frames laufen, gibt Maus,
/// Tasten und Antworten auf Dialoge weiter und schreibt, was das Spiel zeigt. Ein Befehl je Zeile:
/// screen, click TEXT, tap X Y, drop SPALTE, pick ZEILE SPALTE, key Escape, type TEXT,
/// answer KNOPF [TEXT], wait SEKUNDEN, quit.
/// </summary>
public class Gastgeber
{
	readonly TextWriter ausgabe;

	public Gastgeber(TextWriter ausgabe)
	{
		this.ausgabe = ausgabe;
		Host.Output += Schreibe;
	}

	void Schreibe(string zeile)
	{
		ausgabe.WriteLine(zeile);
	}

	/// <summary>
	/// Setzt den Bildschirm, lädt die Startszene und lässt sie eine Sekunde laufen, so lange, wie
	/// ein Mensch braucht, um hinzusehen: dann steht auch die Namensabfrage des ersten Starts.
	/// </summary>
	public void Starte(string szene, int breite, int hoehe)
	{
		Szenen.Anmelden();
		Screen.SetResolution(breite, hoehe, false);
		Application.LoadLevel(szene);
		Host.Frame();
		Host.Run(1f);
	}

	public void Beende()
	{
		Host.Output -= Schreibe;
	}

	/// <summary>
	/// Führt eine Befehlszeile aus. Gibt false zurück, sobald das Spiel beendet ist.
	/// </summary>
	public bool Befehl(string zeile)
	{
		zeile = zeile.Trim();
		if (zeile == string.Empty || zeile.StartsWith("#")) { return !Host.QuitRequested; }
		int leer = zeile.IndexOf(' ');
		string befehl = leer < 0 ? zeile : zeile.Substring(0, leer);
		string rest = leer < 0 ? string.Empty : zeile.Substring(leer + 1).Trim();
		switch (befehl)
		{
			case "screen":
				ausgabe.Write(Bildschirm());
				break;
			case "click":
				DrawCommand ziel = Finde(rest);
				if (ziel == null) { Schreibe("nicht gefunden: " + rest); break; }
				Tippe(ziel.Rect.center.x, ziel.Rect.center.y);
				break;
			case "tap":
				string[] xy = rest.Split(' ');
				Tippe(Zahl(xy[0]), Zahl(xy[1]));
				break;
			case "drop":
				// Auf die oberste Zelle der Spalte: Kamera und Physik bestimmen daraus die Spalte.
				Zeige(7, int.Parse(rest));
				break;
			case "pick":
				string[] zelle = rest.Split(' ');
				Zeige(int.Parse(zelle[0]), int.Parse(zelle[1]));
				break;
			case "key":
				Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				Host.Frame();
				Host.Frame();
				break;
			case "type":
				Host.Type(rest);
				Host.Frame();
				Host.Frame();
				break;
			case "answer":
				Antworte(rest);
				break;
			case "wait":
				Host.Run(Zahl(rest));
				break;
			case "quit":
				return false;
			default:
				Schreibe("unbekannter Befehl: " + befehl);
				break;
		}
		return !Host.QuitRequested;
	}

	static float Zahl(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Drücken und Loslassen an einer Stelle (GUI-Koordinaten, y von oben).
	/// </summary>
	public void Tippe(float x, float y)
	{
		Host.MouseMove(x, y);
		Host.Frame();
		Host.MouseDown(x, y);
		Host.MouseUp(x, y);
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// Drücken und Loslassen über einer Zelle des Bretts, z. B. auf einem Chip, den der Stern
	/// herausnehmen lässt.
	/// </summary>
	public void Zeige(int zeile, int spalte)
	{
		Vector3 punkt = Bildpunkt(Szenen.FeldPosition(zeile, spalte));
		Tippe(punkt.x, Screen.height - punkt.y);
	}

	/// <summary>
	/// Weltpunkt auf den Bildschirm der orthografischen Kamera (y von unten).
	/// </summary>
	static Vector3 Bildpunkt(Vector3 welt)
	{
		Camera cam = Camera.main;
		float halbeHoehe = cam.orthographicSize;
		float halbeBreite = halbeHoehe * Screen.width / Screen.height;
		Vector3 kamera = cam.transform.position;
		float x = (welt.x - kamera.x) / halbeBreite * Screen.width / 2f + Screen.width / 2f;
		float y = (welt.y - kamera.y) / halbeHoehe * Screen.height / 2f + Screen.height / 2f;
		return new Vector3(x, y, 0f);
	}

	void Antworte(string rest)
	{
		// Knopftexte können Leerzeichen enthalten: der längste Anfang, der ein Knopf des Dialogs
		// ist, gilt als Knopf, der Rest als eingegebener Text.
		NativeDialog dialog = EtceteraAndroid.OpenDialog;
		if (dialog == null) { Schreibe("kein Dialog offen"); return; }
		string knopf = rest;
		string text = null;
		if (dialog.Buttons != null)
		{
			foreach (string kandidat in dialog.Buttons)
			{
				if (rest == kandidat || rest.StartsWith(kandidat + " "))
				{
					if (knopf == rest || kandidat.Length > knopf.Length) { knopf = kandidat; }
				}
			}
		}
		if (knopf.Length < rest.Length) { text = rest.Substring(knopf.Length + 1); }
		EtceteraAndroid.Answer(knopf, text);
		Host.Frame();
		Host.Frame();
	}

	/// <summary>
	/// Der gezeichnete Knopf mit genau diesem Text, sonst das erste Element, das ihn enthält.
	/// Knöpfe gehen Texten vor.
	/// </summary>
	public DrawCommand Finde(string text)
	{
		DrawCommand teil = null;
		foreach (string art in new string[] { "Button", "RepeatButton", "Label", "TextField", "PasswordField" })
		{
			foreach (DrawCommand gezeichnet in Host.Drawn)
			{
				if (gezeichnet.Kind != art || gezeichnet.Text == null) { continue; }
				if (gezeichnet.Text == text) { return gezeichnet; }
				if (teil == null && gezeichnet.Text.Contains(text)) { teil = gezeichnet; }
			}
		}
		return teil;
	}

	/// <summary>
	/// Was der letzte Frame gezeigt hat: Texte, Knöpfe und Bilder mit ihrem Platz, der offene
	/// Dialog und das Brett, wie die Chips darauf liegen.
	/// </summary>
	public string Bildschirm()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("--- " + Host.LoadedScene + " " + Screen.width + "x" + Screen.height + " ---");
		foreach (DrawCommand gezeichnet in Host.Drawn)
		{
			string platz = " @ " + (int)gezeichnet.Rect.x + "," + (int)gezeichnet.Rect.y + " " + (int)gezeichnet.Rect.width + "x" + (int)gezeichnet.Rect.height;
			if (gezeichnet.Kind == "Texture")
			{
				// Leere Hintergründe sind nur Fläche.
				if (gezeichnet.Texture != null && gezeichnet.Texture != "blank")
				{
					text.AppendLine("image " + gezeichnet.Texture + platz);
				}
			}
			else if (!string.IsNullOrEmpty(gezeichnet.Text))
			{
				text.AppendLine(gezeichnet.Kind.ToLowerInvariant() + " \"" + gezeichnet.Text.Replace("\n", "\\n") + "\"" + platz);
			}
			else if (gezeichnet.Kind == "Button" || gezeichnet.Kind.EndsWith("Field"))
			{
				// Leere Knöpfe und Eingabefelder zeigen ihren Platz, damit man sie antippen kann.
				text.AppendLine(gezeichnet.Kind.ToLowerInvariant() + (gezeichnet.Texture != null ? " " + gezeichnet.Texture : string.Empty) + platz);
			}
		}
		NativeDialog dialog = EtceteraAndroid.OpenDialog;
		if (dialog != null)
		{
			text.AppendLine("dialog " + dialog.Kind + " \"" + dialog.Title + "\" \"" + dialog.Message + "\"" + (dialog.Buttons != null ? " [" + string.Join("] [", dialog.Buttons) + "]" : string.Empty));
		}
		string brett = Brett();
		if (brett != null) { text.Append(brett); }
		return text.ToString();
	}

	/// <summary>
	/// Das Brett von oben (Zeile 7) nach unten (Zeile 0): R rot, Y gelb, # Blocker, * Stern,
	/// . leer. Ein Chip zählt, wenn er auf einer Zelle liegt.
	/// </summary>
	public static string Brett()
	{
		if (GameObject.Find("Feld") == null) { return null; }
		string[,] zellen = new string[8, 9];
		foreach (UnityEngine.Object objekt in UnityEngine.Object.FindObjectsOfType(typeof(Chipfarbe)))
		{
			Chipfarbe farbe = (Chipfarbe)objekt;
			Vector3 p = farbe.transform.position;
			int spalte = (int)Math.Round(p.x / Szenen.Feldabstand) + 4;
			int zeile = (int)Math.Round(p.y / Szenen.Feldabstand);
			if (spalte < 0 || spalte > 8 || zeile < 0 || zeile > 7) { continue; }
			Vector3 mitte = Szenen.FeldPosition(zeile, spalte);
			// Der Stern liegt 0,1 tiefer als seine Zelle.
			if (Math.Abs(p.x - mitte.x) < 0.05f && Math.Abs(p.y - mitte.y) < 0.15f)
			{
				zellen[zeile, spalte] = farbe.Zeichen;
			}
		}
		StringBuilder text = new StringBuilder();
		text.AppendLine("board:");
		for (int zeile = 7; zeile >= 0; zeile--)
		{
			text.Append(' ');
			for (int spalte = 0; spalte < 9; spalte++)
			{
				text.Append(' ').Append(zellen[zeile, spalte] ?? ".");
			}
			text.AppendLine();
		}
		text.AppendLine("  0 1 2 3 4 5 6 7 8");
		return text.ToString();
	}
}
