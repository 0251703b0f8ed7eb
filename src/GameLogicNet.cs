using UnityEngine;

/// <summary>
/// The receiving side of the online game: each [RPC] method does what the sender's step does in
/// its local branch (G4GameLogic, G4Steuerung). It sits on G4NetzwerkObjekt beside PhotonView.
/// </summary>
public class GameLogicNet : MonoBehaviour
{
	/// <summary>
	/// Photon ID of the player who plays red and deals the board: the master client who opened
	/// the room. Equal to PhotonNetwork.player.ID on the host only.
	/// </summary>
	public static int playerWhoIsIt;

	private G4GameLogic gameLogic;
	private G4Steuerung g4Steuerung;
	private Spielbrett spielbrett;

	void Start ()
	{
		gameLogic = (G4GameLogic)GameObject.Find ("_Main").GetComponent ("G4GameLogic");
		g4Steuerung = (G4Steuerung)GameObject.Find ("_Main").GetComponent ("G4Steuerung");
		spielbrett = (Spielbrett)GameObject.Find ("Feld").GetComponent ("Spielbrett");
	}

	// Feld unter dem Zeiger des Spielers am Zug: x die Zeile, y die Spalte
	[RPC]
	public void MausPos (int x, int y)
	{
		g4Steuerung.Maus_x = x;
		g4Steuerung.Maus_y = y;
	}

	/// <summary>
	/// The mover let go over column y: the chip drops as in G4Steuerung's local branch, into a
	/// column with room only.
	/// </summary>
	[RPC]
	public void SteinFaellt (int y)
	{
		if (spielbrett.ZeilenSpeicher[y] < 8)
		{
			g4Steuerung.MausKlick_y = y;
			gameLogic.PlazierChip.transform.position = gameLogic.Spaltenpunkte[y].transform.position;
			g4Steuerung.ZeitAbgelaufenChip = false;
			spielbrett.Chipfaellt = true;
			spielbrett.FindeFallenZiel ();
			gameLogic.Spielphase = 2;
		}
	}

	// Nach dem Stern: der gewaehlte Chip des Gegners wird herausgenommen (Phase 6)
	[RPC]
	public void ChipEntnehmen (int x, int y)
	{
		g4Steuerung.Speziall_x = x;
		g4Steuerung.Speziall_y = y;
		gameLogic.Spielphase = 6;
	}

	/// <summary>
	/// The other side asks for a rematch: role 1 the host, 2 the guest, with its name. Once both
	/// have asked, phase 4 starts the next round.
	/// </summary>
	[RPC]
	public void NeueRunde (int rolle, string name)
	{
		if (rolle == 1)
		{
			gameLogic.ReplayServer = true;
			gameLogic.Spieler1 = name;
		}
		else
		{
			gameLogic.ReplayClient = true;
			gameLogic.Spieler2 = name;
		}
	}

	/// <summary>
	/// A player ends the game (sent to all, the sender included). The one who leaves loses:
	/// SpielEndet scores a round that was still running, then the connection closes.
	/// </summary>
	[RPC]
	public void VerbindungTrennen (PhotonMessageInfo info)
	{
		gameLogic.SpielEndet (info.sender.ID == playerWhoIsIt);
		PhotonNetwork.Disconnect ();
	}

	// Der Host hat alle Zufallschips geschickt: das Brett darf gebaut werden
	[RPC]
	public void RasterChipStart ()
	{
		gameLogic.RasterStart = true;
		gameLogic.RandomChipSetzen = true;
	}

	// Ein Zufallschip des Hosts: 1 Blocker, 2 Stern, in Zeile x und Spalte y
	[RPC]
	public void RasterChipPos (int wert, int x, int y)
	{
		gameLogic.RandomChipPos[x, y] = wert;
		gameLogic.RandomChipZaehler++;
	}

	[RPC]
	public void RasterChipPosReady ()
	{
		gameLogic.RasterChipPos = true;
	}

	// Die andere Seite ist bereit: 1 der Host, 2 der Gast
	[RPC]
	public void ReadyForGo (int wer)
	{
		if (wer == 1)
		{
			gameLogic.ServerReady = true;
		}
		else
		{
			gameLogic.ClientReady = true;
		}
	}

	/// <summary>
	/// Name, level and points of the other side: role 1 the host (Spieler1, red), 2 the guest
	/// (Spieler2, yellow).
	/// </summary>
	[RPC]
	public void GegnerName (string name, int level, int punkte, int rolle)
	{
		if (rolle == 1)
		{
			gameLogic.Spieler1 = name;
			gameLogic.Spieler1Level = level;
			gameLogic.Spieler1Punkte = punkte;
			gameLogic.ServerDatenGesendet = true;
		}
		else
		{
			gameLogic.Spieler2 = name;
			gameLogic.Spieler2Level = level;
			gameLogic.Spieler2Punkte = punkte;
			gameLogic.ClientDatenGesendet = true;
		}
	}

	/// <summary>
	/// The host's settings for the game, the same on both sides: blockers, star chips, time limit
	/// and who begins (SpielNullstellen flips Anfangen before each round).
	/// </summary>
	[RPC]
	public void SpielConfig (int blocker, int stern, int zeitLimit, bool anfangen)
	{
		gameLogic.RandomChipAnz = blocker;
		gameLogic.SpeziallChipAnz = stern;
		g4Steuerung.ZeitLimit = zeitLimit;
		gameLogic.Anfangen = anfangen;
		gameLogic.SpielerConfigGesendet = true;
	}
}
