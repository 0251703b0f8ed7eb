/*
 * Tests the local two-player game by driving a Sitzung with "drop", "pick", "key" and "answer"
 * commands and reading G4GameLogic, G4Steuerung and Spielbrett. Spiel sets the blocker count, star
 * count and time limit on the Datenpack before the round starts. The board is
 * Spielbrett.ChipPos[row, column], with 8 rows counted from the bottom, 9 columns and values 0
 * empty, 1 red, 2 yellow, 3 blocker and 4 star. ZeilenSpeicher holds each column's next free row,
 * and 8 means full. Stelle, Gewinner and Verschiebe write the board directly, so Pruefen_Gewinner
 * and the shift after a star can be checked without playing moves.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Das Spiel zu zweit an einem Gerät (Menü "Zwei Spieler"): Runden, Einwurf, Sieg und
/// Unentschieden, der Stern, der Zeitablauf und das Spielmenü. Dazu die Regeln von
/// Pruefen_Gewinner und die Verschiebung nach dem Stern an gestellten Brettern.
/// Mit Random.InitState(7) liegt bei 6 Blockern und Stern: Stern (7,5), Blocker (0,3), (0,7),
/// (5,0), (6,4), (7,4), (7,7); Rot beginnt.
/// </summary>
public class LokalesSpielTests
{
	static Sitzung Spiel(int blocker, int stern, int zeit)
	{
		Sitzung s = new Sitzung();
		s.Anmelden("Anna");
		Datenpack datenpack = Sitzung.Komponente<Datenpack>("Datenpack(Clone)");
		// These values must be set before "Zwei Spieler" is clicked, since the round reads them
		// when it starts. The two-second wait lets the blockers and stars be placed.
		datenpack.Blocker = blocker;
		datenpack.Speziall = stern;
		datenpack.Zeit = zeit;
		s.Befehle("click Zwei Spieler", "wait 2");
		return s;
	}

	/// <summary>
	/// These properties look the component up on every access instead of holding a reference.
	/// </summary>
	static G4GameLogic Logik { get { return Sitzung.Komponente<G4GameLogic>("_Main"); } }
	static G4Steuerung Steuerung { get { return Sitzung.Komponente<G4Steuerung>("_Main"); } }
	static Spielbrett Brett { get { return Sitzung.Komponente<Spielbrett>("Feld"); } }

	static void Einwuerfe(Sitzung s, params int[] spalten)
	{
		// After each drop, the two-second wait lets the chip land and the turn pass before the
		// next command.
		foreach (int spalte in spalten) { s.Befehle("drop " + spalte, "wait 2"); }
	}

	static int Anzahl(int wert)
	{
		int n = 0;
		foreach (int feld in Brett.ChipPos) { if (feld == wert) { n++; } }
		return n;
	}

	/// <summary>
	/// Die Spalte von unten nach oben: R rot, Y gelb, # Blocker, * Stern, . leer.
	/// </summary>
	static string Spalte(int spalte)
	{
		string zeichen = ".RY#*";
		string text = string.Empty;
		// Each cell value indexes ".RY#*", so 0 to 4 become characters, listed from row 0 at the
		// bottom upward.
		for (int zeile = 0; zeile < 8; zeile++) { text += zeichen[Brett.ChipPos[zeile, spalte]]; }
		return text;
	}

	/// <summary>
	/// Steuerung.Zeit is a deadline on the Time.time clock, so this gives the seconds left in the
	/// turn.
	/// </summary>
	static float Restzeit { get { return Steuerung.Zeit - Time.time; } }

	/// <summary>
	/// This reads the x rotation of "polySurface108", which the revanche tilts to 90 and back to 0.
	/// </summary>
	static float Ablage { get { return GameObject.Find("polySurface108").transform.localEulerAngles.x; } }

	[Fact]
	public void Runde_legt_Blocker_und_Stern_und_die_Revanche_raeumt_ab_mit_dem_anderen_Anfang()
	{
		using (Sitzung s = Spiel(6, 1, 15))
		{
			Assert.Equal(6, Anzahl(3));
			Assert.Equal(1, Anzahl(4));
			Assert.Equal(4, Brett.ChipPos[7, 5]);
			Assert.Equal(6, Regex.Matches(Gastgeber.Brett(), "#").Count);
			Assert.Equal(1, Logik.Player);
			// With 15 s per turn and 2 s already waited, 12 to 14 seconds remain and the label
			// shows 13.
			Assert.InRange(Restzeit, 12f, 14f);
			Assert.Contains("label \"13\"", s.Bildschirm);

			// Red plays column 1 four times while yellow plays column 2, so red's fourth chip
			// completes a vertical line.
			Einwuerfe(s, 1, 2, 1, 2, 1, 2, 1);
			Assert.Contains("label \"Rot hat gewonnen!\"", s.Bildschirm);
			s.Befehle("click Revanche", "wait 1");
			Assert.Equal(90f, Ablage, 1);
			s.Befehle("wait 4");
			Assert.Equal(0f, Ablage, 1);
			Assert.Equal(1, Logik.Spielphase);
			// The revanche starts with yellow, player 2, after red started the first round.
			Assert.Equal(2, Logik.Player);
			Assert.Equal(6, Anzahl(3));
			Assert.Equal(1, Anzahl(4));
			string brett = Gastgeber.Brett();
			Assert.DoesNotContain("R", brett);
			Assert.Equal(6, Regex.Matches(brett, "#").Count);
			Assert.Single(Regex.Matches(brett, "\\*"));
		}
	}

	[Fact]
	public void Zwei_Sterne_kommen_beide_aufs_Brett_neben_allen_Blockern()
	{
		using (Sitzung s = Spiel(6, 2, 30))
		{
			Assert.Equal(new int[] { 6, 2 }, new int[] { Anzahl(3), Anzahl(4) });
			Assert.Equal(2, Regex.Matches(Gastgeber.Brett(), "\\*").Count);
		}
	}

	[Fact]
	public void Einwurf_landet_auf_Blockern_der_Zug_wechselt_und_volle_Spalte_nimmt_nichts()
	{
		using (Sitzung s = Spiel(6, 1, 30))
		{
			Einwuerfe(s, 3);
			// Column 3 has a blocker at row 0, so red's chip rests on it at row 1.
			Assert.Equal("#R......", Spalte(3));
			Assert.Equal(2, Logik.Player);
			// Spalte 4 trägt oben zwei Blocker: nach sechs Chips ist sie voll.
			Einwuerfe(s, 4, 4, 4, 4, 4, 4);
			Assert.Equal("YRYRYR##", Spalte(4));
			Assert.Equal(8, Brett.ZeilenSpeicher[4]);
			Assert.Equal(2, Logik.Player);
			// A drop into the full column changes neither the board nor the player, and the phase
			// stays 1.
			Einwuerfe(s, 4);
			Assert.Equal("YRYRYR##", Spalte(4));
			Assert.Equal(2, Logik.Player);
			Assert.Equal(1, Logik.Spielphase);
			// This is the bottom row: blockers in columns 3 and 7, with yellow's first chip in
			// column 4.
			Assert.Contains("  . . . # Y . . # .", Gastgeber.Brett());
		}
	}

	[Fact]
	public void Vier_in_einer_Reihe_nennt_den_Sieger_und_fuehrt_zurueck_ins_Menue()
	{
		using (Sitzung s = Spiel(0, 0, 99))
		{
			Einwuerfe(s, 0, 1, 0, 1, 0, 1, 0);
			string bild = s.Bildschirm;
			Assert.Contains("label \"Rot hat gewonnen!\"", bild);
			Assert.Contains("button \"Revanche\"", bild);
			s.Befehle("click Hauptmenü", "wait 1");
			Assert.Equal("G4_Ingame", Host.LoadedScene);
			Assert.Contains("button \"Zwei Spieler\"", s.Bildschirm);
		}
	}

	[Fact]
	public void Stern_laesst_einen_Chip_des_Gegners_nehmen_und_die_Spalte_faellt_nach()
	{
		using (Sitzung s = Spiel(6, 1, 30))
		{
			// The eighth chip, yellow's, reaches the star at row 7 of column 5, which opens phase
			// 5.
			Einwuerfe(s, 5, 5, 5, 5, 5, 5, 5, 5);
			Assert.Equal(5, Logik.Spielphase);
			Assert.Contains("label \"Gelb, nimm einen Chip von Rot!\"", s.Bildschirm);
			// Ein eigener Chip lässt sich nicht nehmen.
			s.Befehle("pick 1 5");
			Assert.Equal(5, Logik.Spielphase);
			// "pick 2 5" takes red's chip at row 2 of column 5. The chips above it slide down one
			// row, so R Y R Y R Y R Y becomes R Y Y R Y R Y with row 7 empty.
			s.Befehle("pick 2 5", "wait 1");
			Assert.Equal("RYYRYRY.", Spalte(5));
			Assert.Equal(7, Brett.ZeilenSpeicher[5]);
			Assert.Equal(1, Logik.Spielphase);
			Assert.Equal(1, Logik.Player);
			string brett = Gastgeber.Brett();
			Assert.DoesNotContain("*", brett);
			// Row 7 keeps its blockers in columns 4 and 7 but no longer the star. Row 6 now holds
			// the yellow chip that slid down.
			Assert.Contains("  . . . . # . . # .", brett);
			Assert.Contains("  . . . . # Y . . .", brett);
		}
	}

	[Fact]
	public void Zeitablauf_wirft_in_die_Spalte_unter_dem_Zeiger_oder_daneben_und_99_heisst_ohne_Uhr()
	{
		using (Sitzung s = Spiel(0, 0, 15))
		{
			Einwuerfe(s, 5);
			s.Befehle("wait 17");
			// Yellow's time runs out after 17 of 15 seconds, and its chip falls into column 5,
			// where the pointer was left.
			Assert.Equal("RY......", Spalte(5));
			Einwuerfe(s, 5, 5, 5, 5, 5, 5);
			Assert.Equal(8, Brett.ZeilenSpeicher[5]);
			s.Befehle("wait 17");
			// With column 5 full, the chip for the expired turn lands on row 0 of a neighbouring
			// column, 4 or 6.
			Assert.True(Brett.ChipPos[0, 4] == 1 || Brett.ChipPos[0, 6] == 1, Gastgeber.Brett());
		}
		using (Sitzung s = Spiel(0, 0, 99))
		{
			s.Befehle("wait 120");
			Assert.Equal(0, Anzahl(1) + Anzahl(2));
			Assert.Equal(1, Logik.Spielphase);
			// With a limit of 99, no chip is placed in 120 seconds and no countdown number is
			// drawn.
			Assert.DoesNotMatch("label \"-?\\d+\"", s.Bildschirm);
		}
	}

	[Fact]
	public void Zeitablauf_ueber_voller_Spalte_findet_auch_die_letzte_freie_am_anderen_Rand()
	{
		using (Sitzung s = Spiel(0, 0, 15))
		{
			Einwuerfe(s, 0);
			// Every column but 8 is marked full, so yellow's timed-out chip can only go to the far
			// right edge.
			for (int spalte = 0; spalte < 8; spalte++) { Brett.ZeilenSpeicher[spalte] = 8; }
			s.Befehle("wait 18");
			// This is yellow's chip at row 0, column 8.
			Assert.Equal(2, Brett.ChipPos[0, 8]);
		}
	}

	[Fact]
	public void Escape_oeffnet_nach_Rueckfrage_das_Spielmenue_das_die_Uhr_anhaelt()
	{
		using (Sitzung s = Spiel(0, 0, 15))
		{
			s.Befehle("key Escape", "answer Abbrechen");
			Assert.DoesNotContain("button \"Weiter\"", s.Bildschirm);
			s.Befehle("key Escape");
			Assert.Contains("dialog alert \"Spielmenü\"", s.Bildschirm);
			s.Befehle("answer Öffnen");
			Assert.Contains("button \"Weiter\"", s.Bildschirm);
			// While the game menu is open, the remaining time stays within one second over a
			// five-second wait.
			float rest = Restzeit;
			s.Befehle("wait 5");
			Assert.InRange(Restzeit, rest - 1f, rest + 1f);
			// Weiter liegt über dem Brett und darf keinen Chip werfen.
			s.Befehle("click Weiter", "wait 1");
			Assert.DoesNotContain("button \"Weiter\"", s.Bildschirm);
			Assert.Equal(0, Anzahl(1));
			Assert.Equal(1, Logik.Spielphase);
			// After Weiter, the clock runs again: one more second of waiting takes 0.5 to 3
			// seconds off.
			Assert.InRange(Restzeit, rest - 3f, rest - 0.5f);
			s.Befehle("key Escape", "answer Öffnen", "click Hauptmenü", "wait 1");
			Assert.Equal("G4_Ingame", Host.LoadedScene);
		}
	}

	/// <summary>
	/// Stellt das Brett (Zeile 7 zuerst). Eine Spalte ohne leeres Feld zählt als voll.
	/// </summary>
	static void Stelle(params string[] zeilen)
	{
		// Each column's pointer is set to 0 if any cell in it is empty, whatever row that gap is
		// in. GewinnerChip and Win are cleared so earlier checks leave no marks.
		for (int spalte = 0; spalte < 9; spalte++)
		{
			Brett.ZeilenSpeicher[spalte] = 8;
			for (int zeile = 0; zeile < 8; zeile++)
			{
				int feld = ".RY#*".IndexOf(zeilen[7 - zeile][spalte]);
				Brett.ChipPos[zeile, spalte] = feld;
				Logik.GewinnerChip[zeile, spalte] = 0;
				if (feld == 0) { Brett.ZeilenSpeicher[spalte] = 0; }
			}
		}
		Logik.Win = 0;
	}

	static int Gewinner(params string[] zeilen)
	{
		Stelle(zeilen);
		// In these tests, Win reads 1 for red, 2 for yellow, 3 for a draw and 0 when nothing is
		// decided.
		Logik.Pruefen_Gewinner();
		return Logik.Win;
	}

	static string[] Leer(int zeile, string inhalt)
	{
		string[] zeilen = new string[8];
		for (int i = 0; i < 8; i++) { zeilen[i] = "........."; }
		// The row number counts from the bottom, while the array lists the top row first.
		zeilen[7 - zeile] = inhalt;
		return zeilen;
	}

	[Fact]
	public void Pruefen_Gewinner_findet_Reihen_in_jeder_Richtung_bis_an_den_Rand()
	{
		using (Sitzung s = Spiel(0, 0, 99))
		{
			// These cases are a row of four at the right edge of row 7, a column of four in column
			// 8 at the top, and diagonals running both ways into the corners.
			Assert.Equal(1, Gewinner(Leer(7, ".....RRRR")));
			Assert.Equal(2, Gewinner("........Y", "........Y", "........Y", "........Y", ".........", ".........", ".........", "........."));
			Assert.Equal(1, Gewinner("........R", ".......R.", "......R..", ".....R...", ".........", ".........", ".........", "........."));
			Assert.Equal(2, Gewinner("Y........", ".Y.......", "..Y......", "...Y.....", ".........", ".........", ".........", "........."));
			Assert.Equal(2, Gewinner(".........", ".........", ".........", ".........", ".....Y...", "......Y..", ".......Y.", "........Y"));
			// The blocker in column 3 splits the reds, and the gap in column 7 does too, so there
			// are no four in a row.
			Assert.Equal(0, Gewinner(Leer(0, "RRR#RRR.R")));
			Assert.Equal(3, Logik.Spielphase);
			// The blockers under the four reds do not count. Only the four winning cells are
			// marked, including the top-left cell [7, 0].
			Assert.Equal(1, Gewinner("R........", "R........", "R........", "R........", "#........", "#........", "#........", "#........"));
			int markiert = 0;
			foreach (int feld in Logik.GewinnerChip) { markiert += feld; }
			Assert.Equal(4, markiert);
			Assert.Equal(1, Logik.GewinnerChip[7, 0]);
		}
	}

	[Fact]
	public void Pruefen_Gewinner_volles_Brett_und_zwei_Farben_zugleich_sind_unentschieden()
	{
		using (Sitzung s = Spiel(0, 0, 99))
		{
			// Paare wechseln in der Zeile, die Farben von Zeile zu Zeile: nirgends vier gleiche.
			string[] voll = new string[8];
			for (int zeile = 0; zeile < 8; zeile++)
			{
				// Pairs alternate within a row and rows swap colours, so no line of four forms
				// anywhere on the full board.
				voll[zeile] = zeile % 2 == 0 ? "RRYYRRYYR" : "YYRRYYRRY";
			}
			Assert.Equal(3, Gewinner(voll));
			// Six reds in the top row win even though the board is full.
			voll[7] = "RRRRRRYYR";
			Assert.Equal(1, Gewinner(voll));
			// A row holding both RRRR and YYYY is scored as a draw.
			Assert.Equal(3, Gewinner(Leer(0, "RRRR.YYYY")));
			// The short wait lets the draw message be drawn.
			s.Befehle("wait 0.1");
			Assert.Contains("label \"Unentschieden!\"", s.Bildschirm);
		}
	}

	/// <summary>
	/// Stellt Spalte 4 (von unten) mit dem Zeiger darüber, wie ihn der Einwurf lässt, nimmt den
	/// Chip in der Zeile heraus wie Phase 7 und gibt die Spalte und ihren Zeiger zurück.
	/// </summary>
	static string Verschiebe(string spalte, int zeile)
	{
		// frei is the row just above the top non-empty cell, which is also where the drop pointer
		// would stand.
		int frei = spalte.TrimEnd('.').Length;
		for (int i = 0; i < 8; i++) { Brett.ChipPos[i, 4] = ".RY#*".IndexOf(spalte[i]); }
		Brett.ZeilenSpeicher[4] = frei;
		Steuerung.Speziall_x = zeile;
		Steuerung.Speziall_y = 4;
		Brett.SpeziallChip_x_Max = frei;
		// The calls run in this order: move the chips, clear the top, then recompute the pointer.
		// For example, removing row 1 from "RY#RY" gives "RR#Y" with pointer 4: the blocker stays
		// in place and the chips skip over it.
		Brett.NeueChipPos();
		Brett.ChipObenNullSetzen();
		Brett.ZeilenSpeicherUpdate();
		return Spalte(4) + " " + Brett.ZeilenSpeicher[4];
	}

	[Fact]
	public void Sternverschiebung_nimmt_den_richtigen_Chip_und_schliesst_ueber_Blockern()
	{
		using (Sitzung s = Spiel(0, 0, 99))
		{
			Assert.Equal("RR#Y.... 4", Verschiebe("RY#RY...", 1));
			Assert.Equal("Y#R#.... 4", Verschiebe("R#Y#R...", 0));
			// Removing row 0 under a top blocker leaves row 6 empty, and the pointer is 6.
			Assert.Equal("YRYRYR.# 6", Verschiebe("RYRYRYR#", 0));
			// After the shift, the gap under the blocker at row 2 counts as free, so the pointer
			// is 1.
			Assert.Equal("Y.#..... 1", Verschiebe("RY#.....", 0));
			Assert.Equal("RY...... 2", Verschiebe("RYR.....", 2));

			// Phase 7 mit gestelltem Brett: der nachrutschende Chip schließt eine Reihe.
			Stelle(Leer(0, "RRRY....."));
			// Red now sits on yellow in column 3. Removing the yellow chip at row 0 in phase 7
			// lets red slide down next to the three reds in row 0.
			Brett.ChipPos[1, 3] = 1;
			Brett.ZeilenSpeicher = new int[] { 1, 1, 1, 2, 0, 0, 0, 0, 0 };
			Steuerung.Speziall_x = 0;
			Steuerung.Speziall_y = 3;
			Logik.Spielphase = 7;
			s.Befehle("wait 0.1");
			Assert.Equal("R.......", Spalte(3));
			Assert.Equal(1, Brett.ZeilenSpeicher[3]);
			Assert.Equal(1, Logik.Win);
			Assert.Contains("label \"Rot hat gewonnen!\"", s.Bildschirm);
		}
	}
}
