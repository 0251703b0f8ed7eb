using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Das Onlinespiel auf dem Photon-Ersatz: das Spiel gegen den Bot von Anfang bis Ende, die Suche
/// nach einem Spieler, das Spiel zwischen zwei Menschen über die RPC-Methoden von GameLogicNet und
/// die Wahl des Bots.
/// </summary>
public class OnlineTests
{
	static G4GameLogic Spiel { get { return Sitzung.Komponente<G4GameLogic>("_Main"); } }

	static Datenpack Daten { get { return Sitzung.Komponente<Datenpack>("Datenpack(Clone)"); } }

	/// <summary>
	/// Wartet, bis der Mensch (rot) am Zug ist, und lässt seinen Chip in die Spalte fallen.
	/// </summary>
	static void MenschZieht(Sitzung s, int spalte)
	{
		for (int i = 0; i < 40 && !(Spiel.Spielphase == 1 && Spiel.Player == 1); i++) { s.Befehle("wait 0.5"); }
		s.Befehle("wait 0.5", "drop " + spalte);
	}

	static void WarteAufErgebnis(Sitzung s)
	{
		for (int i = 0; i < 40 && Spiel.Spielphase != 4; i++) { s.Befehle("wait 0.5"); }
	}

	[Fact]
	public async Task Botspiel_endet_mit_Punkten_Statistik_und_Upload()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Online spielen", "click Zufälliger Gegner", "wait 3");
			Assert.Contains("label \"Warte auf einen Gegner ...\"", s.Bildschirm);
			Assert.NotNull(PhotonNetwork.room);
			// der Bot kommt 20 s nach dem Beitritt, nicht früher
			s.Befehle("wait 16");
			Assert.False(G4Steuerung.kiModus);
			s.Befehle("wait 4");
			Assert.True(G4Steuerung.kiModus);
			string bild = s.Bildschirm;
			Assert.Contains("label \"Ruth\"", bild);
			Assert.Contains("label \"Level 3 (56 Punkte)\"", bild);
			// Rot zieht, der Bot antwortet jedes Mal selbst; die Diagonale 0,5 bis 3,2 gewinnt.
			foreach (int spalte in new int[] { 4, 5, 4, 2, 6, 4, 3, 3, 2 }) { MenschZieht(s, spalte); }
			WarteAufErgebnis(s);
			bild = s.Bildschirm;
			Assert.Contains("label \"Du hast gegen Ruth gewonnen!\"", bild);
			Assert.Contains("label \"Level 1 (6 Punkte)\"", bild);
			Assert.Contains("label \"Level 3 (54 Punkte)\"", bild);
			Assert.Equal(new int[] { 1, 1, 1, 6, 6 }, new int[] { PlayerPrefs.GetInt("Siege", 0), PlayerPrefs.GetInt("Spiele", 0),
				PlayerPrefs.GetInt("LimitSpiele", 0), PlayerPrefs.GetInt("Punkte", 0), PlayerPrefs.GetInt("TopScore", 0) });
			string geraet = Daten.DeviceName;
			string liste = await new HttpClient().GetStringAsync("http://www.gamestudio.example/HandySpiele/G4Highscore.php");
			Assert.Contains(liste.Split('\n'), z => z.StartsWith("Anna|6|") && z.EndsWith("|" + geraet));
		}
	}

	[Fact]
	public void Suche_nach_Namen_wartet_ohne_Bot()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Online spielen", "click Spieler suchen", "answer Suchen Bob", "wait 25");
			Assert.Contains("label \"Warte auf Bob\"", s.Bildschirm);
			Assert.False(G4Steuerung.kiModus);
			Assert.Equal(99, Spiel.Spielphase);
			Assert.NotNull(PhotonNetwork.room);
			// Die Suche gilt nur für dieses Spiel: das nächste ist wieder ein zufälliges.
			s.Befehle("click Hauptmenü", "wait 1", "click Online spielen", "click Zufälliger Gegner", "wait 2");
			Assert.Contains("label \"Warte auf einen Gegner ...\"", s.Bildschirm);
		}
	}

	/// <summary>
	/// Tritt dem Raum des anderen bei: er (ID 2) hat ihn eröffnet, spielt rot und teilt das Brett
	/// aus. Er schickt Name und Einstellungen (6 Blocker und ein Stern, Gelb beginnt) und sein
	/// Brett: Blocker in Spalte 0 bis Zeile 5, darüber den Stern.
	/// </summary>
	static GameLogicNet AlsGastBeitreten(Sitzung s)
	{
		s.Anmelden("Anna");
		s.Befehle("click Online spielen", "click Zufälliger Gegner", "wait 2");
		GameLogicNet.playerWhoIsIt = 2;
		GameLogicNet netz = Sitzung.Komponente<GameLogicNet>("G4NetzwerkObjekt");
		GameObject.Find("G4NetzwerkObjekt").SendMessage("OnPhotonPlayerConnected", new PhotonPlayer(2), SendMessageOptions.DontRequireReceiver);
		s.Befehle("wait 0.5");
		netz.GegnerName("Bob", 6, 120, 1);
		netz.SpielConfig(6, 1, 30, true);
		s.Befehle("wait 0.5");
		for (int zeile = 0; zeile < 6; zeile++) { netz.RasterChipPos(1, zeile, 0); }
		netz.RasterChipPos(2, 6, 0);
		netz.RasterChipPosReady();
		netz.RasterChipStart();
		s.Befehle("wait 0.5");
		netz.ReadyForGo(1);
		s.Befehle("wait 0.5");
		return netz;
	}

	/// <summary>
	/// Gelb (dieses Gerät) zieht mit drop, dann der Gegner über seine RPCs; nach jedem Zug
	/// meldet er sich bereit.
	/// </summary>
	static void Zugpaar(Sitzung s, GameLogicNet netz, int meine, int seine)
	{
		s.Befehle("wait 0.5", "drop " + meine, "wait 2");
		netz.ReadyForGo(1);
		if (seine < 0) { return; }
		s.Befehle("wait 0.5");
		netz.MausPos(7, seine);
		netz.SteinFaellt(seine);
		s.Befehle("wait 2");
		netz.ReadyForGo(1);
	}

	[Fact]
	public void Spiel_zwischen_zwei_Menschen_folgt_den_RPCs()
	{
		using (Sitzung s = new Sitzung())
		{
			GameLogicNet netz = AlsGastBeitreten(s);
			string bild = s.Bildschirm;
			Assert.Contains("label \"Bob\"", bild);
			Assert.Contains("label \"Level 6 (120 Punkte)\"", bild);
			Assert.Contains("label \"Du bist am Zug\"", bild);
			Assert.Contains("  * . . . . . . . .\n" + string.Concat(Enumerable.Repeat("  # . . . . . . . .\n", 6)), bild.Replace("\r", ""));
			// Gelb in Spalte 3; Bob zeigt auf Spalte 0 und lässt fallen: sein Chip landet auf dem Stern.
			s.Befehle("wait 0.5", "drop 3", "wait 2");
			netz.ReadyForGo(1);
			s.Befehle("wait 0.5");
			Assert.Contains("label \"Bob ist am Zug\"", s.Bildschirm);
			netz.MausPos(7, 0);
			s.Befehle("wait 0.5");
			Assert.Equal(Spiel.Spaltenpunkte[0].transform.position, Spiel.PlazierChip.transform.position);
			netz.SteinFaellt(0);
			s.Befehle("wait 2");
			Assert.Equal(5, Spiel.Spielphase);
			Assert.Contains("label \"Bob nimmt dir einen Chip weg ...\"", s.Bildschirm);
			netz.ChipEntnehmen(0, 3);
			s.Befehle("wait 2");
			Spielbrett brett = Sitzung.Komponente<Spielbrett>("Feld");
			Assert.Equal(new int[] { 0, 0, 1 }, new int[] { brett.ChipPos[0, 3], brett.ZeilenSpeicher[3], brett.ChipPos[6, 0] });
			netz.ReadyForGo(1);
			// Gelb baut die Senkrechte in Spalte 3 und gewinnt.
			Zugpaar(s, netz, 3, 5);
			Zugpaar(s, netz, 3, 5);
			Zugpaar(s, netz, 3, 6);
			Zugpaar(s, netz, 3, -1);
			Assert.Contains("label \"Du hast gegen Bob gewonnen!\"", s.Bildschirm);
			Assert.Equal(9, Daten.Punkte);
			// Revanche: Bob fragt, dieses Gerät sagt zu, die nächste Runde beginnt.
			netz.NeueRunde(1, "Bob");
			s.Befehle("click Revanche", "wait 0.5");
			Assert.Equal(0, Spiel.Spielphase);
			// Bob geht: wer geht, verliert, die Verbindung ist zu.
			netz.VerbindungTrennen(new PhotonMessageInfo(new PhotonPlayer(2)));
			s.Befehle("wait 0.5");
			Assert.Contains("label \"Dein Gegner hat das Spiel beendet. Du gewinnst!\"", s.Bildschirm);
			Assert.Equal(new int[] { 2, 4 }, new int[] { Daten.Siege, Spiel.Spielphase });
			Assert.False(PhotonNetwork.connected);
		}
	}

	[Fact]
	public void Revanche_nach_dem_Spielelimit_beendet_die_Verbindung()
	{
		using (Sitzung s = new Sitzung())
		{
			Daten.LimitSpiele = G4RandomMatchmaker.SpieleOhnePremium - 1;
			GameLogicNet netz = AlsGastBeitreten(s);
			Zugpaar(s, netz, 3, 5);
			Zugpaar(s, netz, 3, 5);
			Zugpaar(s, netz, 3, 6);
			Zugpaar(s, netz, 3, -1);
			Assert.Equal(G4RandomMatchmaker.SpieleOhnePremium, Daten.LimitSpiele);
			s.Befehle("click Revanche", "wait 0.5");
			string bild = s.Bildschirm;
			Assert.Contains("label \"Ohne Premium ist das Limit der Online-Spiele erreicht.\"", bild);
			Assert.DoesNotContain("Revanche", bild);
			Assert.Contains("button \"Hauptmenü\"", bild);
			Assert.False(PhotonNetwork.connected);
		}
	}

	[Fact]
	public void Volles_Brett_zwischen_zwei_Menschen_ist_unentschieden_ohne_Bot()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Online spielen", "click Zufälliger Gegner", "wait 2");
			GameObject.Find("G4NetzwerkObjekt").SendMessage("OnPhotonPlayerConnected", new PhotonPlayer(2), SendMessageOptions.DontRequireReceiver);
			Spielbrett brett = Sitzung.Komponente<Spielbrett>("Feld");
			for (int spalte = 0; spalte < 9; spalte++)
			{
				brett.ZeilenSpeicher[spalte] = 8;
				// Paare wechseln in der Zeile, die Farben von Zeile zu Zeile: nirgends vier gleiche.
				for (int zeile = 0; zeile < 8; zeile++) { brett.ChipPos[zeile, spalte] = (spalte / 2 + zeile) % 2 + 1; }
			}
			Spiel.Pruefen_Gewinner();
			Assert.Equal(new int[] { 3, 4, 1, 1 }, new int[] { Spiel.Win, Spiel.Spielphase, Daten.Unentschieden, Spiel.Spieler1Punkte });
		}
	}

	/// <summary>
	/// Legt das Brett (Zeile 7 oben, R Mensch, Y Bot, # Blocker) und fragt den Bot nach seiner Spalte.
	/// </summary>
	static int BotWahl(params string[] zeilen)
	{
		Spielbrett brett = Sitzung.Komponente<Spielbrett>("Feld");
		for (int spalte = 0; spalte < 9; spalte++)
		{
			brett.ZeilenSpeicher[spalte] = 0;
			for (int zeile = 0; zeile < 8; zeile++)
			{
				brett.ChipPos[zeile, spalte] = ".RY#".IndexOf(zeilen[7 - zeile][spalte]);
				if (brett.ChipPos[zeile, spalte] != 0) { brett.ZeilenSpeicher[spalte] = zeile + 1; }
			}
		}
		G4Bot bot = Sitzung.Komponente<G4Bot>("Bot");
		bot.initG4Bot(0, brett);
		return bot.nextDecision();
	}

	const string Leer = ".........";

	[Fact]
	public void Bot_nimmt_den_Sieg_vor_der_Abwehr()
	{
		using (Sitzung s = new Sitzung("FourCoins"))
		{
			// waagerecht, obwohl Rot in Spalte 8 drei übereinander hat
			Assert.Equal(2, BotWahl(Leer, Leer, Leer, Leer, Leer, "........R", "........R", "RR.YYYR.R"));
			// senkrecht
			Assert.Equal(2, BotWahl(Leer, Leer, Leer, Leer, Leer, "..Y......", "..Y......", "RRY.R...."));
			// diagonal
			Assert.Equal(3, BotWahl(Leer, Leer, Leer, Leer, Leer, "..YR.....", ".YRR.....", "YRRY....."));
		}
	}

	[Fact]
	public void Bot_blockt_die_Drei_des_Menschen()
	{
		using (Sitzung s = new Sitzung("FourCoins"))
		{
			Assert.Equal(6, BotWahl(Leer, Leer, Leer, Leer, Leer, Leer, Leer, "..YRRR..."));
			Assert.Equal(7, BotWahl(Leer, Leer, Leer, Leer, ".......R.", ".......R.", ".......R.", "#Y.....Y."));
			Assert.Equal(4, BotWahl(Leer, Leer, Leer, Leer, Leer, Leer, Leer, "Y.RR.R..."));
		}
	}

	[Fact]
	public void Bot_waehlt_nie_eine_volle_Spalte()
	{
		using (Sitzung s = new Sitzung("FourCoins"))
		{
			// Spalten 0 bis 7 sind voll, nur Spalte 8 ist frei.
			string[] brett = { "RYRYRYRY.", "YRYRYRYR.", "RYRYRYRY.", "RYRYRYRY.", "YRYRYRYR.", "YRYRYRYR.", "RYRYRYRY.", "YRYRYRYR." };
			Assert.Equal(8, BotWahl(brett));
			// ein Blocker oben auf der vollen Spalte macht sie nicht frei
			brett[0] = "RYRYRYR#.";
			Assert.Equal(8, BotWahl(brett));
		}
	}

	[Fact]
	public void Bot_sucht_links_weiter_wenn_seine_Spalte_und_alle_rechts_davon_voll_sind()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("click Online spielen", "click Zufälliger Gegner", "wait 20");
			MenschZieht(s, 4);
			for (int i = 0; i < 40 && !(Spiel.Spielphase == 1 && Spiel.Player == 2); i++) { s.Befehle("wait 0.1"); }
			// Spalten 1 bis 8 voll ohne vier gleiche, Spalte 0 unten frei und oben drei Blocker: keine
			// Spalte gilt dem Bot als möglich, also greift er zufällig in 0 bis 7.
			Spielbrett brett = Sitzung.Komponente<Spielbrett>("Feld");
			for (int spalte = 0; spalte < 9; spalte++)
			{
				brett.ZeilenSpeicher[spalte] = spalte == 0 ? 0 : 8;
				for (int zeile = 0; zeile < 8; zeile++) { brett.ChipPos[zeile, spalte] = spalte == 0 ? (zeile < 5 ? 0 : 3) : (spalte / 2 + zeile) % 2 + 1; }
			}
			UnityEngine.Random.InitState(1);
			s.Befehle("wait 8");
			Assert.Equal(2, brett.ChipPos[0, 0]);
			Assert.Equal(new int[] { 1, 1 }, new int[] { Spiel.Spielphase, Spiel.Player });
		}
	}
}
