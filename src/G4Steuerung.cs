using UnityEngine;
using System.Collections;

public class G4Steuerung : MonoBehaviour
{

	// 	Maustaste wird losgelassen 	=	Maus_y!= -1; Chip soll	bgschgelassen werden
	public int Maus_y;
	public int Maus_x;

	// 	Aktueller Maus_x,y, Wert 
	public int MausFeldPos_y;
	// mousepositiongh
	public int MausKlick_y;

	//	Mobiles Endgeraet, Touchpositionyz
	public int Touch_y;

	public int ZeitLimit = 30;
	// 	Zeitlimit gamesettings
	public int Speziall_y = -1;
	//	X,Y-Achse des Mauszeigers.
	public int Speziall_x = -1; 

	//	Feld,Typ		benutzte Komponenten 
	public GameObject Spawn;	
	public Raster raster; 		
	private G4GameLogic gameLogic;
	private GameLogicNet gameLogicNet;
	public Spielbrett spielbrett; 		
	private Datenpack datenpack;
	
	//	ZeitVariable
	public float Zeit;
	public float StartZeitVer;
	public bool ZeitAbgelaufenChip;
	
	// Globale Variablen:
	public PhotonView myPhotonView;

	// KI Modus
	private G4Bot g4Bot;
	private bool thinking;
	public static bool kiModus = false;

	/// <summary>
	/// kiModus is static and so outlives this instance; it is cleared on every Awake so a new game
	/// never starts in bot mode left over from an earlier one.
	/// </summary>
	public void Awake () {
		kiModus = false;
	}

	/// <summary>
	/// Reads gameLogic, which is only assigned in Start, so this must not run before Start. A room
	/// limit of 1 keeps other players out of a bot game.
	/// </summary>
	public void startKIModus (int botStufe) {
		kiModus = true;
		// Am Photon Einzelmodus teilnehmen
		PhotonNetwork.room.maxPlayers = 1;

		g4Bot = (G4Bot) GameObject.Find ("Bot").GetComponent("G4Bot");
		// Kuenstliche Intelligenz konfigurieren
		g4Bot.initG4Bot (botStufe, spielbrett);
		// Kuenstliche Intelligenz aktivieren
		kiModus = true;

		gameLogic.Sound.clip = gameLogic.Sound_Start;
		if (gameLogic.datenpack.Sound != 0) {
			gameLogic.Sound.Play();
		}
	}

	// KI ist am Zug
	public void botTurn () {
		// botTurn may be called again while the coroutine is still waiting; the flag makes sure
		// only one move is started per turn.
		if (!thinking) {
			thinking = true;
			StartCoroutine ("makeDecision");
		}
	}

	// GameNet Objekt finden (KI Modus)
	private bool GetGameNet()
	{
		// Returns true only when the component was already cached before this call. The call that
		// finds it still returns false, so callers go ahead from the next call on.
		if (this.gameLogicNet == null)
		{
			GameObject gameObject = GameObject.Find("G4NetzwerkObjekt");
			if (gameObject != null)
			{
				gameLogicNet = gameObject.GetComponent<GameLogicNet>();
			}
			return false;
		}
		return true;
	}

	// KI Modus Steinfallen: KI Reaktionszeit simulieren
	private IEnumerator makeDecision () {
		// Random delay of 0.8 to 5.9 seconds so the bot does not answer at once.
		yield return new WaitForSeconds (Random.Range (0.8f, 5.9f));
		
		// Spielzugentscheidung wird eingeholt; ist rechts davon alles voll, links suchen
		int entscheidung = g4Bot.nextDecision();
		MausKlick_y = GetFreieZeille (entscheidung, true);
		if (MausKlick_y < 0) { MausKlick_y = GetFreieZeille (entscheidung, false); }
		
		// Zur gewaehlten Stelle springen
		gameLogic.PlazierChip.transform.position = gameLogic.Spaltenpunkte[MausKlick_y].transform.position;
		// Same drop steps as the single-player branch in Update, ending in phase 2.
		ZeitAbgelaufenChip = false;
		spielbrett.Chipfaellt = true;
		spielbrett.FindeFallenZiel();
		gameLogic.Spielphase = 2;
		
		// Demit die KI nicht zweimal zieht
		thinking = false;
	}

	// KI Name-Getter
	public string getBotName () {
		return g4Bot.getBotName ();
	}
	// KI Gewinnhoehe-Getter
	public int getBotPoints () {
		return g4Bot.getBotPoints();
	}
	// KI Gewinnhoehe-Setter
	public void setBotPoints (int dif) {
		g4Bot.setBotPoints (dif);
	}

	// KI Modus ende <--------------------------------------------------->

	void Start ()
	{
		gameLogic = (G4GameLogic)															GetComponent ("G4GameLogic");
		spielbrett = (Spielbrett) 															GameObject.Find ("Feld").GetComponent ("Spielbrett");
		datenpack = (Datenpack)																GameObject.Find ("Datenpack(Clone)").GetComponent ("Datenpack");

		ZeitLimit = datenpack.Zeit;
	}

	/// <summary>
	/// On timeout with a full column, picks a random direction (0 right, 1 left) and tries up to 8
	/// neighbours for a column with fewer than 8 chips. It stops at the first column found.
	/// </summary>
	public void ZeitAbgelaufenSpalteVoll ()
	{
		int Wo = Random.Range (0, 2);
		bool Weiter = true;
		for (int i = 1; i < 9 && Weiter; i++)
		{
			if (		(MausKlick_y + i < 9 && 		(spielbrett.ZeilenSpeicher[MausKlick_y + i] < 8 && Wo == 0) )
					||	(MausKlick_y - i > -1 && 		(spielbrett.ZeilenSpeicher[MausKlick_y - i] < 8 && Wo == 1) ) 
			)
			{	
				if (Wo == 0)
				{
					MausKlick_y = GetFreieZeille (MausKlick_y + 1, true);	
					if (MausKlick_y >= 0)
					{	
						Weiter = false;
					}
				}
				if (Wo == 1)
				{
					MausKlick_y = GetFreieZeille (MausKlick_y -1, false);	
					if (MausKlick_y >= 0)
					{	
						Weiter = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Columns run 0..8, and a column is free below 8 chips. The parameter hides the field, so the
	/// field is left unchanged. Example: column 7 full, plus true, column 8 with 3 chips gives 8;
	/// if 8 is full as well, stepping to 9 gives -1.
	/// </summary>
	public int GetFreieZeille (int MausKlick_y, bool plus)
	{
		if (spielbrett.ZeilenSpeicher[MausKlick_y] < 8)
		{
			return MausKlick_y;
		}
		else
		{
			int Versuch;
			for (Versuch = 0; Versuch < 8; Versuch ++)
			{
				if (plus)
				{
					MausKlick_y++;
					if (MausKlick_y >= 9)	//	Negativ eingebaut, falls Chips Unten anfangen.
					{
						return -1;
					}
				}
				else
				{
					MausKlick_y--;
					if (MausKlick_y < 0)	//	Negativ eingebaut, falls Chips Unten anfangen.
					{
						return -1;
					}
				}
				if (spielbrett.ZeilenSpeicher[MausKlick_y] < 8)
				{
					return MausKlick_y;
				}
			}
			return -1;
		}
	}

	//	Wahl der Chips/Steine
	public void ChipAusWahl ()
	{
		// Chips auswaehlen im Netzwerk nur im eigenen Spielzug
		if (datenpack.Netzwerkspielan)
		{
			// In a network game, input is only taken when Spielrot matches whether playerWhoIsIt
			// is this client.
			if ((GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID) && (gameLogic.Spielrot == false))
			{
				return;
			} else if ((GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID) && gameLogic.Spielrot == true)
			{
				return;
			}
		}

		// Maus Position testen
		checkMouseInput();
		if (Maus_x != -1)
		{
			//	GelberChip				GelberChip				GelberChip		BlauerChip					BlauerChip				BlauerChip
			if ((gameLogic.Spielrot && spielbrett.ChipPos[Maus_x, Maus_y] == 2)	||	(gameLogic.Spielrot == false && spielbrett.ChipPos[Maus_x, Maus_y] == 1))
			{	
				if (Input.GetMouseButtonDown (0))
				{	
					// Chips auswaehlen im Netzwerkspiel
					Speziall_x = Maus_x;	Speziall_y = Maus_y;	//	Position wird Dauerhaft gespeichert
					if (datenpack.Netzwerkspielan) {
						if (!kiModus) {
							// Sent to all clients; in bot mode only the master client gets it, as
							// it is the only player.
							myPhotonView.RPC ("ChipEntnehmen", PhotonTargets.All, Speziall_x, Speziall_y);
						} else {
							// KI Modus: Routing auslassen
							myPhotonView.RPC ("ChipEntnehmen", PhotonTargets.MasterClient, Speziall_x, Speziall_y);
						}
					} else {
						gameLogic.Spielphase = 6;	//	Chip kann herausgelassen und neu Platziert werden.
					}
				}
			}
		}
	}

	// Testet den MausInput
	private void checkMouseInput () {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit, 400))
		{
			Spawn = hit.transform.gameObject;
			raster = (Raster)Spawn.GetComponent("Raster");
			if (datenpack.Netzwerkspielan) {
				if (!kiModus) {
					// In a network game Maus_x and Maus_y are not set here, only sent by RPC.
					myPhotonView.RPC ("MausPos", PhotonTargets.All, raster.ZeilenNummer, raster.SpaltenNummer);
				} else {
					// GameNet und Logic noch nicht gefunden?
					if (GetGameNet ())
					// KI Modus: Routing auslassen
					myPhotonView.RPC ("MausPos", PhotonTargets.MasterClient, raster.ZeilenNummer, raster.SpaltenNummer);
				}	
			} else {
				// The y field holds the column and the x field the row.
				Maus_y = raster.SpaltenNummer;
				Maus_x = raster.ZeilenNummer;						
			}
		}
	}

	// Verarbeitet den MausInput
	void Update ()
	{
		if (datenpack.Netzwerkspielan)
		{	
			// Network games always use a 30 second limit, whatever the settings say.
			if (ZeitLimit != 30) {				// Netzwerk immmer im 30sekunden Modus
				ZeitLimit = 30;
			}
			if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID	&&	gameLogic.Spielrot == false)
			{
				return;
			} else if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID 	&& gameLogic.Spielrot == true)
			{
				return;
			}
		}
		
		switch (gameLogic.Spielphase)
		{
		case 1:			// Vor dem Herausloesen des Chips

			// Zeit is the deadline for this turn; a limit of 99 means no deadline.
			if (Zeit > Time.time || ZeitLimit == 99)
			{	
				// Maus und das Raster Objekt auf dem sich die Maus befindet.
				checkMouseInput();
				// MausFeldPos und Maus_x,y muessen die selben Zeilenwert haben	maus auf einem feld
				if (Maus_y != -1) 
				{	//	Zeigt die Zeile an, wo sich der Mauszeiger befindet um die Anzeige auf dem Balken zu rechtfertigen.
				    //	 Geschieht auch von der Spieloberflaeche herraus.
					MausFeldPos_y = Maus_y;	
					MausKlick_y = Maus_y;
				}
			}
			if (gameLogic.ChipAusserhalbRaster)
			{
				return;
			}

			// Input is ignored until StartZeitVer has passed.
			if (StartZeitVer < Time.time)
			{
				if (ZeitAbgelaufenChip == false)
				{
					if (gameLogic.IslandWorld)
					{
						// A click over the help button must not drop a chip, unless time has run
						// out.
						if (Hilfsfunktionen.MausRectohne (gameLogic.HButton.m_Groesse))
						{
							return;
						}
					}
				}


				// Drop on mouse release over a column, or on timeout when a limit applies.
				if ((Input.GetMouseButtonUp (0) && Maus_y != -1) || ( Zeit < Time.time && ZeitAbgelaufenChip && ZeitLimit != 99 ))
				{	


					// On timeout keep the column already in MausKlick_y instead of the hovered
					// one.
					if (ZeitAbgelaufenChip == false)
					{
						MausKlick_y = Maus_y;
					}
					if (datenpack.Netzwerkspielan) {
						// mobiles spiel mit Geraet berechnung des Tipps
						if (	((GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)		&&	gameLogic.Spielrot	== 		true) 	&&	(gameLogic.MobielEndgeraet == true))
						{	
							Touch_y = MausKlick_y;
						} 
						if (	((GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID)		&& (gameLogic.Spielrot == false))	&&	(gameLogic.MobielEndgeraet == true))	
						{	
							Touch_y = MausKlick_y;
						}
							if (!kiModus) {
								myPhotonView.RPC ("SteinFaellt", PhotonTargets.All, MausKlick_y);
							} else {
								// KI Modus: Routing auslassen
								myPhotonView.RPC ("SteinFaellt", PhotonTargets.MasterClient, MausKlick_y);
							}
					} else {
						//	Einzelspieler
						// While the in-game menu is open no chip drops: its Continue button lies over the board.
						if (spielbrett.ZeilenSpeicher[MausKlick_y] < 8 && gameLogic.Menuehidden)			//	Laenge vom SpaltenArray darf nicht das maxarray ueberschreiten
						{																			//	Stein Faellt herunter
							gameLogic.PlazierChip.transform.position = gameLogic.Spaltenpunkte[MausKlick_y].transform.position;		
							ZeitAbgelaufenChip = false;
							spielbrett.Chipfaellt = true;
							spielbrett.FindeFallenZiel();			
							gameLogic.Spielphase = 2;
						}
					}
				}
			}
			break;
		}
	}
}
