/*
 * Tests the online leaderboard, the menu's periodic online check and the rules of Highscoreliste.
 * The server's list is written as pipe-separated lines to Sitzung.ServerDatei, and
 * Sitzung.ServerAus and ServerAn switch whether the server answers. The screen tests read ranks,
 * names and the highlight from Host.Drawn and page with the arrow icons. The Highscoreliste tests
 * work on fresh instances: they sort, look up positions, insert entries and save or load type 0
 * lists through PlayerPrefs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// Die Online-Bestenliste, die Online-Prüfung des Menüs und Highscorelistes Regeln.
/// </summary>
public class HighscoreTests
{
	/// <summary>
	/// Legt die Liste des Servers fest: S1 bis S30 mit 990, 980, ... Punkten, und den Spieler mit
	/// seinen Punkten dazwischen.
	/// </summary>
	static void ServerListe(string name, int punkte, string devID)
	{
		List<string> zeilen = new List<string>();
		// S1 to S30 get 990 down to 700 points in steps of 10. The test below shows the third
		// field as a percentage.
		for (int i = 1; i <= 30; i++) { zeilen.Add("S" + i + "|" + (1000 - i * 10) + "|50|2026-01-01|d" + i); }
		// The player's line is appended after all others, out of order, so the game must sort the
		// list itself. With a null name, only the thirty S entries are written.
		if (name != null) { zeilen.Add(name + "|" + punkte + "|60|2026-01-01|" + devID); }
		File.WriteAllLines(Sitzung.ServerDatei, zeilen);
	}

	/// <summary>
	/// Die Ränge, die die Liste gerade zeigt ("13." ...), von oben nach unten.
	/// </summary>
	static List<string> Raenge()
	{
		// A rank is a label holding an integer followed by a dot. The ranks come back in draw
		// order.
		return Host.Drawn.Where(d => d.Kind == "Label" && d.Text != null && d.Text.EndsWith(".") && int.TryParse(d.Text.TrimEnd('.'), out _))
			.Select(d => d.Text).ToList();
	}

	/// <summary>
	/// Tippt auf das Bild (auch in seiner Hover-Form), z. B. den Pfeil IWIcon15.
	/// </summary>
	static void TippeBild(Sitzung s, string bild)
	{
		// "_hover" is stripped before comparing, so the icon is found even while hovered. Last
		// picks the most recently drawn match.
		DrawCommand ziel = Host.Drawn.Last(d => d.Kind == "Texture" && d.Texture != null && d.Texture.Replace("_hover", "") == bild);
		s.Wirt.Tippe(ziel.Rect.center.x, ziel.Rect.center.y);
		s.Befehle("wait 0.2");
	}

	[Fact]
	public void Online_Knoepfe_brauchen_den_Server_und_folgen_der_Pruefung_alle_10_Sekunden()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			// While the server is reachable, each of the three online buttons leads to its own
			// screen.
			s.Befehle("wait 1", "click Online spielen");
			Assert.Contains("Zufälliger Gegner", s.Bildschirm);
			s.Befehle("click Zurück", "click Bestenliste");
			Assert.Contains("Online-Bestenliste", s.Bildschirm);
			s.Befehle("click Zurück", "click Mehr Spiele", "wait 1");
			Assert.Contains("image top.png", s.Bildschirm);
			s.Befehle("click Hauptmenü");

			Sitzung.ServerAus();
			// Waiting ten seconds gives the check a chance to notice the server is gone. Splitting
			// on the alert text yields one more piece than there are alerts, so 3 means each
			// button showed "Keine Verbindung".
			s.Befehle("wait 10");
			string aus = s.Befehle("click Online spielen", "click Bestenliste", "click Mehr Spiele");
			Assert.Equal(3, aus.Split("dialog alert \"Keine Verbindung\"").Length - 1);
			Assert.Contains("button \"Zwei Spieler\"", s.Bildschirm);

			Sitzung.ServerAn();
			// OK closes the last alert, and another ten seconds let the check see the server
			// again.
			s.Befehle("answer OK", "wait 10", "click Online spielen");
			Assert.Contains("Zufälliger Gegner", s.Bildschirm);
		}
	}

	[Fact]
	public void Online_Liste_zeigt_12_Zeilen_ab_der_Seite_des_Spielers_und_blaettert()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			Datenpack datenpack = Sitzung.Komponente<Datenpack>("Datenpack(Clone)");
			// Rang 24, der letzte der zweiten Seite
			ServerListe("Anna", 765, datenpack.DeviceName);
			datenpack.TopScore = 765;
			s.Befehle("wait 1", "click Bestenliste", "click Online", "wait 1");

			Assert.Equal(Enumerable.Range(13, 12).Select(i => i + ".").ToList(), Raenge());
			string bild = s.Bildschirm;
			Assert.Contains("label \"Anna\"", bild);
			// Exactly one row carries the KlickLabelSel highlight, and its y matches rank 24,
			// which is Anna's row.
			Assert.Single(Host.Drawn, d => d.Texture == "KlickLabelSel");
			Assert.Single(Host.Drawn, d => d.Kind == "Label" && d.Text == "<");
			Assert.Equal(Host.Drawn.Single(d => d.Text == "24.").Rect.y, Host.Drawn.Single(d => d.Texture == "KlickLabelSel").Rect.y);

			// IWIcon15 pages back to ranks 1 to 12, and IWIcon16 returns to the page starting at
			// 13.
			TippeBild(s, "IWIcon15");
			Assert.Equal("1.", Raenge().First());
			Assert.Equal("12.", Raenge().Last());
			Assert.Contains("label \"S1\"", s.Bildschirm);
			TippeBild(s, "IWIcon16");
			Assert.Equal("13.", Raenge().First());

			s.Befehle("click Zurück");
			Assert.Contains("Online-Bestenliste", s.Bildschirm);
			s.Befehle("click Zurück");
			Assert.Contains("button \"Zwei Spieler\"", s.Bildschirm);
		}
	}

	[Fact]
	public void Hochgeladener_Eintrag_steht_beim_naechsten_Laden_an_seinem_Platz()
	{
		using (Sitzung s = new Sitzung())
		{
			ServerListe(null, 0, null);
			s.Anmelden("Bert");
			s.Befehle("wait 1", "click Bestenliste", "click Online", "wait 1");
			Assert.DoesNotContain("Bert", s.Bildschirm);
			s.Befehle("click Zurück");

			Datenpack datenpack = Sitzung.Komponente<Datenpack>("Datenpack(Clone)");
			Highscoreelement box = Sitzung.Komponente<Highscoreelement>("HighscoreBox");
			datenpack.TopScore = 955;
			// The upload runs as a coroutine on the HighscoreBox component, and the following wait
			// gives it time before the list is loaded again.
			box.StartCoroutine(box.SpeichereListeinInetText(box.inet, "Bert", 955, "40", datenpack.DeviceName));
			s.Befehle("wait 1", "click Online", "wait 1");

			// 990 980 970 960, dann Bert als Fünfter
			Assert.Equal(Host.Drawn.Single(d => d.Text == "5.").Rect.y, Host.Drawn.Single(d => d.Text == "Bert").Rect.y);
			// The highlight sits on rank 5, matching the uploaded name and the device id passed
			// with it.
			Assert.Equal(Host.Drawn.Single(d => d.Text == "5.").Rect.y, Host.Drawn.Single(d => d.Texture == "KlickLabelSel").Rect.y);
			Assert.Contains("label \"955\"", s.Bildschirm);
			Assert.Contains("label \"40 %\"", s.Bildschirm);
		}
	}

	/// <summary>
	/// Eine Liste mit den Punkten der Reihe nach in den ersten Plätzen, die übrigen leer (-1).
	/// </summary>
	static Highscoreliste Liste(params int[] punkte)
	{
		// The later checks rely on a new list having 1000 slots, index 0 to 999, with -1 as the
		// score of each slot left unset.
		Highscoreliste liste = new Highscoreliste();
		for (int i = 0; i < punkte.Length; i++)
		{
			liste.Element[i].m_Score = punkte[i];
			liste.Element[i].m_Name = "N" + punkte[i];
		}
		return liste;
	}

	[Fact]
	public void Sortieren_und_ListenPosition()
	{
		using (Sitzung s = new Sitzung())
		{
			Highscoreliste liste = Liste(30, 50, 10, 40);
			// False sorts the scores in descending order and true in ascending order, so the -1
			// slots end up last or first.
			liste.SortiereListe(false);
			Assert.Equal(new[] { 50, 40, 30, 10, -1 }, liste.Element.Take(5).Select(e => e.m_Score));
			Assert.Equal("N50", liste.Element[0].m_Name);
			liste.SortiereListe(true);
			Assert.Equal(new[] { -1, 10, 30, 40, 50 }, liste.Element.Skip(995).Select(e => e.m_Score));

			// Der Index des ersten Eintrags, den die Punkte erreichen: der eigene bei gleichen Punkten,
			// sonst der Platz für WertEintragen; vor dem Ersten 0, hinter allen der letzte Platz
			Assert.Equal(2, liste.ListenPosition(35, false));
			Assert.Equal("N50", liste.Element[0].m_Name);
			Assert.Equal(2, liste.ListenPosition(30, false));
			Assert.Equal(0, liste.ListenPosition(60, false));
			// No score reaches -5, so the result is the last slot, 999. In ascending order, 40 at
			// index 998 is the first entry that 35 reaches.
			Assert.Equal(999, liste.ListenPosition(-5, false));
			Assert.Equal(998, liste.ListenPosition(35, true));
			liste.WertEintragen(liste.ListenPosition(60, false), 60, "N60");
			Assert.Equal(new[] { 60, 50, 40 }, liste.Element.Take(3).Select(e => e.m_Score));

			liste.m_funktioniert = false;
			// With m_funktioniert false, ListenPosition returns 0 no matter the score.
			Assert.Equal(0, liste.ListenPosition(35, false));
		}
	}

	[Fact]
	public void WertEintragen_schiebt_nach_unten_und_der_Letzte_faellt_weg()
	{
		using (Sitzung s = new Sitzung())
		{
			Highscoreliste liste = Liste(50, 40, 30);
			liste.Element[999].m_Name = "Letzter";
			HighscoreEintrag vorletzter = liste.Element[998];
			// Inserting at 1 moves entries 1 to 998 down by one slot.
			Assert.True(liste.WertEintragen(1, 45, "Neu"));
			Assert.Equal(new[] { "N50", "Neu", "N40", "N30" }, liste.Element.Take(4).Select(e => e.m_Name));
			Assert.Equal(45, liste.Element[1].m_Score);
			// The entry object from index 998 now sits at 999, and the one that was at 999 is
			// dropped.
			Assert.Same(vorletzter, liste.Element[999]);
			Assert.DoesNotContain(liste.Element, e => e.m_Name == "Letzter");

			// An insert at the last index replaces that slot without moving anything.
			Assert.True(liste.WertEintragen(999, 1, "Ende"));
			Assert.Equal("Ende", liste.Element[999].m_Name);

			liste.m_funktioniert = false;
			// With m_funktioniert false, the insert returns false and the list stays unchanged.
			Assert.False(liste.WertEintragen(0, 99, "Nie"));
			Assert.Equal("N50", liste.Element[0].m_Name);
		}
	}

	[Fact]
	public void Lokale_Liste_vom_Typ_0_lebt_in_PlayerPrefs()
	{
		using (Sitzung s = new Sitzung())
		{
			Highscoreliste liste = Liste();
			liste.m_Typ = 0;
			liste.m_Name = "G4";
			// Zehn Plätze statt 1000: jedes Set schreibt die ganze Datei des PlayerPrefs-Ersatzes neu
			liste.Element = liste.Element.Take(10).ToArray();
			liste.LadeHighscore();
			// With nothing stored for "G4", every slot loads with 12000 points and one fixed
			// default name.
			Assert.All(liste.Element, e => Assert.Equal(12000, e.m_Score));
			Assert.Equal("brivania games", liste.Element[0].m_Name);

			liste.ResetHighscore(100, "Leer");
			liste.LadeHighscore();
			Assert.All(liste.Element, e => Assert.Equal("Leer", e.m_Name));

			liste.WertEintragen(0, 500, "Anna");
			liste.SpeichereHighscore();
			// Scores are stored per slot under the list name plus "_S" and the index, here
			// "G4_S0".
			Assert.Equal(500, PlayerPrefs.GetInt("G4_S0", 0));

			Highscoreliste neu = Liste();
			neu.m_Typ = 0;
			neu.m_Name = "G4";
			neu.LadeHighscore();
			// A second type 0 list with the same name loads the saved entries: the inserted one
			// first, then a slot from the reset.
			Assert.Equal(new[] { "Anna", "Leer" }, neu.Element.Take(2).Select(e => e.m_Name));
			Assert.Equal(new[] { 500, 100 }, neu.Element.Take(2).Select(e => e.m_Score));

			// Typ 1 speichert nichts in PlayerPrefs
			neu.m_Typ = 1;
			neu.m_Name = "T1";
			neu.SpeichereHighscore();
			// The default of -5 comes back, which shows no key was written for a type 1 list.
			Assert.Equal(-5, PlayerPrefs.GetInt("T1_S0", -5));
		}
	}
}
