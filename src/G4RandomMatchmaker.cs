using UnityEngine;

/// <summary>
/// Brings the online game into a Photon room and starts the round when the opponent is there. It
/// sits on G4NetzwerkObjekt beside PhotonView and GameLogicNet. Rooms carry the name of the player
/// who opened them, so a search by name finds the room of that player.
/// </summary>
public class G4RandomMatchmaker : MonoBehaviour
{
	/// <summary>
	/// Online games that a player without Premium gets. From this many on (datenpack.LimitSpiele)
	/// a rematch ends the connection instead.
	/// </summary>
	public const int SpieleOhnePremium = 5;

	// Nur Spieler derselben Version treffen sich
	private const string SpielVersion = "1.8.2";

	private G4GameLogic gameLogic;
	private Datenpack datenpack;

	void Start ()
	{
		gameLogic = (G4GameLogic)GameObject.Find ("_Main").GetComponent ("G4GameLogic");
		datenpack = (Datenpack)GameObject.Find ("Datenpack(Clone)").GetComponent ("Datenpack");
	}

	/// <summary>
	/// Connects; the Photon callbacks below then join a random game or, after the search prompt
	/// of the menu (PromtFeld 1), the room of the player named SuchName.
	/// </summary>
	public void StartNetz ()
	{
		// Die Suche gilt nur fuer dieses Spiel
		if (datenpack.PromtFeld == 1)
		{
			gameLogic.SuchSpiel = true;
			datenpack.PromtFeld = 0;
		}
		PhotonNetwork.ConnectUsingSettings (SpielVersion);
	}

	// Photon: verbunden und in der Lobby
	void OnJoinedLobby ()
	{
		if (gameLogic.SuchSpiel)
		{
			PhotonNetwork.JoinRoom (datenpack.SuchName);
		}
		else
		{
			PhotonNetwork.JoinRandomRoom ();
		}
	}

	// Photon: kein offenes Spiel, also ein eigenes eroeffnen, das jeder finden kann
	void OnPhotonRandomJoinFailed ()
	{
		PhotonNetwork.CreateRoom (datenpack.Spieler1, true, true, 2);
	}

	/// <summary>
	/// The searched player has no open room. This player opens a hidden room under the own name and
	/// waits there (text 101), so the other finds it by searching for this name. No bot comes.
	/// </summary>
	void OnPhotonJoinRoomFailed ()
	{
		PhotonNetwork.CreateRoom (datenpack.Spieler1, false, true, 2);
	}

	/// <summary>
	/// In a room: the master client, who opened it, plays red and deals the board. The wait for an
	/// opponent (and the bot after it) starts now; a room that already holds the opponent starts
	/// the round at once.
	/// </summary>
	void OnJoinedRoom ()
	{
		GameLogicNet.playerWhoIsIt = PhotonNetwork.masterClient.ID;
		gameLogic.ready = true;
		// Die Ladebox aus dem Menue schliessen, sonst bleibt auch der Weg zurueck verborgen
		gameLogic.ladeelement.Laden = false;
		gameLogic.starteWarten ();
		if (PhotonNetwork.room.playerCount == 2)
		{
			RundeBeginnen ();
		}
	}

	// Photon: der Gegner ist in den Raum gekommen
	void OnPhotonPlayerConnected (PhotonPlayer neuerSpieler)
	{
		RundeBeginnen ();
	}

	/// <summary>
	/// Phase 99 to 0: in phase 0 both sides first send their data (SpielerDatenSenden), the host
	/// answers with SpielConfig, then the host deals the board and both send ReadyForGo.
	/// </summary>
	private void RundeBeginnen ()
	{
		gameLogic.RandomChipErzeugen = true;
		gameLogic.Spielphase = 0;
	}

	/// <summary>
	/// True once this player has had the games that a player without Premium gets.
	/// </summary>
	public bool AnzahlSpiele_Erreicht ()
	{
		return datenpack.LimitSpiele >= SpieleOhnePremium;
	}

	/// <summary>
	/// Leaves the room and the server and says why: grund 1 means the game limit without Premium
	/// (a rematch was asked for). The result menu then offers only the way back.
	/// </summary>
	public void EndeVerbindung (int grund)
	{
		if (grund == 1)
		{
			gameLogic.Ausgabe = gameLogic.sprache.Ausgabe_Text (114);
		}
		gameLogic.Abbruch = true;
		PhotonNetwork.Disconnect ();
	}
}
