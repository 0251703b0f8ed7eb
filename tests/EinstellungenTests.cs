/*
 * Tests the settings, texts, player name and the answers to the native dialogs by driving a
 * Sitzung with text commands such as "wait", "click", "answer" and "key". Each test then checks
 * the Datenpack and G4Sprache components, PlayerPrefs and the drawn screen text. Tests about
 * persistence run two sessions in a row: the first session's Einstellungen value is passed to a
 * second Sitzung started in scene "G4_Ingame", so a value only passes if it survives that restart.
 * Hoch finds the up arrow that belongs to a labelled field and taps it.
 */
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// Einstellungen, Texte, Spielername und die Antworten der nativen Dialoge (Datenpack, G4Sprache).
/// </summary>
public class EinstellungenTests
{
	/// <summary>
	/// The component is looked up on every call instead of being kept in a field, so each call
	/// reaches whatever Sitzung.Komponente finds in the session running at that moment.
	/// </summary>
	static Datenpack Daten() { return Sitzung.Komponente<Datenpack>("Datenpack(Clone)"); }

	static G4Sprache Sprache() { return Sitzung.Komponente<G4Sprache>("Datenpack(Clone)"); }

	// Tippt den oberen Pfeil des Wählfelds, dessen Text so beginnt, und wartet das Klickintervall ab.
	static void Hoch(Sitzung s, string feld)
	{
		DrawCommand text = s.Wirt.Finde(feld);
		// The arrow is matched to the field only through exact equality of Rect.y, so it must be
		// drawn at the same top coordinate as the label. If several fields share a row, Find takes
		// the first IWIcon15 drawn.
		DrawCommand pfeil = Host.Drawn.Find(d => d.Texture == "IWIcon15" && d.Rect.y == text.Rect.y);
		s.Wirt.Tippe(pfeil.Rect.center.x, pfeil.Rect.center.y);
		s.Befehle("wait 0.5");
	}

	// --- Die Aufgaben vom Start aus ---

	[Fact]
	public void Erster_Start_fragt_den_Namen_und_der_naechste_nicht()
	{
		string datei;
		using (Sitzung s = new Sitzung())
		{
			s.Befehle("wait 1");
			// After one second on a first start, the name dialog is the open native dialog.
			Assert.Equal("Dein Name", EtceteraAndroid.OpenDialog.Title);
			s.Befehle("answer OK Anna");
			Assert.Equal("Anna", Daten().Spieler1);
			// The settings value is read before the using block disposes the session, and it seeds
			// the second start.
			datei = s.Einstellungen;
		}
		using (Sitzung s = new Sitzung("G4_Ingame", datei))
		{
			s.Befehle("wait 1");
			// With a name already stored, no dialog opens on the second start.
			Assert.Null(EtceteraAndroid.OpenDialog);
			Assert.Equal("Anna", Daten().Spieler1);
		}
	}

	[Fact]
	public void Abgebrochene_Namensabfrage_laesst_Strich_und_kommt_wieder()
	{
		string datei;
		using (Sitzung s = new Sitzung())
		{
			s.Befehle("wait 1", "answer Abbrechen");
			Assert.Equal("-", Daten().Spieler1);
			datei = s.Einstellungen;
		}
		using (Sitzung s = new Sitzung("G4_Ingame", datei))
		{
			s.Befehle("wait 1");
			// Because the name is still "-", the name dialog comes back on the next start.
			Assert.Equal("Dein Name", EtceteraAndroid.OpenDialog.Title);
			// OK mit leerem Feld zählt wie abgebrochen.
			s.Befehle("answer OK");
			Assert.Equal("-", Daten().Spieler1);
			// GetString is given "-" as its default, so this holds whether "-" was stored or the
			// key was never written.
			Assert.Equal("-", PlayerPrefs.GetString("Spieler1", "-"));
		}
	}

	[Fact]
	public void Spieleinstellungen_bleiben_nach_dem_Neustart_in_der_gewaehlten_Sprache()
	{
		string datei;
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Optionen/Hilfe", "click Spieleinstellungen");
			string bild = s.Bildschirm;
			// These are the labels of a first start. Each one is used below as the text that
			// locates its arrow.
			foreach (string text in new string[] { "Blocker 4", "Zeit: 30 s", "Sternchip: An", "Ton: An", "Sprache: Deutsch" })
			{
				Assert.Contains("label \"" + text + "\"", bild);
			}
			// One tap per field moves Blocker 4 to 6, Zeit 30 s to Off, Sternchip An to Off, Ton
			// An to Signal only and Sprache Deutsch to English.
			Hoch(s, "Blocker 4");
			Hoch(s, "Zeit: 30 s");
			Hoch(s, "Sternchip: An");
			Hoch(s, "Ton: An");
			Hoch(s, "Sprache: Deutsch");
			s.Befehle("click Zurück");
			// The menu is English right after Zurück, so the language switch takes effect without
			// a restart.
			Assert.Contains("button \"Game settings\"", s.Bildschirm);
			datei = s.Einstellungen;
		}
		using (Sitzung s = new Sitzung("G4_Ingame", datei))
		{
			s.Befehle("wait 1", "click Options/Help", "click Game settings");
			string bild = s.Bildschirm;
			foreach (string text in new string[] { "Blockers 6", "Time: Off", "Star chip: Off", "Sound: Signal only", "Language: English" })
			{
				Assert.Contains("label \"" + text + "\"", bild);
			}
			Datenpack d = Daten();
			// The displayed choices map to stored numbers: 6 blockers, Off as Zeit 99, star chip 0
			// and Signal only as Sound 2.
			Assert.Equal(new int[] { 6, 99, 0, 2 }, new int[] { d.Blocker, d.Zeit, d.Speziall, d.Sound });
		}
	}

	[Fact]
	public void Einstellungen_Name_aendern_Regeln_und_Feedback()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Optionen/Hilfe", "click Name ändern");
			// The rename dialog opens with the current name already in its text field.
			Assert.Equal("Anna", EtceteraAndroid.OpenDialog.Text);
			s.Befehle("answer OK Berta");
			Assert.Equal("Berta", Daten().Spieler1);
			// The new name reaches PlayerPrefs at once, not only when the session ends.
			Assert.Equal("Berta", PlayerPrefs.GetString("Spieler1", "-"));

			s.Befehle("click Hilfe");
			// Hilfe switches the Menue component on "_Main" to screen 7.
			Assert.Equal(7, Sitzung.Komponente<Menue>("_Main").Schirm);
			Assert.Contains("label \"Bringe vier Chips deiner Farbe in eine Reihe", s.Bildschirm);
			string ausgabe = s.Befehle("click Zurück", "click Feedback senden");
			// Feedback writes an email command to the output. Its subject contains
			// SystemInfo.deviceModel, and its body is text 103 with each newline escaped as a
			// backslash-n, followed by Environment.NewLine.
			Assert.Contains("email to=4coins@gamestudio.example subject=4coins " + SystemInfo.deviceModel + " body=" + Sprache().Ausgabe_Text(103).Replace("\n", "\\n") + System.Environment.NewLine, ausgabe);
		}
	}

	[Fact]
	public void Beenden_fragt_erst_und_beendet_dann()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Beenden");
			Assert.Equal("Spiel beenden", EtceteraAndroid.OpenDialog.Title);
			s.Befehle("answer Abbrechen");
			// Cancelling the quit question leaves QuitRequested false, and Escape opens the same
			// question again.
			Assert.False(Host.QuitRequested);
			s.Befehle("key Escape");
			Assert.Equal("Spiel beenden", EtceteraAndroid.OpenDialog.Title);
			s.Befehle("answer Beenden");
			Assert.True(Host.QuitRequested);
		}
	}

	[Fact]
	public void Statistik_zeigt_die_Zahlen_aus_Datenpack_und_Reset_stellt_die_Punkte_her()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			Datenpack d = Daten();
			// The figures are set directly on the Datenpack before the statistics screen opens.
			// For example, 7 wins in 12 games gives 58.33, shown as 58, and 29 points gives level
			// 3.
			d.Siege = 7; d.Niederlagen = 4; d.Unentschieden = 1; d.Spiele = 12; d.Punkte = 29; d.TopScore = 60;
			s.Befehle("wait 1", "click Bestenliste", "click Statistik");
			string bild = s.Bildschirm;
			foreach (string text in new string[] { "Siege\\n7", "Niederlagen\\n4", "Unentschieden\\n1", "Level / Punkte\\n3 / 29", "Siegquote / Rekord\\n58 % / 60" })
			{
				Assert.Contains("label \"" + text + "\"", bild);
			}
			s.Befehle("click Reset");
			// Reset sets Punkte to the record of 60 and stores both values, after which the level
			// reads 4 and the button disappears.
			Assert.Equal(60, d.Punkte);
			Assert.Equal(60, PlayerPrefs.GetInt("Punkte", 0));
			Assert.Equal(60, PlayerPrefs.GetInt("TopScore", 0));
			Assert.Contains("Level / Punkte\\n4 / 60", s.Bildschirm);
			Assert.DoesNotContain("\"Reset\"", s.Bildschirm);

			// Kein Reset bei genau der Hälfte und unter 50 Punkten Rekord.
			d.Punkte = 30;
			// The short wait lets the statistics screen redraw after its fields were changed
			// directly.
			s.Befehle("wait 0.1");
			Assert.DoesNotContain("\"Reset\"", s.Bildschirm);
			d.Punkte = 10; d.TopScore = 49;
			s.Befehle("wait 0.1");
			Assert.DoesNotContain("\"Reset\"", s.Bildschirm);
			d.TopScore = 50;
			s.Befehle("wait 0.1");
			// With 10 points and a record of exactly 50, the button is shown again, so 50 is the
			// lowest record at which Reset appears.
			Assert.Contains("button \"Reset\"", s.Bildschirm);
		}
	}

	// --- Die Antworten der übrigen Dialoge ---

	[Fact]
	public void Suchname_startet_das_Onlinespiel()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("wait 1", "click Online spielen", "click Spieler suchen", "answer Abbrechen");
			// Cancelling the search dialog leaves PromtFeld at 0.
			Assert.Equal(0, Daten().PromtFeld);
			s.Befehle("click Spieler suchen", "answer Suchen Bob", "wait 1");
			// Answering Suchen with a name stores it as SuchName, loads scene FourCoins and sets
			// Netzwerkspielan.
			Assert.Equal("Bob", PlayerPrefs.GetString("SuchName", string.Empty));
			Assert.Equal("FourCoins", Host.LoadedScene);
			Assert.True(Daten().Netzwerkspielan);
		}
	}

	// --- Die Regeln dahinter ---

	[Fact]
	public void Config_Read_und_Config_Write_ueberstehen_einen_Neustart()
	{
		string datei;
		using (Sitzung s = new Sitzung())
		{
			// Werte eines ersten Starts
			Datenpack d = Daten();
			// These are the values of a first start, before anything is written.
			Assert.Equal(new object[] { "-", 4, 30, 1, 1, 0 }, new object[] { d.Spieler1, d.Blocker, d.Zeit, d.Speziall, d.Sound, d.Punkte });
			d.Spieler1 = "Anna"; d.Blocker = 2; d.Speziall = 0; d.Punkte = 120; d.TopScore = 300; d.LimitSpiele = 3;
			d.Siege = 5; d.Unentschieden = 2; d.Niederlagen = 6; d.Spiele = 13; d.SuchName = "Bob"; d.DeviceName = "Geraet1";
			d.Zeit = 15; d.Sound = 0;
			// Config_Write runs for every index from 0 to 17, which together persist all fields
			// checked after the restart.
			for (int i = 0; i < 18; i++) { d.Config_Write(i); }
			datei = s.Einstellungen;
		}
		using (Sitzung s = new Sitzung("G4_Ingame", datei))
		{
			Datenpack d = Daten();
			// All fourteen values come back in the second session, which reads the file handed
			// over from the first.
			Assert.Equal(new object[] { "Anna", 2, 0, 120, 300, 3, 5, 2, 6, 13, "Bob", "Geraet1", 15, 0 },
				new object[] { d.Spieler1, d.Blocker, d.Speziall, d.Punkte, d.TopScore, d.LimitSpiele, d.Siege, d.Unentschieden, d.Niederlagen, d.Spiele, d.SuchName, d.DeviceName, d.Zeit, d.Sound });
		}
	}

	[Fact]
	public void Siegquote_Rekord_und_Level_folgen_den_Zahlen()
	{
		using (Sitzung s = new Sitzung())
		{
			Datenpack d = Daten();
			// Siegquote: ohne Spiele 0, sonst abgerundet
			Assert.Equal("0", d.GetSiegQuote());
			d.Siege = 7; d.Spiele = 12;
			Assert.Equal("58", d.GetSiegQuote());
			d.Siege = 3; d.Spiele = 3;
			Assert.Equal("100", d.GetSiegQuote());

			// Rekord: nur echt mehr Punkte zählen
			d.TopScore = 100; d.Punkte = 100;
			// Equal points return false. Lower points also return false and leave TopScore
			// unchanged.
			Assert.False(d.PruefeTop());
			d.Punkte = 90;
			Assert.False(d.PruefeTop());
			Assert.Equal(100, d.TopScore);
			d.Punkte = 101;
			// Only 101 against 100 counts as a new record, and it is copied into TopScore at once.
			Assert.True(d.PruefeTop());
			Assert.Equal(101, d.TopScore);

			// Level folgt den Punkten auf der Leiter von G4GameLogic
			int[,] leiter = { { -999, 1 }, { 9, 1 }, { 10, 2 }, { 120, 6 }, { 1350, 14 }, { 5000, 20 } };
			// Each row pairs points with the expected level. Negative points such as -999 still
			// give level 1, and the ladder reaches 20 at 5000.
			for (int i = 0; i < leiter.GetLength(0); i++)
			{
				d.Punkte = leiter[i, 0];
				Assert.Equal(leiter[i, 1], d.Level);
			}
		}
	}

	[Fact]
	public void Sprache_gilt_fuer_alle_Texte_und_bleibt_gespeichert()
	{
		// Jede Nummer, nach der der Code fragt
		int[] nummern = { 1, 2, 3, 4, 5, 8, 9, 10, 11, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 40, 43, 44, 45, 49,
			50, 51, 52, 53, 54, 55, 56, 57, 58, 68, 69, 70, 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 83, 84, 85, 86, 88, 89, 90, 91, 92, 93, 94, 95, 96, 97,
			98, 99, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 116, 117, 118, 119 };
		string datei;
		using (Sitzung s = new Sitzung())
		{
			G4Sprache sprache = Sprache();
			// The German texts are collected before the language changes, so each number is
			// checked in both languages.
			string[] deutsch = System.Array.ConvertAll(nummern, sprache.Ausgabe_Text);
			sprache.Sprache_Aendern(1);
			// The English texts are read from the G4Sprache on "_Main", so a switch made on the
			// Datenpack object must also reach this component.
			G4Sprache andere = Sitzung.Komponente<G4Sprache>("_Main");
			for (int i = 0; i < nummern.Length; i++)
			{
				Assert.False(string.IsNullOrEmpty(deutsch[i]), "Text " + nummern[i]);
				Assert.False(string.IsNullOrEmpty(andere.Ausgabe_Text(nummern[i])), "Text " + nummern[i]);
			}
			// In language 1, text 55 is "Quit".
			Assert.Equal("Quit", andere.Ausgabe_Text(55));
			datei = s.Einstellungen;
		}
		using (Sitzung s = new Sitzung("G4_Ingame", datei))
		{
			// After the restart, Sprach_ID is still 1 and the main menu is drawn in English.
			Assert.Equal(1, Sprache().Sprach_ID);
			Assert.Contains("button \"Two players\"", s.Bildschirm);
		}
	}
}
