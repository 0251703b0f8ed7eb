/*
 * Runs the game's main menu in Unity. Awake finds or creates the shared objects by name: the GUI
 * token, the loading box and the data pack. It then reads the stored config and syncs the menu
 * sound. Start builds the immediate-mode widgets, copies stored settings into the selection
 * fields, starts a repeating online check and schedules the name prompt and the review request.
 * Every OnGUI call recomputes the layout from the screen size and draws the screen selected by
 * Schirm, which buttons, native-dialog callbacks and Escape in Update change. Screens 2 and 3 load
 * the game scene with datenpack.Netzwerkspielan set; ladeelement.Laden shows or hides the shared
 * loading box.
 */
using UnityEngine;
using System;
using System.Collections;
using Prime31;

public class Menue : MonoBehaviour {
	public string Blocker;
	public string Zeit;
	public string Speziall;
	
	
	/// <summary>
	/// Chooses what OnGUI draws: 0 main menu, 1 settings, 2 local game, 3 network game, 4 clears
	/// PartieInfos then goes to 2, 5 partner page, 6 game settings, 7 rules, 8 network options, 9
	/// nothing, 10 highscore menu, 11 online list, 12 statistics.
	/// </summary>
	public int Schirm;
	
	Datenpack datenpack;
	G4Sprache sprache;

	
	/// <summary>
	/// Index i of the buttons, selection fields and labels shares one rectangle, which GUIGroessen
	/// sets each frame for indices 0 to 5.
	/// </summary>
	IWButton[] MenueButtons = new IWButton[7];
	IWSelektFeld[] ConfFeld = new IWSelektFeld[7];
	IWLabel[] MenueLabels = new IWLabel[7];
	IWLabel VersionLabel;
	IWTextfeld Spieler;
		
	IWButton Webbutton;
	
	/// <summary>
	/// Top margin in pixels; it is subtracted twice from the usable height in AuflArt and is the y
	/// of the first button.
	/// </summary>
	int hoehe = 5;
	
	public UnityEngine.Object Datenpack;

	
	public GameObject nloadingBox;
	public Ladeelement ladeelement;
	
	GUIToken guiToken;
	public GameObject guiTokenPref;

	/// <summary>
	/// Filled by AuflArt and GUIGroessen: ScreenArt is the height class 0 to 5, Bereich the usable
	/// menu height, BHohe one button height and Abstand the gap between buttons.
	/// </summary>
	Rect bgGroesse;
	int ScreenArt;
	int BHohe;
	int Bereich;
	int Abstand;
	
	/// <summary>
	/// Set only by IsConnectionToServerOk, first about one second after Start; until then the
	/// online-only buttons show the offline alert.
	/// </summary>
	bool Istonline;
	public static bool Premium;
	
	GameObject nHighscoreBox;
	public Highscoreelement highscoreelement;
	int HListenPos;
	
	Werbung werbung;
	/// <summary>
	/// Page of the partner banner row; it goes back to 0 when the screen size changes or the
	/// partner data is not ready.
	/// </summary>
	int WerbeSeite;
	/// <summary>
	/// Start at 0, so the first drawn partner page always counts as a size change and resets
	/// WerbeSeite.
	/// </summary>
	int alteWidth;
	int alteHeight;
	
	/// <summary>
	/// Click areas for the partner banners: entry 0 is the centre banner, and the entries from 1
	/// upward are the side banners in drawing order.
	/// </summary>
	Klickbereich[] SpieleLinks = new Klickbereich[20];
	WerbeScroll SLinks;
	WerbeScroll SRechts;
	Klickbereich MBut;
	
	GameObject PiratO;
	GameObject SunO;

	public Texture2D Hilfe;
	
	public AudioSource derSound;
	
	public bool Amazon;
	public bool SlideMe;
	private string Version;
	
	void Awake()
	{
		Version = "1.8.2";
		Amazon = false;
		Premium = false;
		SlideMe = false;
		if (Amazon == true)
		{
			SlideMe = false;
		}
		WerbeSeite = 0;
		
		SRechts = new WerbeScroll();
		SLinks = new WerbeScroll();
		SRechts.m_links = false;
		SLinks.m_links = true;
		
		MBut = new Klickbereich();
		
		for (int Index =0; Index < SpieleLinks.Length; Index++)
		{
			SpieleLinks[Index] = new Klickbereich();
		}
		
		// Prüfen ob der GUIToken existiert und ggf erstellen
		GameObject guiTokenObj = GameObject.Find("GUITokenObject");
		// The start sound object must exist under this name, because its volume is adjusted at the
		// end of Awake and again on screen 6.
		derSound = (AudioSource) GameObject.Find("StartSoundNeu").GetComponent("AudioSource");
		// The token survives scene loads through DontDestroyOnLoad, so it is created only on the
		// first menu visit and found by name afterwards; GetLadeObjekt and Start need it already
		// set.
		if (guiTokenObj == null) 
		{
			Transform t = (Transform)Instantiate(guiTokenPref.transform, new Vector3(0,0,0), new Quaternion(0,0,0,0));
			t.name = "GUITokenObject";
			guiToken = (GUIToken)t.GetComponent("GUIToken");
			DontDestroyOnLoad(t);
		}
		else
		{
			guiToken = (GUIToken)guiTokenObj.GetComponent("GUIToken");
		}
		
		// Laden Objekt holen
		nloadingBox = GetLadeObjekt();
		// Reuses the loading box of an earlier scene when one exists; see GetLadeObjekt.
		ladeelement = (Ladeelement)nloadingBox.GetComponent("Ladeelement");
		
		// Unity names an instantiated prefab with a "(Clone)" suffix, so the next two Finds reach
		// the data pack whether it was created here or on an earlier visit.
		if (GameObject.Find("Datenpack(Clone)") == null) 
		{
			Instantiate(Datenpack, new Vector3(0,0,0), new Quaternion(0,0,0,0));
		}
		
		datenpack = (Datenpack)GameObject.Find("Datenpack(Clone)").GetComponent("Datenpack");
		sprache = (G4Sprache)GameObject.Find("Datenpack(Clone)").GetComponent("G4Sprache");

		// Reads config entries 0 to 17 into datenpack before any setting is used below or in
		// Start.
		for (int a = 0; a < 18; a = a + 1)
		{
			datenpack.Config_Read(a);
		}
		
		//Netzwerkobjekt löschen
		GameObject nobje = GameObject.Find("SpielerNetzwerkSuche");
		// Removes the object with this name if an earlier scene left it behind.
		if (nobje != null)
		{
			Destroy(nobje);
		}
		
		PiratO = GameObject.Find("Pirat");
		SunO = GameObject.Find("Sun");
		
		if (PiratO != null)
		{
			PiratO.transform.localPosition = new Vector3(401, PiratO.transform.localPosition.y, PiratO.transform.localPosition.z);
		}
		if (SunO != null)
		{
			SunO.transform.localPosition = new Vector3(285, SunO.transform.localPosition.y, SunO.transform.localPosition.z);
		}
		
		// Only Sound value 1 plays the menu sound, at volume 0.4; values 0 and 2 mute it. Each
		// line changes the volume only when it disagrees with the setting.
		if (derSound.volume > 0 && datenpack.Sound != 1) { derSound.volume = 0f; }
		if (derSound.volume == 0 && datenpack.Sound == 1) { derSound.volume = 0.4f; }
	}

	void Start ()
	{
		// Comes after Awake because the highscore prefab is taken from guiToken when no
		// HighscoreBox exists.
		nHighscoreBox = GetHighscoreObjekt();
		highscoreelement = (Highscoreelement)nHighscoreBox.GetComponent("Highscoreelement");
		
		if (Premium == false)
		{
			Prime31.AdMobAndroid.createBanner("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		}
		// Checks the connection one second after start and then every ten seconds.
		InvokeRepeating("PruefeInet", 1.0f, 10.0f);

		// Hides a loading box that may still be showing from the previous scene.
		ladeelement.Laden = false;
		
		Webbutton = new IWButton();

		for (int index=0; index < 7; index++)
		{
			MenueButtons[index] = new IWButton();
			MenueButtons[index].m_Fontgr = 2;
			ConfFeld[index] = new IWSelektFeld();
			ConfFeld[index].m_Typ = 1;
			MenueLabels[index] = new IWLabel();
			MenueLabels[index].m_Fontgr = 2;
			MenueLabels[index].m_Alligment = 5;
		}
		VersionLabel = new IWLabel();
		VersionLabel.m_Farbe= 0;
		
		Spieler = new IWTextfeld();
		Spieler.m_MaxZeichen = 10;
		Spieler.m_Typ = 0;

		Ausgabe_Sprache();

		// Blocker is stored as 0, 2, 4 or 6 and the field holds half of it, so Blocker 4 selects
		// entry 2; screen 6 multiplies it back by 2.
		if (datenpack.Blocker > 0)
		{
			ConfFeld[1].m_Wert = datenpack.Blocker / 2;
		}
		else
		{
			ConfFeld[1].m_Wert = 0;
		}
		
		// Maps the stored time 15, 30 or 99 to field entries 0, 1 or 2; any other value leaves the
		// field's default.
		switch(datenpack.Zeit)
		{
			case 30:
				ConfFeld[0].m_Wert = 1;
				break;
			case 99:
				ConfFeld[0].m_Wert = 2;
				break;
			case 15:
				ConfFeld[0].m_Wert = 0;
				break;
		}
		
		ConfFeld[2].m_Wert = datenpack.Speziall;
		ConfFeld[3].m_Wert = datenpack.Sound;
		
		// Must run before the first OnGUI, because GUIGroessen runs there before AuflArt and reads
		// BHohe, Bereich, Abstand and ScreenArt.
		AuflArt();
		
		// Delayed calls: the name prompt after half a second, the review request after one second.
		Invoke("Namen_abfragen", 0.5f);
		Invoke("Bewertung_abgeben", 1);
		
		// Answers of the native dialogs. The events are static, so OnDestroy unsubscribes.
		EtceteraAndroidManager.promptFinishedWithTextEvent += Prompt_Fertig;
		EtceteraAndroidManager.promptCancelledEvent += Prompt_Abbruch;
		EtceteraAndroidManager.alertButtonClickedEvent += Alert_Knopf;
	}
	
	void OnDestroy()
	{
		EtceteraAndroidManager.promptFinishedWithTextEvent -= Prompt_Fertig;
		EtceteraAndroidManager.promptCancelledEvent -= Prompt_Abbruch;
		EtceteraAndroidManager.alertButtonClickedEvent -= Alert_Knopf;
	}
	
	/// <summary>
	/// PromtFeld 0 stores the player's name, 1 the searched name and starts the online game that
	/// waits for that player. An empty text counts as cancelled, so "-" stays and is asked again.
	/// </summary>
	void Prompt_Fertig(string Text)
	{
		// Whitespace-only text is also treated as cancelled, because it is trimmed before the
		// test. Config entry 0 holds the player's name and entry 13 the searched name.
		if (Text.Trim() == string.Empty) { Prompt_Abbruch(); return; }
		if (datenpack.PromtFeld == 0) { datenpack.Spieler1 = Text; datenpack.Config_Write(0); }
		else { datenpack.SuchName = Text; datenpack.Config_Write(13); Schirm = 3; }
	}
	
	// A cancelled search must not make the next random game a search game.
	void Prompt_Abbruch() { datenpack.PromtFeld = 0; }
	
	// Only the quit alert has this button.
	void Alert_Knopf(string Knopf) { if (Knopf == sprache.Ausgabe_Text(55)) { Application.Quit(); } }

	/// <summary>
	/// Does nothing when SlideMe is set. Otherwise it asks for a review through the Etcetera
	/// plugin, with localized texts 77 and 78 as title and message and the Amazon flag passed
	/// through.
	/// </summary>
	void Bewertung_abgeben()
	{
		if (SlideMe == true) { return; }
		
		if (Premium == true)
		{
			EtceteraAndroid.askForReview(25, 1, 4, sprache.Ausgabe_Text(77), sprache.Ausgabe_Text(78), Amazon); 
		}
		else
		{
			EtceteraAndroid.askForReview(25, 1, 4, sprache.Ausgabe_Text(77), sprache.Ausgabe_Text(78), Amazon);
		}
	}
	
	/// <summary>
	/// Syncs the language field with the active language. While the name is still "-", it opens the
	/// name prompt with PromtFeld 0, so the answer is stored as Spieler1. It also builds DeviceName
	/// from the device id, "T" and the current time parts joined without separators, and saves it
	/// as entry 14.
	/// </summary>
	void Namen_abfragen()
	{
		ConfFeld[4].m_Wert = sprache.Sprach_ID;
		if (datenpack.Spieler1 == "-")
		{
			datenpack.PromtFeld = 0;
			EtceteraAndroid.showAlertPrompt (sprache.Ausgabe_Text(70), sprache.Ausgabe_Text(71), sprache.Ausgabe_Text(72) , string.Empty, sprache.Ausgabe_Text(73), sprache.Ausgabe_Text(74));
			datenpack.DeviceName = SystemInfo.deviceUniqueIdentifier + "T" + System.DateTime.Now.Millisecond + System.DateTime.Now.Second + System.DateTime.Now.Minute + System.DateTime.Now.Hour + System.DateTime.Now.Day + System.DateTime.Now.Month + System.DateTime.Now.Year;
			datenpack.Config_Write(14);
		}
	}
	
	/// <summary>
	/// Picks a height class and derives the menu metrics. At height 720, the class is 3: Bereich =
	/// 550 − 10 − 20 = 520, Abstand = 6 and BHohe = (520 − 36) / 6 = 80 by integer division. Class
	/// 0 leaves out the gaps: BHohe = 250 / 6 = 41.
	/// </summary>
	void AuflArt()
	{
		if (Screen.height < 480) { ScreenArt = 0; }
		else if (Screen.height < 600) { ScreenArt = 1; }
		else if (Screen.height < 639) { ScreenArt = 2; }
		else if (Screen.height < 900) { ScreenArt = 3; }
		else if (Screen.height < 1600) { ScreenArt = 4; }
		else { ScreenArt = 5; }
        
		switch(ScreenArt)
		{
			case 0: //(Screen.height < 480)
				Bereich = 260 - hoehe * 2;
				Abstand = 2;
				BHohe = Bereich / 6;
				break;
			case 1: //(Screen.height < 600)
				Bereich = 420 - hoehe * 2 - 20;
				Abstand = 4;
				BHohe = (Bereich-(6*Abstand))/6;
				break;
			case 2: // (Screen.height < 639)
				Bereich = 540 - hoehe * 2 - 20;
				Abstand = 6;
				BHohe = (Bereich-(6*Abstand))/6;
				break;
			case 3: //(Screen.height < 900)
				Bereich = 550 - hoehe * 2 - 20;
				Abstand = 6;
				BHohe = (Bereich-(6*Abstand))/6;
				break;
			case 4: //(Screen.height < 1600) 
				Bereich = 740 - hoehe * 2 - 20;
				Abstand = 6;
				BHohe = (Bereich-(6*Abstand))/6;
				break;
			case 5: // (Screen.height >= 1600)
				Bereich = 1140 - hoehe * 2 - 20;
				Abstand = 6;
				BHohe = (Bereich-(6*Abstand))/6;
				break;		
		}
		
		// Runs on every call, so the back button on the partner page follows a language change
		// without extra code.
		Webbutton.m_Text = sprache.Ausgabe_Text(22);
		if (ScreenArt >= 5) { Webbutton.m_Fontgr = 5; } else { Webbutton.m_Fontgr= 3; }
	}

	/// <summary>
	/// Runs for every GUI event. The timeout value −1 keeps the screen from sleeping. GUIGroessen
	/// runs before AuflArt, so it uses the metrics from Start or from the previous call, and a size
	/// change reaches the buttons one call later.
	/// </summary>
	void OnGUI()
	{
		Screen.sleepTimeout = -1;
		GUIGroessen();
		AuflArt();
		switch(Schirm)
		{
			case 0: //Hauptmenü
				MenueButtons[0].m_Text = sprache.Ausgabe_Text(1);
				MenueButtons[1].m_Text = sprache.Ausgabe_Text(2);
				MenueButtons[2].m_Text = sprache.Ausgabe_Text(3)+"/"+sprache.Ausgabe_Text(43);
				MenueButtons[3].m_Text = sprache.Ausgabe_Text(44);
				MenueButtons[4].m_Text = sprache.Ausgabe_Text(49);
				MenueButtons[5].m_Text = sprache.Ausgabe_Text(4);
				
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				// Version in die Ecke
				VersionLabel.Paint();
				
				// Paint draws a widget and returns true on a click. A non-empty PartieInfos takes
				// the detour through screen 4, which clears it before the local game starts.
				if (MenueButtons[0].Paint() == true) 
				{
					if (datenpack.PartieInfos != string.Empty)
					{
						Schirm = 4;
					}
					else
					{
						Schirm = 2;
					}
				}
				// Buttons 1, 3 and 4 need Istonline; without it they only show the alert built
				// from texts 104 to 106.
				if (MenueButtons[1].Paint() == true) { if (Istonline == true) { Schirm = 8; } else { EtceteraAndroid.showAlert (sprache.Ausgabe_Text(104), sprache.Ausgabe_Text(105), sprache.Ausgabe_Text(106)); } }
				if (MenueButtons[2].Paint() == true) { Schirm = 1; }
				if (MenueButtons[3].Paint() == true) { if (Istonline == true) { Schirm = 10; } else { EtceteraAndroid.showAlert (sprache.Ausgabe_Text(104), sprache.Ausgabe_Text(105), sprache.Ausgabe_Text(106)); } }
				// The Werbung component is looked up again whenever it is missing or not finished,
				// and every press restarts StartWerbung; PaintWerbeSchirm waits for
				// werbung.fertig.
				if (MenueButtons[4].Paint() == true) { if (Istonline == true) {
						Schirm = 5;
						if (werbung == null || werbung.fertig == false) { werbung = (Werbung)GameObject.Find("WerbeBox").GetComponent("Werbung"); }
						StartCoroutine(werbung.StartWerbung());
						} else { EtceteraAndroid.showAlert (sprache.Ausgabe_Text(104), sprache.Ausgabe_Text(105), sprache.Ausgabe_Text(106)); } }
				// The quit alert's answer arrives in Alert_Knopf, which quits only on the button
				// labelled with text 55.
				if (MenueButtons[5].Paint() == true) { EtceteraAndroid.showAlert (sprache.Ausgabe_Text(56), sprache.Ausgabe_Text(54), sprache.Ausgabe_Text(55), sprache.Ausgabe_Text(53)); }
				break;
			case 1: //Einstellungen
				
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				MenueButtons[0].m_Text = sprache.Ausgabe_Text(75);
				MenueButtons[1].m_Text = sprache.Ausgabe_Text(76);
				MenueButtons[3].m_Text = sprache.Ausgabe_Text(43);
				MenueButtons[4].m_Text = sprache.Ausgabe_Text(102);
				MenueButtons[5].m_Text = sprache.Ausgabe_Text(5);
				
				// PromtFeld 0 routes the answer to Spieler1 in Prompt_Fertig; the current name is
				// the prompt's default text.
				if (MenueButtons[0].Paint() == true) 
				{ 
					datenpack.PromtFeld = 0;
					EtceteraAndroid.showAlertPrompt (sprache.Ausgabe_Text(70), sprache.Ausgabe_Text(71), sprache.Ausgabe_Text(72), datenpack.Spieler1, sprache.Ausgabe_Text(73), sprache.Ausgabe_Text(74));
				}
				if (MenueButtons[1].Paint() == true) { Schirm = 6; }
				if (MenueButtons[3].Paint() == true) { Schirm = 7; }
				if (MenueButtons[4].Paint() == true) { EtceteraAndroid.showEmailComposer ("4coins@gamestudio.example", "4coins "+ SystemInfo.deviceModel, sprache.Ausgabe_Text(103), false); }
				if (MenueButtons[5].Paint() == true) { Schirm = 0; }
				break;
			// Laden shows the loading box while the scene loads; Netzwerkspielan tells the game
			// scene which mode to start.
			case 2: //Lokale Spiele
				ladeelement.Laden = true;
				datenpack.Netzwerkspielan = false;
				Application.LoadLevel("FourCoins");
				break;
			case 3: //Anmeldung Netzwerk
				ladeelement.Laden = true;
				datenpack.Netzwerkspielan = true;
				Application.LoadLevel("FourCoins");
				break;
			case 4: // PartieInfos löschen
				// Clears PartieInfos and goes straight on to the local game on the next call.
				datenpack.PartieInfos = string.Empty;
				Schirm = 2;
				break;
			case 5: // Werbe und Partner Anzeige
				PaintWerbeSchirm();
				break;
			case 6: //Spiele Einstellungen
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				MenueButtons[6].m_Text = sprache.Ausgabe_Text(40);
				
				//Blocker
				ConfFeld[1].m_TextAnzahl = 4;
				// Every field is reconfigured and painted on each call, and its value is copied
				// into datenpack right away. The config is written only by the back button below.
				// Escape on this screen returns to the main menu without those writes, so changes
				// stay only in memory.
				ConfFeld[1].m_Fontgr = 3;
				ConfFeld[1].m_Ueberrolllen = true;
				ConfFeld[1].m_KlickIntervall = 0.4f;
				ConfFeld[1].m_Text[0] = sprache.Ausgabe_Text(10)+" 0";
				ConfFeld[1].m_Text[1] = sprache.Ausgabe_Text(10)+" 2";
				ConfFeld[1].m_Text[2] = sprache.Ausgabe_Text(10)+" 4";
				ConfFeld[1].m_Text[3] = sprache.Ausgabe_Text(10)+" 6";
				ConfFeld[1].Paint();
				// Maps field entries 0 to 3 to Blocker values 0, 2, 4 and 6.
				datenpack.Blocker = ConfFeld[1].m_Wert * 2;
		
				
				int fontasu;
				fontasu = 3;
				if (ScreenArt >= 5) { fontasu = 4; }
				
				//Zeit
				ConfFeld[0].m_TextAnzahl = 3;
				// Time entries 0, 1 and 2 become Zeit 15, 30 and 99, the reverse of the mapping in
				// Start.
				ConfFeld[0].m_Fontgr = fontasu;
				ConfFeld[0].m_Ueberrolllen = true;
				ConfFeld[0].m_KlickIntervall = 0.4f;
				ConfFeld[0].m_Text[0] = sprache.Ausgabe_Text(9) + ": " + sprache.Ausgabe_Text(16);
				ConfFeld[0].m_Text[1] = sprache.Ausgabe_Text(9) + ": " + sprache.Ausgabe_Text(17);
				ConfFeld[0].m_Text[2] = sprache.Ausgabe_Text(9) + ": " + sprache.Ausgabe_Text(18);
				ConfFeld[0].Paint();
				
				switch(ConfFeld[0].m_Wert)
				{
					case 1:
						datenpack.Zeit = 30;
						break;
					case 2:
						datenpack.Zeit = 99;
						break;
					case 0:
						datenpack.Zeit = 15;
						break;
				}
				
				//Spezial
				ConfFeld[2].m_TextAnzahl = 2;
				ConfFeld[2].m_Fontgr = fontasu;
				ConfFeld[2].m_Ueberrolllen = true;
				ConfFeld[2].m_KlickIntervall = 0.4f;
				ConfFeld[2].m_Text[0] = sprache.Ausgabe_Text(11) + ": " + sprache.Ausgabe_Text(18);
				ConfFeld[2].m_Text[1] = sprache.Ausgabe_Text(11) + ": " + sprache.Ausgabe_Text(19);
				ConfFeld[2].Paint();
				datenpack.Speziall = ConfFeld[2].m_Wert;
				
				
				//Sound
				ConfFeld[3].m_TextAnzahl = 3;
				// Three sound entries are offered, and as in Awake only entry 1 turns the menu
				// sound on.
				ConfFeld[3].m_Fontgr = fontasu;
				ConfFeld[3].m_Ueberrolllen = true;
				ConfFeld[3].m_KlickIntervall = 0.4f;
				ConfFeld[3].m_Text[0] = sprache.Ausgabe_Text(113) + ": " + sprache.Ausgabe_Text(18);
				ConfFeld[3].m_Text[1] = sprache.Ausgabe_Text(113) + ": " + sprache.Ausgabe_Text(19);
				ConfFeld[3].m_Text[2] = sprache.Ausgabe_Text(113) + ": " + sprache.Ausgabe_Text(118);
				ConfFeld[3].Paint();
				datenpack.Sound = ConfFeld[3].m_Wert;
				if (derSound.volume > 0 && datenpack.Sound != 1) { derSound.volume = 0f;  }
				if (derSound.volume == 0 && datenpack.Sound == 1) { derSound.volume = 0.4f;  }
				
				//Sprache
				ConfFeld[4].m_TextAnzahl = 2;
				// When the chosen entry differs from the active language, the language is switched
				// and the version text is rebuilt. Werbung is also marked unfinished, so the
				// partner page shows the loading box until it reports fertig again.
				ConfFeld[4].m_Fontgr = fontasu;
				ConfFeld[4].m_Ueberrolllen = true;
				ConfFeld[4].m_KlickIntervall = 0.4f;
				ConfFeld[4].m_Text[0] = sprache.Ausgabe_Text(14) + ": " + sprache.Ausgabe_Text(45);
				ConfFeld[4].m_Text[1] = sprache.Ausgabe_Text(14) + ": " + sprache.Ausgabe_Text(15);
				ConfFeld[4].Paint();
				if (sprache.Sprach_ID != ConfFeld[4].m_Wert) 
				{ 
					sprache.Sprache_Aendern(ConfFeld[4].m_Wert);
					Ausgabe_Sprache();
					if (werbung == null || werbung.fertig == false) { werbung = (Werbung)GameObject.Find("WerbeBox").GetComponent("Werbung"); }
					werbung.fertig = false;
				}
				
				// Writes config entries 0 to 8 and entry 17, then returns to the settings screen.
				if (MenueButtons[5].Paint() == true) { 
					for (int i = 0; i < 9; i++) {
						datenpack.Config_Write(i);
					} 
					//Zeit und Sound beabeiten
					datenpack.Config_Write(17);
					Schirm=1;
				}
				break;
			case 7: //Spielregeln
				Rect temp;
				IWLabel Lab;
				string ZEIL =  "\n";
				Lab = new IWLabel();
				// Landscape: a square help image on the left, with side height − 30 − BHohe, and
				// the rule text to its right. The height checks below override each other, so the
				// last one that matches sets the font code and the text offset.
				if (Screen.width >= Screen.height)
				{		
					temp = new Rect(5, BHohe, Screen.height - 30 - BHohe, Screen.height - 30 - BHohe);
					GUI.DrawTexture(new Rect(5, BHohe + 10, Screen.width-10, Screen.height - 65 - BHohe), guiToken.blank);
					GUI.DrawTexture(new Rect(5, BHohe + 10, Screen.width-10, Screen.height - 65 - BHohe), guiToken.blank);
					GUI.DrawTexture(temp, Hilfe);
					
					Lab.m_Groesse = new Rect(6 + temp.width, BHohe + 10, Screen.width - 11 - temp.width, Screen.height - 52);
					Lab.m_Fontgr = 2;
					Lab.m_Alligment = 1;
					
					// Ab 480 erhöhen
					if (Screen.height >= 479) { Lab.m_Fontgr = 8; }
					// From height 479 on, the paragraphs are separated by a blank line, and the
					// text box moves down 10 px, and another 20 px from 600.
					if (Screen.height >= 479) { ZEIL = "\n\n";  Lab.m_Groesse.yMin += 10; Lab.m_Groesse.yMax += 10; }

					// Ab 600 erhöhen
					if (Screen.height >= 600) {  Lab.m_Fontgr = 3; }
					if (Screen.height >= 600) {  Lab.m_Groesse.yMin += 20; Lab.m_Groesse.yMax += 20; }
					
					//höchtse Auflösung für 10,1"
					if (ScreenArt >= 5) {  Lab.m_Fontgr = 5; }
				}
				else
				{
					// Portrait: the help image is a square of width − 10. The text fills the space
					// from 90% of the image height below BHohe to 50 px above the bottom edge.
					temp = new Rect(5, BHohe, Screen.width - 10, Screen.width - 10);
					GUI.DrawTexture(new Rect(5, BHohe + 10, Screen.width-10, Screen.height - 52), guiToken.blank);
					GUI.DrawTexture(new Rect(5, BHohe + 10, Screen.width-10, Screen.height - 65 - BHohe), guiToken.blank);
					
					Rect rrect;
					rrect = new Rect();
					rrect.yMin = BHohe + temp.height * 0.9f;
					rrect.yMax = Screen.height - 50;
					Debug.Log(rrect + "." + temp);
					
					// When fewer than 200 px remain, the image is made smaller. At 480×640 (class
					// 3, BHohe 80) the text area is 503 to 590, only 87 px; since the width is
					// under 640, it becomes 405 to 590 and the image 200×200 at x 140.
					if (rrect.height < 200)
					{
						if (Screen.width < 640)
						{
							rrect.yMin = rrect.yMax - 185;
							temp = new Rect((Screen.width / 2)-100, BHohe, 200, 200);
						}
						else
						{
							rrect.yMin = rrect.yMax - 280;
							temp = new Rect(Screen.width / 2 - (Screen.width - 180)/2, BHohe, Screen.width - 180, Screen.width - 180);
						}
					}
					
					rrect.xMin = 8; rrect.xMax = Screen.width - 8;
					Lab.m_Groesse = new Rect(rrect.xMin, rrect.yMin, rrect.width, rrect.height);
							
					// Font codes are set as in landscape but by height thresholds 800, 1000 and
					// 1600, with the last match winning; the double line break here starts at
					// width 479.
					Lab.m_Fontgr = 2;
					Lab.m_Alligment = 1;
					// Ab 480 erhöhen
					if (Screen.width >= 479) { ZEIL = "\n\n";  Lab.m_Groesse.yMin += 10; Lab.m_Groesse.yMax += 10; }

					// Ab 800 erhöhen
					if (Screen.height >= 800) { Lab.m_Fontgr = 8; }
					// Ab 1000 erhöhen
					if (Screen.height >= 1000) {  Lab.m_Fontgr = 3; }
					//höchtse Auflösung für 10,1"
					if (Screen.height >= 1600) {  Lab.m_Fontgr = 5; }

					GUI.DrawTexture(temp, Hilfe);
				}
				
				// The rules are four localized paragraphs, texts 107 to 110, joined with ZEIL.
				Lab.m_Text = sprache.Ausgabe_Text(107)+ZEIL+sprache.Ausgabe_Text(108)+ZEIL+sprache.Ausgabe_Text(109)+ZEIL+sprache.Ausgabe_Text(110);
				Lab.Paint();
				
				MenueButtons[0].m_Text =  sprache.Ausgabe_Text(5);
		
				if (MenueButtons[0].Paint() == true) { Schirm=1; }
				break;
			case 8: //Netzwerk Optionen
				
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				MenueButtons[0].m_Text = sprache.Ausgabe_Text(80);
				MenueButtons[1].m_Text = sprache.Ausgabe_Text(81);
				MenueButtons[5].m_Text = sprache.Ausgabe_Text(5);
				
				// Button 0 starts a network game without a name. Button 1 sets PromtFeld 1, so a
				// confirmed search name is saved and screen 3 starts.
				if (MenueButtons[0].Paint() == true) { Schirm = 3; }
				if (MenueButtons[1].Paint() == true) { 
					datenpack.PromtFeld = 1;
					EtceteraAndroid.showAlertPrompt ( sprache.Ausgabe_Text(82), sprache.Ausgabe_Text(83), sprache.Ausgabe_Text(82), datenpack.SuchName, sprache.Ausgabe_Text(84), sprache.Ausgabe_Text(74));
				}
				if (MenueButtons[5].Paint() == true) { Schirm = 0; }
				break;
			case 9:
				break;
			case 10: //Highscorelist
				
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				MenueButtons[0].m_Text = sprache.Ausgabe_Text(85);
				MenueButtons[1].m_Text = sprache.Ausgabe_Text(86);
				MenueButtons[5].m_Text = sprache.Ausgabe_Text(5);
				
				// Because of the short-circuit, button 0 is only drawn and clickable while
				// inet.m_funktioniert is true.
				if ((highscoreelement.inet.m_funktioniert == true) && (MenueButtons[0].Paint() == true))
				{ 
					highscoreelement.inet.DevID = datenpack.DeviceName;
					ladeelement.Laden = true;
					highscoreelement.Laden = true;
					// Both loading flags are set before the coroutine starts. Screen 11 waits on
					// highscoreelement.Laden and uses ladeelement.Laden to jump to the player's
					// page once.
					StartCoroutine(highscoreelement.LadeHighscoreInet());
					Schirm = 11; 
				}
				if (MenueButtons[1].Paint() == true) { Schirm = 12; }
				if (MenueButtons[5].Paint() == true) { Schirm = 0; }
				break;
			case 11:
				// Draws nothing while the list is loading; the loading box stays visible.
				if (highscoreelement.Laden == true) { return; }
				int Art;
				Art = ScreenArt;
				// Screens narrower than 560 px use the class 2 layout at most, 360 px wide, even
				// when they are tall.
				if ((Screen.width < 560) && (ScreenArt > 2)) { Art = 2; }
				switch (Art)
				{
					case 0:
						highscoreelement.inet.m_AnzeigeAnzahl = 8;
						highscoreelement.inet.SetzeFontGr(2);
						highscoreelement.inet.m_Groesse = new Rect(Screen.width / 2 - 155, hoehe, 310, Bereich + 4*Abstand);
						break;
					case 1:
						highscoreelement.inet.m_AnzeigeAnzahl = 10;
						highscoreelement.inet.SetzeFontGr(2);
						highscoreelement.inet.m_Groesse = new Rect(Screen.width / 2 - 155, hoehe, 310, Bereich + 4*Abstand);
						break;
					case 2:
						highscoreelement.inet.m_Groesse = new Rect(Screen.width / 2 - 180, hoehe, 360, Bereich + 4*Abstand);
						highscoreelement.inet.m_AnzeigeAnzahl =  12;
						highscoreelement.inet.SetzeFontGr(2);
						break;
					case 3:
					case 4:
						highscoreelement.inet.m_Groesse = new Rect(Screen.width / 2 - 250, hoehe, 500, Bereich + 4*Abstand);
						highscoreelement.inet.m_AnzeigeAnzahl =  12;
						highscoreelement.inet.SetzeFontGr(3);
						break;
					case 5: // Gros
						highscoreelement.inet.m_Groesse = new Rect(Screen.width / 2 - 370, hoehe, 740, Bereich + 4*Abstand);
						highscoreelement.inet.m_AnzeigeAnzahl =  12;
						highscoreelement.inet.SetzeFontGr(5);
						break;
					
				}
				
				// Runs once per load and jumps to the page that holds the player's TopScore.
				// Example: position 23 (rank 24) with 12 per page gives 23 / 12 = 1, a start of
				// 12.
				if (ladeelement.Laden == true) 
				{
					ladeelement.Laden = false;
					HListenPos = highscoreelement.inet.ListenPosition(datenpack.TopScore, false);
					int stell = HListenPos / highscoreelement.inet.m_AnzeigeAnzahl;
					highscoreelement.inet.m_AnzeigeStart = (stell * highscoreelement.inet.m_AnzeigeAnzahl);
				}

				
				highscoreelement.inet.m_Uebertext = sprache.Ausgabe_Text(94);
				
				// Paint returning true means the list was closed, so control goes back to the
				// highscore menu.
				if (highscoreelement.inet.Paint() == true) 
				{ 
					Schirm = 10;
				}
				break;
			case 12:
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				//Hintergrund am Name
				GUI.DrawTexture(bgGroesse, guiToken.blank);
				
				MenueButtons[5].m_Text = sprache.Ausgabe_Text(5);
				
				// Each label shows a localized caption and, below it, a value from datenpack.
				MenueLabels[0].m_Text = sprache.Ausgabe_Text(95)+"\n"+datenpack.Siege;
				MenueLabels[1].m_Text = sprache.Ausgabe_Text(96)+"\n"+datenpack.Niederlagen;
				MenueLabels[2].m_Text = sprache.Ausgabe_Text(97)+"\n"+datenpack.Unentschieden;
				MenueLabels[3].m_Text = sprache.Ausgabe_Text(98)+"\n"+datenpack.Level + " / " + datenpack.Punkte;
					// The Reset button appears only when TopScore is at least 50 and Punkte is
					// below half of it. With TopScore 80, Punkte 39 shows it, because 39 < 40.
					// Pressing it sets Punkte to TopScore and writes entries 5 and 6.
					if ((datenpack.Punkte < datenpack.TopScore/2) && (datenpack.TopScore >= 50))
					{
						IWButton ResetB = new IWButton();
						ResetB.m_Groesse = MenueLabels[3].m_Groesse;
						// The button covers the right 3/13 of label 3; with a 240 px label, its
						// left edge moves about 185 px.
						ResetB.m_Groesse.xMin += ResetB.m_Groesse.width / 13 * 10;
						ResetB.m_Text = "Reset";
						ResetB.m_Fontgr = 2;
						if (ResetB.Paint()) 
						{ 
							datenpack.Punkte = datenpack.TopScore; 
							datenpack.Config_Write(5);
							datenpack.Config_Write(6);
						}
					}
				string Siegquote = datenpack.GetSiegQuote();
				// Label 4 is 20 px wider on each side for this paint only, and the next lines
				// restore it.
				MenueLabels[4].m_Groesse.xMin = MenueLabels[2].m_Groesse.xMin - 20;
				MenueLabels[4].m_Groesse.xMax = MenueLabels[2].m_Groesse.xMax + 20;
				MenueLabels[4].m_Text = sprache.Ausgabe_Text(99)+"\n"+Siegquote + " % / " + datenpack.TopScore;
				for (int index = 0; index < 5; index++)
				{
					MenueLabels[index].Paint();
				}
				if (MenueButtons[5].Paint() == true) { Schirm = 10; }
				MenueLabels[4].m_Groesse.xMin = MenueLabels[2].m_Groesse.xMin;
				MenueLabels[4].m_Groesse.xMax = MenueLabels[2].m_Groesse.xMax;
				break;
		}
	}
	
	/// <summary>
	/// Draws the partner page. The top button always leads back to the main menu. Until
	/// werbung.fertig is true, the loading box shows instead. After that come a top banner and a
	/// paged row of game banners, all sized from the screen.
	/// </summary>
	void PaintWerbeSchirm()
	{
		if (Webbutton.Paint() == true) { Schirm = 0; ladeelement.Laden = false; return; }
		if (werbung.fertig == true)
		{
			if (Screen.width != alteWidth || Screen.height != alteHeight) 
			{
				WerbeSeite = 0;
				alteWidth = Screen.width;
				alteHeight = Screen.height;
			}
			
			//Lade
			if (ladeelement.Laden == true) {ladeelement.Laden = false; }
			
			// The top banner has a 1024:500 ratio and is at most 1024 px wide, or the screen width
			// minus 20. It shrinks by 5% until at least 100 px remain below it. On 800×480 (BHohe
			// 61), the width starts at 780 and falls over eight steps to 514, which is 250 px
			// high, leaving 107.
			int TopBreite = 1024;
			int rest; 
			rest = Screen.height;
			if (Screen.width < TopBreite) 
			{
				TopBreite = Screen.width;
				TopBreite-=20;
			}
			
			rest -= BHohe + 2 + (500 * TopBreite / 1024) + 60; // 2 Pixel rand + 60 damits Schön aussieht
			
			while (rest < 100) 
			{
				TopBreite = 95 * TopBreite / 100; // 5 Prozent weniger ist 100
				rest = Screen.height;
				rest -= BHohe + 2 + (500 * TopBreite / 1024) + 60; // 2 Pixel rand + 60 damits Schön aussieht
			}
			
			MBut.m_Groesse = new Rect(Screen.width/2 - TopBreite/2, BHohe + 2, TopBreite, ( 500 * TopBreite / 1024));
			GUI.DrawTexture(MBut.m_Groesse,werbung.TopWerbung);
			if (MBut.Paint()) 
			{
				Application.OpenURL(werbung.TopWerbungLink);
			}
			
			// The game banner row starts 10 px below the top banner, so 10 px also come off rest.
			int SpielebannerY = BHohe + 4 + (500 * TopBreite / 1024);
			SpielebannerY+=10;
			rest-=10;
			int bisdahierrest;
			bisdahierrest = rest;
			
			// The game banners are 120 px high in landscape, and 80 or 90 px in portrait. They
			// shrink by 5% until 5 px remain. In the 800×480 example, 97 px remain, so the height
			// goes 120, 114, 108, 102, 96 and 91.
			int bannerhoe = 120;
			if (Screen.width >= Screen.height)
			{
				bannerhoe = 120;
				rest-= 120;
			}
			else
			{
				if (Screen.width < 800)
				{
					bannerhoe = 80;
					rest-= 80;
				}
				else
				{
					bannerhoe = 90;
					rest-= 90;
				}
			}
			
			while (rest < 5) 
			{
				bannerhoe = 95 * bannerhoe / 100; // 5 Prozent weniger ist 100
				rest = bisdahierrest;
				rest -= bannerhoe;
			}

				// Banners have a 180:120 ratio. TAnz is found by integer division before the float
				// conversion: the number of banners that fit on one side beside the centre banner
				// with 60 px to spare, doubled plus one for the page size. With height 91 on 800
				// px: width 136, (332 − 60) / 136 = 2 per side and 5 per page.
				int OnScreenpcMitte = Screen.width/2- 180 * bannerhoe / 120 / 2;				
				int OnScreenBreite = 180 * bannerhoe / 120;
				float TAnz;
				TAnz = (OnScreenpcMitte - 60) / OnScreenBreite;
				int TAnzBanner = (int)TAnz;
				TAnz *= 2f; TAnz += 1f;
				
				// anz2 is the page count as a fraction and anz2int the rounded-up page count; 12
				// banners at 5 per page give 2.4 and 3 pages.
				float anz2 = werbung.TAnzahl / TAnz;
				int anz2int = (int)System.Math.Ceiling(anz2);
				
				int Spielebannerlinks = OnScreenpcMitte - 5;
				int Spielebannerrechts = Screen.width/2 + 180 * bannerhoe / 120 / 2 + 5;
				
				// Index of the centre banner of the current page; in the example, page 1 starts at
				// banner 5.
				int position = WerbeSeite * (TAnzBanner *2 + 1);
				
				GUI.DrawTexture(new Rect(Screen.width/2 - 180 * bannerhoe / 120 / 2, SpielebannerY, 180 * bannerhoe / 120, bannerhoe),werbung.spielebanner[position]);
				SpieleLinks[0].m_Groesse = new Rect(Screen.width/2 - 180 * bannerhoe / 120 / 2, SpielebannerY, 180 * bannerhoe / 120, bannerhoe);
				if (SpieleLinks[0].Paint()) 
				{
					Application.OpenURL( werbung.spielebannerLink[position]);
				}
				
				if (TAnz > 0)
				{
					int akt = 0;
					int sonst = 1; 
					int sonst2 = WerbeSeite * (TAnzBanner * 2 + 1) + 1;
					// Runs TAnzBanner times, and on each pass places one banner to the left and
					// one to the right, alternating. In the example, banners 6 and 8 go left at x
					// 191 and 50, and 7 and 9 go right at x 473 and 614. Indices at or past
					// werbung.TAnzahl are skipped, but the outer edges still move.
					for (int Tanz2 = WerbeSeite * TAnzBanner; Tanz2 < WerbeSeite * TAnzBanner + TAnzBanner; Tanz2++)
					{
						int bis;
						bis = Screen.width/2 - OnScreenBreite / 2 - (OnScreenBreite + 5)*(akt+1);
						if (sonst2 < werbung.TAnzahl)
						{
							GUI.DrawTexture(new Rect(bis, SpielebannerY, OnScreenBreite, bannerhoe),werbung.spielebanner[sonst2]);
							SpieleLinks[sonst].m_Groesse = new Rect(bis, SpielebannerY, OnScreenBreite, bannerhoe);
							if (SpieleLinks[sonst].Paint()) 
							{
								Application.OpenURL( werbung.spielebannerLink[sonst2]);
							}
							sonst = sonst + 1;
						}
						sonst2 = sonst2 + 1;
						Spielebannerlinks = bis-5; 
						bis = Screen.width/2 + OnScreenBreite / 2 + 5 + (OnScreenBreite + 5) * akt;
						if (sonst2 < werbung.TAnzahl)
						{
							GUI.DrawTexture(new Rect(bis, SpielebannerY, OnScreenBreite, bannerhoe),werbung.spielebanner[sonst2]);
							SpieleLinks[sonst].m_Groesse = new Rect(bis, SpielebannerY, OnScreenBreite, bannerhoe);
							if (SpieleLinks[sonst].Paint()) 
							{
								Application.OpenURL(werbung.spielebannerLink[sonst2]);
							}
							sonst = sonst + 1;
						}
						Spielebannerrechts = bis + OnScreenBreite + 5;
						sonst2 = sonst2 + 1;
						akt = akt + 1;
					} // Ende der For schleife
				}
				
				// Arrows appear only when there is more than one page: the right one while a later
				// page exists, the left one past page 0. Each sits beside the outer edges of the
				// row and is 52/120 of the banner height wide.
				if (anz2 > 1)
				{
					if (WerbeSeite + 1 < anz2int)
					{
						SRechts.m_Groesse = new Rect(Spielebannerrechts,SpielebannerY,52 * bannerhoe / 120,bannerhoe);
						if (SRechts.Paint())
						{
							WerbeSeite = WerbeSeite + 1;
						}
					}
					if (WerbeSeite > 0)
					{
						SLinks.m_Groesse = new Rect(Spielebannerlinks - 52 * bannerhoe / 120,SpielebannerY,52 * bannerhoe / 120,bannerhoe);
						if (SLinks.Paint())
						{
							WerbeSeite = WerbeSeite -1;
						}
					}
				}
		}
		else
		{
			// Keeps the loading box up and restarts at the first page while the partner data is
			// not ready.
			if (ladeelement.Laden == false) {ladeelement.Laden = true; }
			WerbeSeite = 0;
		}
	}
	
	void Update()
	{
		// In any sub-screen, Escape goes straight to the main menu, not one level up. Only screen
		// 1 writes config entries 0 to 8 and 17 first, as its back path does on screen 6.
		if (Schirm != 0) // In Untermenü
		{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				if (Schirm == 1)
				{
					for (int i = 0; i < 9; i = i + 1) {
							datenpack.Config_Write(i);
					}
					datenpack.Config_Write(17);

				}
				
				Schirm = 0;
				// Wie der Zurück-Knopf der Partnerseite: eine noch ladende Seite schließt die Ladebox
				ladeelement.Laden = false;
			}
		}
		else
		{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				// On the main menu, Escape opens the same quit alert as the quit button.
				EtceteraAndroid.showAlert (sprache.Ausgabe_Text(56), sprache.Ausgabe_Text(54), sprache.Ausgabe_Text(55), sprache.Ausgabe_Text(53));
			}
		}
	}

	
	/// <summary>
	/// Sets the public Speziall text from datenpack.Speziall: 1 gives text 18 and 0 gives text 19.
	/// Other values leave the text unchanged.
	/// </summary>
	void SpeziallStufe()
	{
		switch(datenpack.Speziall)
		{
			case 1:
				Speziall = sprache.Ausgabe_Text(18);
				break;
			case 0:
				Speziall = sprache.Ausgabe_Text(19);
				break;
		}
	}

	/// <summary>
	/// Toggles datenpack.Speziall between 0 and 1; any other value becomes 0.
	/// </summary>
	void SpeziallWert()
	{
		switch(datenpack.Speziall)
		{
			case 0:
				datenpack.Speziall = 1;
				break;
			case 1:
				datenpack.Speziall = 0;
				break;
			default:
				datenpack.Speziall = 0;
				break;
		}
	}
	
	
	/// <summary>
	/// Builds the version label from "ver ", Version and " D", plus P, A or S for each set flag
	/// (Premium, Amazon, SlideMe). With only Premium set it reads "ver 1.8.2 DP". It is called
	/// again after a language change.
	/// </summary>
	void Ausgabe_Sprache()
	{
		VersionLabel.m_Text =  "ver "+ Version;
		
		VersionLabel.m_Text += " D";
		if (Premium == true) { VersionLabel.m_Text += "P"; }
		if (Amazon == true) { VersionLabel.m_Text += "A"; }
		if (SlideMe == true) { VersionLabel.m_Text += "S"; }
		SpeziallStufe();
	}

	/// <summary>
	/// Sets all rectangles and fonts from the current screen and the metrics from AuflArt. Button k
	/// lies at k·BHohe + (k+1)·Abstand, except button 0, which uses hoehe + Abstand. At class 3
	/// (BHohe 80, Abstand 6) the buttons start at y 11, 92, 178 and on to 436.
	/// </summary>
	void GUIGroessen()
	{
		VersionLabel.m_Groesse = new Rect( Screen.width - 100, Screen.height -30 , 100, 30 );
		VersionLabel.m_Alligment = 3;
		bool AndersdeliSizediBandyBack;
		AndersdeliSizediBandyBack = false;
		// Screens of 400 px or less in either dimension get smaller fonts and the small-screen
		// font branch in the loop below. Class 5 clears that flag again and uses wider buttons.
		if ((Screen.width > 400) && (Screen.height > 400))
		{
			VersionLabel.m_Fontgr = 2;
			AndersdeliSizediBandyBack = false;
			Spieler.m_Fontgr = 3;
			Spieler.m_Groesse = new Rect ( Screen.width / 2 - 40, 120, 180, 35 );
		}
		else
		{
			VersionLabel.m_Fontgr = 1;
			AndersdeliSizediBandyBack = true;
			Spieler.m_Fontgr = 2;
			VersionLabel.m_Groesse = new Rect( Screen.width - 100, Screen.height -30 , 100, 30 );
		}
		if (ScreenArt >= 5) //(Screen.height >= 1600)
		{
			VersionLabel.m_Fontgr = 3;
			AndersdeliSizediBandyBack = false;
			Spieler.m_Fontgr = 4;
			VersionLabel.m_Groesse = new Rect( Screen.width - 200, Screen.height -40 , 200, 40 );
			bgGroesse = new Rect( Screen.width / 2 - 340, hoehe, 680, Bereich + 4*Abstand);
			
			MenueButtons[0].m_Groesse = new Rect( Screen.width / 2 - 300,hoehe + Abstand, 600, BHohe);
			MenueButtons[1].m_Groesse = new Rect( Screen.width / 2 - 300, BHohe + Abstand * 2, 600, BHohe);
			MenueButtons[2].m_Groesse = new Rect( Screen.width / 2 - 300, 2*BHohe + Abstand * 3, 600, BHohe);
			MenueButtons[3].m_Groesse = new Rect( Screen.width / 2 - 300, 3*BHohe + Abstand * 4, 600, BHohe);
			MenueButtons[4].m_Groesse = new Rect( Screen.width / 2 - 300, 4*BHohe + Abstand * 5, 600, BHohe);
			MenueButtons[5].m_Groesse = new Rect( Screen.width / 2 - 300, 5*BHohe + Abstand * 6, 600, BHohe);
			MenueButtons[6].m_Groesse = new Rect( Screen.width / 2 - 300, 6*BHohe + Abstand * 7, 600, BHohe);
		}
		else
		{
		
			bgGroesse = new Rect( Screen.width / 2 - 150, hoehe, 300, Bereich + 4*Abstand);
			
			MenueButtons[0].m_Groesse = new Rect( Screen.width / 2 - 120,hoehe + Abstand, 240, BHohe);
			MenueButtons[1].m_Groesse = new Rect( Screen.width / 2 - 120, BHohe + Abstand * 2, 240, BHohe);
			MenueButtons[2].m_Groesse = new Rect( Screen.width / 2 - 120, 2*BHohe + Abstand * 3, 240, BHohe);
			MenueButtons[3].m_Groesse = new Rect( Screen.width / 2 - 120, 3*BHohe + Abstand * 4, 240, BHohe);
			MenueButtons[4].m_Groesse = new Rect( Screen.width / 2 - 120, 4*BHohe + Abstand * 5, 240, BHohe);
			MenueButtons[5].m_Groesse = new Rect( Screen.width / 2 - 120, 5*BHohe + Abstand * 6, 240, BHohe);
			MenueButtons[6].m_Groesse = new Rect( Screen.width / 2 - 120, 6*BHohe + Abstand * 7, 240, BHohe);
		}
		
		// Only indices 0 to 5 are laid out here. Each selection field is the button rectangle
		// widened by 30 px on each side, and each label takes the button rectangle.
		for (int Index = 0; Index < 6; Index++)
		{
			ConfFeld[Index].m_Groesse = MenueButtons[Index].m_Groesse;
			ConfFeld[Index].m_Groesse.xMin -= 30;
			ConfFeld[Index].m_Groesse.xMax += 30;
			ConfFeld[Index].m_ScreenArt = ScreenArt;
			
			MenueLabels[Index].m_Groesse = MenueButtons[Index].m_Groesse;
			
			if (AndersdeliSizediBandyBack == true) 
			{ 
				MenueButtons[Index].m_Fontgr = 3; 
				if (Screen.height < 400) {  MenueLabels[Index].m_Fontgr = 2; }
				else {MenueLabels[Index].m_Fontgr = 3;}; 
			}
			else
			{ 
				// Fonts are chosen here: code 4, or 5 from height 1600; small screens use 3 for
				// buttons and 2 or 3 for labels.
				if (Screen.height < 1600) 
				{
					MenueButtons[Index].m_Fontgr = 4; 
					MenueLabels[Index].m_Fontgr = 4;
				}
				else
				{
					MenueButtons[Index].m_Fontgr = 5; 
					MenueLabels[Index].m_Fontgr = 5;
				}
			}
			
			ConfFeld[Index].m_Groesse = MenueButtons[Index].m_Groesse;
			ConfFeld[Index].m_Groesse.xMin -= 30;
			ConfFeld[Index].m_Groesse.xMax += 30;
		}
		
		// The partner page's back button sits at the very top, centred, one button height high.
		if (ScreenArt >= 5) { Webbutton.m_Groesse =  new Rect(Screen.width/2-200,0, 400, BHohe); } else { Webbutton.m_Groesse =  new Rect(Screen.width/2-120,0, 240, BHohe); }
		
	}
	
	/// <summary>
	/// Returns the object named LoadingBox if one exists; otherwise it instantiates the token's
	/// loading box prefab under that name, so guiToken must already be set.
	/// </summary>
	GameObject GetLadeObjekt()
	{
		GameObject Test;
		GameObject del;
		del = GameObject.Find("LoadingBox");
		if (del != null)  { Test = del; }
			else
		{
			Test = (GameObject) Instantiate (guiToken.loadingBox);
			Test.name = "LoadingBox";
		}
		return Test;
	}
	
	// Testen ob das Netzwerk erreichbar ist
	void PruefeInet() 
    {
        // Called every ten seconds. Each call starts a new request, so when a request takes longer
        // than that, the one that finishes last sets Istonline.
        StartCoroutine(IsConnectionToServerOk());
    }
    
    IEnumerator IsConnectionToServerOk() 
    {
        string URL = "http://www.gamestudio.example/HandySpiele/IstOnline.php";
        WWW www = new WWW(URL);
        yield return www;
        if (www.error != null) { Istonline = false;  } else { Istonline = true;  }
    }   
	
	/// <summary>
	/// Same find-or-create pattern as GetLadeObjekt, for the object named HighscoreBox.
	/// </summary>
	GameObject GetHighscoreObjekt()
	{
		GameObject Test;
		GameObject del;
		del = GameObject.Find("HighscoreBox");
		if (del != null)  { Test = del; }
			else
		{
			Test = (GameObject) Instantiate (guiToken.highscoreBox);
			Test.name = "HighscoreBox";
		}
		return Test;
	}
}
