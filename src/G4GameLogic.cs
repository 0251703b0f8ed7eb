/*
 * Runs a four-in-a-row round on a grid of 8 rows by 9 columns, offline or over Photon, as a phase
 * machine held in Spielphase. Update moves Spielphase on each frame, and OnGUI turns it into
 * status text, labels and menu buttons. A round runs from setup in phase 0 (reset, random cells,
 * board creation and, online, a ReadyForGo handshake) to phase 1, where the current chip hovers
 * over a column until the deadline in g4Steuerung.Zeit. From there Pruefen_Gewinner leads on to
 * phase 3 (next turn), phases 5 to 7 (the special chip shift) or phase 4 (result and menu).
 * Online, the peer whose ID equals GameLogicNet.playerWhoIsIt draws the random cells and the round
 * settings and sends them by RPC. Spielbrett and G4Steuerung hold the board cells, column counts
 * and input, and their fields are read and written here directly, so the order of calls in each
 * phase matters.
 */
using System;
using UnityEngine;

public class G4GameLogic : MonoBehaviour
{
    /// <summary>
    /// Number of value-1 cells that ZufallsChipsErzeugen places in RandomChipPos. Start replaces it
    /// with datenpack.Blocker, and the owner peer sends it to the other peer in SpielConfig.
    /// </summary>
    public int RandomChipAnz = 8;

    /// <summary>
    /// Number of value-2 cells. They are drawn before any value-1 cell and only in rows 6 and 7.
    /// Start copies it from datenpack.Speziall.
    /// </summary>
    public int SpeziallChipAnz = 1;

    /// <summary>
    /// Random layout for the coming round, indexed [row 0..7, column 0..8]. 0 is free, and 1 and 2
    /// are written by ZufallsChipsErzeugen. SpielNullstellen clears it, and RasterChipPosR sends
    /// its non-zero cells.
    /// </summary>
    public int[,] RandomChipPos = new int[8, 9];

    /// <summary>
    /// Holds 1 for every cell of a line of four found by Pruefen_Gewinner, with the same indexing
    /// as RandomChipPos. Only SpielNullstellen clears it.
    /// </summary>
    public int[,] GewinnerChip = new int[8, 9];

    /// <summary>
    /// Chooses the chip colour. True makes SpielerChipErzeugen spawn ChipRot and set Player to 1;
    /// false spawns ChipGelb and sets Player to 2. Phase 3 flips it each turn, and SpielNullstellen
    /// sets it from Anfangen.
    /// </summary>
    public bool Spielrot = true;

    /// <summary>
    /// One anchor per column (0..8). The hovering chip is spawned at, and moved to, the anchor of
    /// the chosen column.
    /// </summary>
    public GameObject[] Spaltenpunkte = new GameObject[9];

    private G4Steuerung g4Steuerung;

    private Spielbrett spielbrett;

    public Datenpack datenpack;

    /// <summary>
    /// Awake sets this to 0, because it clears IslandWorld before testing it.
    /// </summary>
    public int Header = 75;

    /// <summary>
    /// Prefabs that Spawn_Chip_Erzeugen uses for ChipPos values 1, 2, 3 and 4, in the order of
    /// these four fields. ChipRot and ChipGelb are also the hovering chips of Player 1 and Player
    /// 2.
    /// </summary>
    public UnityEngine.Object ChipRot;

    public UnityEngine.Object ChipGelb;

    public UnityEngine.Object ChipBlau;

    public UnityEngine.Object SpeziallChip;

    /// <summary>
    /// Prefab that Awake instantiates only when no object named "Datenpack(Clone)" exists yet, so
    /// repeated scene loads find the existing one instead of making another.
    /// </summary>
    public UnityEngine.Object Datenpack;

    public UnityEngine.Object GUITokenObject;

    private GUIToken guiToken;

    /// <summary>
    /// The current player's chip. SpielerChipErzeugen replaces it, and in phase 1 Update moves it
    /// onto the hovered column every frame.
    /// </summary>
    public GameObject PlazierChip;

    /// <summary>
    /// Parent transform of every chip spawned in this class.
    /// </summary>
    public GameObject ChipSammeler;

    private Chip chip;

    private CameraToggle cameraToggle;

    public G4Sprache sprache;

    /// <summary>
    /// Phase number. 99 waits for an opponent online, 0 sets up, 1 runs a turn, 3 changes turns, 4
    /// shows the result, and 5 to 7 handle the special chip. Update advances it, and OnGUI only
    /// reads it; OnGUI clears the status text in phases 2 and 6.
    /// </summary>
    public int Spielphase;

    /// <summary>
    /// 1 or 2, copied from Spielrot whenever a hovering chip is spawned. In kiModus, Player 2 hands
    /// each frame of phase 1 to g4Steuerung.botTurn.
    /// </summary>
    public int Player;

    /// <summary>
    /// Result of Pruefen_Gewinner. 0 means no line yet, 1 or 2 the player with a line, and 3 a full
    /// board or lines for both players. SpielEndet sets 1 or 2 directly.
    /// </summary>
    public int Win;

    /// <summary>
    /// Cells placed so far by ZufallsChipsErzeugen. Generation is complete when it equals
    /// RandomChipAnz + SpeziallChipAnz.
    /// </summary>
    public int RandomChipZaehler;

    /// <summary>
    /// In phase 0 a non-zero value stalls setup until a reset has run; a zero value requests a
    /// reset.
    /// </summary>
    public int ChipAnz;

    /// <summary>
    /// Gate in SpielNullstellen: only while it is true are the grids cleared and the starting side
    /// swapped, and that call sets it back to false.
    /// </summary>
    public bool RundeBeendet = true;

    /// <summary>
    /// Phase 6 counts the chips to shift only while this is true; phase 7 sets it back to true for
    /// the next special move.
    /// </summary>
    public bool Speziallverschieben = true;

    /// <summary>
    /// Limits the ReadyForGo message in phase 3 to one send per turn change. It is set back once
    /// both ready flags were seen.
    /// </summary>
    public bool SendReady = true;

    /// <summary>
    /// Phase 6 moves on to phase 7 only while this is false, and phase 7 sets it to true again.
    /// </summary>
    public bool Kill = true;

    /// <summary>
    /// True while the in-game menu is closed. While it is false offline, Pause pushes the deadline
    /// back and OnGUI stops recomputing Countdown.
    /// </summary>
    public bool Menuehidden = true;

    /// <summary>
    /// Number of chips above the special chip in its column, counted by AnzahlChipVerschieben.
    /// Phase 6 compares it with VerschiebenChip, and phase 5 zeroes both.
    /// </summary>
    public int Verschieben;

    public int VerschiebenChip;

    /// <summary>
    /// Last screen size seen by Update. Both start at 0, so the first Update always calls
    /// Bildschirm_Seitenverhaeltnis, and any later resize calls it again.
    /// </summary>
    public int Screen_x;

    public int Screen_y;

    /// <summary>
    /// Awake sets this to 1 when the screen is under 500 pixels both wide and high.
    /// </summary>
    public int Minus;

    /// <summary>
    /// Points and levels of both slots, shown in labels 4 and 5. PunkteVerteilung changes the
    /// points, and on each peer the slot of its own role is also written to datenpack.Punkte.
    /// </summary>
    public int Spieler1Punkte;

    public int Spieler2Punkte;

    public int Spieler1Level;

    public int Spieler2Level;

    /// <summary>
    /// Set in phase 4 from Win: Spieler1 for 1, Spieler2 for 2, and text 97 for anything else.
    /// OnGUI builds the offline result text from it.
    /// </summary>
    public string Gewinner;

    public string Spieler1;

    public string Spieler2;

    /// <summary>
    /// Status line painted in label 0. OnGUI rewrites it on every GUI event from Spielphase,
    /// Spielrot and the peer role.
    /// </summary>
    public string Ausgabe;

    /// <summary>
    /// Seconds left in the current turn: the deadline minus Time.time, rounded. Negative once the
    /// time is up.
    /// </summary>
    public float Countdown;

    /// <summary>
    /// Chosen at random in Awake. SpielNullstellen flips it every round and gives Spielrot its new
    /// value; the owner peer sends it in SpielConfig.
    /// </summary>
    public bool Anfangen;

    public bool Generiert;

    public bool RundeStart;

    public bool RandomChipErzeugen;

    public bool RandomChipSetzen;

    public bool ChipAusserhalbRaster;

    public bool ZeitPlus;

    /// <summary>
    /// Set by this peer when it asks for a rematch as the non-owner (ReplayClient) or as the owner
    /// (ReplayServer). Phase 4 starts a new round once both are true and then clears both.
    /// </summary>
    public bool ReplayClient;

    public bool ReplayServer;

    /// <summary>
    /// Ready flags of the ReadyForGo handshake, one per role. A step that needs both waits until
    /// both are true and then clears them.
    /// </summary>
    public bool ClientReady;

    public bool ServerReady;

    /// <summary>
    /// Once true, phase 0 stops calling SpielerDatenSenden and goes on to reset and generation.
    /// </summary>
    public bool SpielerConfigGesendet;

    public bool ServerDatenGesendet;

    public bool ClientDatenGesendet;

    public bool IslandWorld;

    public bool NeuLadenLevel;

    /// <summary>
    /// Holds the matchmaker. Start deactivates it for an offline game.
    /// </summary>
    public UnityEngine.GameObject netzwerkObjekt;

    public PhotonView myPhotonView;

    private G4RandomMatchmaker g4RandomMatchmaker;

    /// <summary>
    /// Make sure the owner schedules StarteR and RasterChipPosR only once per round.
    /// SpielNullstellen clears both.
    /// </summary>
    public bool RasterStart;

    public bool RasterChipPos;

    private IWLabel dText;

    /// <summary>
    /// Set when a network match ends because a peer left or the room emptied. While it is set and
    /// still connected, OnGUI disconnects.
    /// </summary>
    public bool Abbruch;

    public UnityEngine.Texture2D headerTexture;

    public UnityEngine.Texture2D bottomTexture;

    /// <summary>
    /// OnGUI draws nothing but AuflArt until this is true. Offline, the first OnGUI event sets it.
    /// </summary>
    public bool ready;

    public UnityEngine.GameObject nloadingBox;

    public Ladeelement ladeelement;

    /// <summary>
    /// Keeps StarteNet scheduled only once while waiting for ready.
    /// </summary>
    public bool VerzStart;

    /// <summary>
    /// Board part found by name on the first OeffneSpielbrett call. Update rotates it according to
    /// aufMachStatus.
    /// </summary>
    private UnityEngine.GameObject Ablage;

    /// <summary>
    /// Screen height bucket 0..5 from AuflArt. It chooses the button spacing, and bucket 5 also
    /// gives wider buttons.
    /// </summary>
    private int ScreenArt;

    /// <summary>
    /// Menu layout from AuflArt: Bereich is the usable height, Abstand the gap and BHohe the button
    /// height.
    /// </summary>
    private int BHohe;

    private int Bereich;

    private int Abstand;

    /// <summary>
    /// Backdrop rectangle behind labels 0 and 1, sized in GUIGroessen.
    /// </summary>
    private Rect bgGroesse;

    /// <summary>
    /// Side length of the two corner images and width of the name and points labels under them: 84,
    /// 110, 130 or 200 pixels.
    /// </summary>
    private int Qudrat;

    /// <summary>
    /// Enters AuflArt twice per bucket: with 5, Bereich loses 10 pixels.
    /// </summary>
    private int hoehe = 5;

    /// <summary>
    /// Only slots 1 to 3 get text and are painted here.
    /// </summary>
    private IWButton[] MenueButtons = new IWButton[4];

    /// <summary>
    /// Label 0 is the status text, 1 the countdown, 2 and 3 the player names, and 4 and 5 their
    /// level and points.
    /// </summary>
    private IWLabel[] MenueLabels = new IWLabel[6];

    private GameObject nHighscoreBox;

    private Highscoreelement highscoreelement;

    public bool SuchSpiel;

    /// <summary>
    /// Drives the board part animation in Update: 0 is idle, 1 rotates it to 90 degrees and 2
    /// rotates it back to 0.
    /// </summary>
    private int aufMachStatus;

    private GameObject PiratO;

    private GameObject SunO;

    /// <summary>
    /// Awake sets this to true, so SpielerChipErzeugen takes the column from Touch_y rather than
    /// Maus_y.
    /// </summary>
    public bool MobielEndgeraet = false;

    /// <summary>
    /// Aspect ratio bucket 1..13 from Bildschirm_Seitenverhaeltnis, set just before
    /// CameraToggle.CameraAnsicht runs.
    /// </summary>
    public int BildschirmModus = 0;

    public UnityEngine.AudioClip Sound_Fallen;

    public UnityEngine.AudioClip Sound_auf;

    public UnityEngine.AudioClip Sound_VFallen;

    public UnityEngine.AudioClip Sound_Zeit;

    public UnityEngine.AudioClip Sound_Stern;

    public UnityEngine.AudioClip Sound_Start;

    public UnityEngine.AudioSource Sound;

    /// <summary>
    /// True while PlayCountDown repeats. Update cancels the repeat when the turn ends or time is
    /// added.
    /// </summary>
    public bool CountDownlauft = false;

    /// <summary>
    /// Update treats it like an Escape press and clears it.
    /// </summary>
    public bool iPhoneBack = false;

    private IWIconButton iOSButton;

    private float iPhoneTimer = 0.0f;

    /// <summary>
    /// Reset handshake of phase 0. Nullstellen asks for SpielNullstellen, and Nullgestellt records
    /// that it ran, so it runs once per request.
    /// </summary>
    public bool Nullstellen;

    public bool Nullgestellt;

    /// <summary>
    /// Set when this peer pressed rematch; it keeps button 1 hidden until SpielNullstellen clears
    /// it.
    /// </summary>
    public bool Rematch_angefragt;

    private IWRohstoffButton Einsatz;

    /// <summary>
    /// Points at the start of a network session. AbfangHighscorePunkte restores them if the session
    /// dropped them far enough.
    /// </summary>
    private int startPunkte;

    public IWButton HButton;

    public UnityEngine.Texture2D Hilfe;

    /// <summary>
    /// Toggled by HButton; while true, OnGUI draws ZeigeHilfePopUp.
    /// </summary>
    public bool Hilfean;

    /// <summary>
    /// Time at which the wait for an opponent began; phase 99 compares it with warteDauer.
    /// </summary>
    private float warteStartZeit;

    /// <summary>
    /// Set by ErzeugeSpielbrett in kiModus. RundeStarten in kiModus only starts the turn once it is
    /// true.
    /// </summary>
    private bool kiSpielfeldErzeugt;

    /// <summary>
    /// Seconds to wait connected in phase 99 before switching to the bot.
    /// </summary>
    private float warteDauer = 20f;

    public G4GameLogic()
    {
    }

    /// <summary>
    /// Runs once a second from Start. Offline with the menu open, adding 1 per second to the
    /// deadline keeps the remaining turn time where it was. Example: a deadline of 50 at Time.time
    /// 40 leaves 10 seconds; three seconds later it is 53 at 43, still 10. Online the clock never
    /// pauses.
    /// </summary>
    private void Pause()
    {
        if (!this.Menuehidden && !this.datenpack.Netzwerkspielan)
        {
            this.g4Steuerung.Zeit++;
        }
    }

    /// <summary>
    /// Clears the flags, finds the scene objects this class drives and picks a random starting
    /// side. GUIToken, Main Camera, ChipSammeler and G4NetzwerkObjekt have to be in the scene,
    /// because their components are read without a null check.
    /// </summary>
    private void Awake()
    {
        this.Hilfean = false;
        this.IslandWorld = false;
        this.dText = new IWLabel();
        this.iPhoneBack = false;
        this.iOSButton = new IWIconButton();
        this.iOSButton.m_Typ = 14;
        this.iOSButton.m_exakt = true;
        this.iOSButton.m_gestrecht = true;
        this.CountDownlauft = false;
        this.SuchSpiel = false;
        this.VerzStart = false;
        // guiToken has to be set before GetLadeObjekt, which may instantiate guiToken.loadingBox.
        this.guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
        this.nloadingBox = this.GetLadeObjekt();
        this.ladeelement = (Ladeelement)this.nloadingBox.GetComponent("Ladeelement");
        this.ready = false;
        this.NeuLadenLevel = false;
        this.Abbruch = false;
        this.RasterStart = false;
        this.RasterChipPos = false;
        this.Spielphase = 99;
        this.Screen_x = 0;
        this.Screen_y = 0;
        // Random.Range with int arguments excludes the upper bound, so num is 0 or 1 and each side
        // starts in about half the games.
        int num = UnityEngine.Random.Range(0, 2);
        if (num == 1)
        {
            this.Anfangen = true;
        }
        else
        {
            this.Anfangen = false;
        }
        // Instantiate names the copy "Datenpack(Clone)", the same name the two Find calls below
        // look up.
        if (GameObject.Find("Datenpack(Clone)") == null)
        {
            Instantiate(this.Datenpack, new Vector3(0f, 0f, 0f), new Quaternion(0f, 0f, 0f, 0f));
        }
        this.datenpack = (Datenpack)GameObject.Find("Datenpack(Clone)").GetComponent("Datenpack");
        this.sprache = (G4Sprache)GameObject.Find("Datenpack(Clone)").GetComponent("G4Sprache");
        this.netzwerkObjekt = GameObject.Find("G4NetzwerkObjekt");
        this.g4RandomMatchmaker = (G4RandomMatchmaker)this.netzwerkObjekt.GetComponent("G4RandomMatchmaker");
        this.ChipSammeler = GameObject.Find("ChipSammeler");
        this.cameraToggle = (CameraToggle)GameObject.Find("Main Camera").GetComponent("CameraToggle");
        this.PiratO = GameObject.Find("Pirat");
        this.SunO = GameObject.Find("Sun");
        if (this.PiratO != null)
        {
            this.PiratO.transform.localPosition = new Vector3(447f, this.PiratO.transform.localPosition.y, this.PiratO.transform.localPosition.z);
        }
        if (this.SunO != null)
        {
            this.SunO.transform.localPosition = new Vector3(232f, this.SunO.transform.localPosition.y, this.SunO.transform.localPosition.z);
        }
        // With this set here, chips follow the touch column in SpielerChipErzeugen.
        this.MobielEndgeraet = true;
        if (UnityEngine.Screen.height < 500 && UnityEngine.Screen.width < 500)
        {
            this.Minus = 1;
        }
        // IslandWorld was set to false at the top of Awake, so Header becomes 0 and the
        // IslandWorld block below is skipped.
        if (!this.IslandWorld)
        {
            this.Header = 0;
        }
        if (this.IslandWorld)
        {
            this.Einsatz = new IWRohstoffButton();
            this.HButton = new IWButton();
            this.HButton.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 20), (float)(UnityEngine.Screen.height - 60), 200f, 50f);
        }
    }

    /// <summary>
    /// Unity runs every Awake first, so datenpack and sprache are ready here. Offline the game
    /// moves straight to phase 0 with names from sprache. Online it stays in phase 99 and puts the
    /// local name, points and level into the Spieler1 fields, which SpielerDatenSenden later moves
    /// to the slot of this peer's role.
    /// </summary>
    private void Start()
    {
        this.Sound = (AudioSource)GameObject.Find("Audio").GetComponent("AudioSource");
        if (!this.datenpack.Netzwerkspielan)
        {
            this.Spielphase = 0;
            this.netzwerkObjekt.active = false;
            this.ladeelement.Laden = false;
            this.Spieler1 = this.sprache.Ausgabe_Text(69);
            this.Spieler2 = this.sprache.Ausgabe_Text(68);
        }
        else
        {
            // Baseline that AbfangHighscorePunkte compares with before a scene reload.
            this.startPunkte = this.datenpack.Punkte;
            this.Spieler1 = this.datenpack.Spieler1;
            this.Spieler1Punkte = this.datenpack.Punkte;
            this.Spieler1Level = this.datenpack.Level;
            this.nHighscoreBox = this.GetHighscoreObjekt();
            this.highscoreelement = (Highscoreelement)this.nHighscoreBox.GetComponent("Highscoreelement");
        }
        // G4Steuerung sits on this GameObject and Spielbrett on "Feld". Update uses both from its
        // first frame.
        this.g4Steuerung = (G4Steuerung)base.GetComponent("G4Steuerung");
        this.spielbrett = (Spielbrett)GameObject.Find("Feld").GetComponent("Spielbrett");
        // The counts for random cells come from datenpack, so the offline game and the owner peer
        // use the same settings source.
        this.SpeziallChipAnz = this.datenpack.Speziall;
        this.RandomChipAnz = this.datenpack.Blocker;
        for (int i = 0; i < 4; i++)
        {
            this.MenueButtons[i] = new IWButton();
        }
        for (int i = 0; i < 6; i++)
        {
            this.MenueLabels[i] = new IWLabel();
            this.MenueLabels[i].m_Farbe = 0;
        }
        this.MenueButtons[1].m_Text = this.sprache.Ausgabe_Text(20);
        this.MenueButtons[2].m_Text = this.sprache.Ausgabe_Text(21);
        this.MenueButtons[3].m_Text = this.sprache.Ausgabe_Text(22);
        // Starts the one-second clock hold for as long as this component lives.
        InvokeRepeating("Pause", 0f, 1f);
        // The answer to the Escape alert. The event is static, so OnDestroy unsubscribes.
        Prime31.EtceteraAndroidManager.alertButtonClickedEvent += this.Alert_Knopf;
    }

    private void OnDestroy()
    {
        Prime31.EtceteraAndroidManager.alertButtonClickedEvent -= this.Alert_Knopf;
    }

    /// <summary>
    /// The confirming button of the Escape alert opens the in-game menu.
    /// </summary>
    private void Alert_Knopf(string knopf)
    {
        if (knopf == this.sprache.Ausgabe_Text(52))
        {
            this.Menuehidden = false;
        }
    }

    /// <summary>
    /// Invoked one second after the first networked OnGUI event. It does nothing if ready became
    /// true in the meantime.
    /// </summary>
    private void StarteNet()
    {
        if (!this.ready)
        {
            this.g4RandomMatchmaker.StartNetz();
        }
    }

    /// <summary>
    /// Runs on every GUI event, which can happen several times per frame, so it derives text, draws
    /// and handles clicks but keeps no counters. The order is layout buckets, network gate, sizes,
    /// corner art, the status text for the current phase, then ElementeZeichnen, which paints the
    /// labels and acts on buttons.
    /// </summary>
    private void OnGUI()
    {
        // -1 is Unity's SleepTimeout.NeverSleep value, so the display stays on during play.
        UnityEngine.Screen.sleepTimeout = -1;
        this.AuflArt();
        // Online, nothing more is drawn until ready is true, and StarteNet is scheduled once
        // through VerzStart.
        if (!this.ready)
        {
            if (this.datenpack.Netzwerkspielan)
            {
                if (!this.VerzStart)
                {
                    Invoke("StarteNet", 1f);
                    this.VerzStart = true;
                }
                return;
            }
            else
            {
                this.ready = true;
            }
        }
        this.GUIGroessen();
        if (this.datenpack.Netzwerkspielan)
        {
            if (this.Abbruch && PhotonNetwork.connected)
            {
                PhotonNetwork.Disconnect();
            }
            // The corner squares are Qudrat wide. The strip under each, 40 pixels high (50 on
            // screens over 1600 pixels high), backs the name and points labels that GUIGroessen
            // puts at y = Qudrat and Qudrat + 20.
            GUI.DrawTexture(new Rect(0f, 0f, (float)this.Qudrat, (float)this.Qudrat), this.guiToken.Sun);
            if (UnityEngine.Screen.height > 1600)
            {
                GUI.DrawTexture(new Rect(0f, (float)this.Qudrat, (float)this.Qudrat, 50f), this.guiToken.blank);
            }
            else
            {
                GUI.DrawTexture(new Rect(0f, (float)this.Qudrat, (float)this.Qudrat, 40f), this.guiToken.blank);
            }
            GUI.DrawTexture(new Rect((float)(UnityEngine.Screen.width - this.Qudrat), 0f, (float)this.Qudrat, (float)this.Qudrat), this.guiToken.Pirate);
            if (UnityEngine.Screen.height > 1600)
            {
                GUI.DrawTexture(new Rect((float)(UnityEngine.Screen.width - this.Qudrat), (float)this.Qudrat, (float)this.Qudrat, 50f), this.guiToken.blank);
            }
            else
            {
                GUI.DrawTexture(new Rect((float)(UnityEngine.Screen.width - this.Qudrat), (float)this.Qudrat, (float)this.Qudrat, 40f), this.guiToken.blank);
            }
        }
        switch (this.Spielphase)
        {
            case 99:
                if (this.datenpack.Netzwerkspielan)
                {
                    this.MenueButtons[2].m_Text = this.sprache.Ausgabe_Text(22);
                    this.MenueButtons[3].m_Text = this.sprache.Ausgabe_Text(22);
                }
                else
                {
                    this.MenueButtons[1].m_Text = this.sprache.Ausgabe_Text(20);
                    this.MenueButtons[2].m_Text = this.sprache.Ausgabe_Text(21);
                }
                // Phase 99 status online: the search text when searching, text 117 once
                // disconnected.
                if (this.datenpack.Netzwerkspielan)
                {
                    if (PhotonNetwork.connected)
                    {
                        if (this.SuchSpiel && !this.IslandWorld)
                        {
                            this.Ausgabe = this.sprache.Ausgabe_Text(101) + this.datenpack.SuchName;
                        }
                        else
                        {
                            this.Ausgabe = this.sprache.Ausgabe_Text(23);
                            // Bot fallback. After warteDauer seconds connected without an opponent
                            // since starteWarten, kiModus is switched on, the bot's name and
                            // points are taken, its level comes from LZuordnug and RundeStarten
                            // runs. Example: warteStartZeit 3.0 switches at Time.time 23.0. The
                            // kiModus test keeps this from running again.
                            if (!G4Steuerung.kiModus && Time.time - warteStartZeit >= warteDauer)
                            {
                                G4Steuerung.kiModus = true;
                                this.g4Steuerung.startKIModus(0);
                                this.Spieler2 = this.g4Steuerung.getBotName();
                                this.Spieler2Punkte = this.g4Steuerung.getBotPoints();
                                this.Spieler2Level = LZuordnug(this.Spieler2Punkte);
                                // Spielbrett places no star chips for the bot, so none are counted.
                                this.SpeziallChipAnz = 0;
                                this.RundeStarten();
                            }
                        }
                    }
                    else
                    {
                        this.Ausgabe = this.sprache.Ausgabe_Text(117);
                    }
                }
                break;
            case 0:
                // Online in phase 0, button 2 gets empty text, which keeps it hidden in
                // ElementeZeichnen.
                if (this.datenpack.Netzwerkspielan)
                {
                    this.MenueButtons[2].m_Text = string.Empty;
                }
                else
                {
                    this.MenueButtons[1].m_Text = this.sprache.Ausgabe_Text(20);
                    this.MenueButtons[2].m_Text = this.sprache.Ausgabe_Text(21);
                }
                break;
            case 1:
                // Offline with the menu open the countdown is not recomputed, so the shown number
                // holds while Pause holds the deadline.
                if (this.Menuehidden || this.datenpack.Netzwerkspielan)
                {
                    this.Countdown = this.g4Steuerung.Zeit - Time.time;
                    this.Countdown = Mathf.Round(this.Countdown);
                }
                // The turn message shows only at the start of a turn. With ZeitLimit 20, Countdown
                // is 20 just after the deadline is set, and the text stays while it reads 20, 19
                // or 18; after that Ausgabe is cleared.
                if (this.Countdown >= this.g4Steuerung.ZeitLimit - 2)
                {
                    if (this.datenpack.Netzwerkspielan)
                    {
                        // On the peer whose ID equals playerWhoIsIt, Spielrot selects text 24 and
                        // false names Spieler2. On the other peer Spielrot names Spieler1 and
                        // false selects text 24. Offline, Player picks the name.
                        if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                        {
                            if (this.Spielrot)
                            {
                                this.Ausgabe = this.sprache.Ausgabe_Text(24);
                            }
                            else
                            {
                                this.Ausgabe = this.Spieler2 + this.sprache.Ausgabe_Text(25);
                            }
                        }
                        else if (this.Spielrot)
                        {
                            this.Ausgabe = this.Spieler1 + this.sprache.Ausgabe_Text(25);
                        }
                        else
                        {
                            this.Ausgabe = this.sprache.Ausgabe_Text(24);
                        }
                    }
                    else if (this.Player == 1)
                    {
                        this.Ausgabe = this.Spieler1 + this.sprache.Ausgabe_Text(25);
                    }
                    else
                    {
                        this.Ausgabe = this.Spieler2 + this.sprache.Ausgabe_Text(25);
                    }
                }
                else
                {
                    this.Ausgabe = string.Empty;
                }
                break;
            case 2:
                this.Ausgabe = string.Empty;
                break;
            case 4:
                // A peer that has already asked for a rematch returns here, so the waiting text
                // set in ElementeZeichnen stays in Ausgabe.
                if (this.datenpack.Netzwerkspielan)
                {
                    if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && this.ReplayServer)
                    {
                        break;
                    }
                    if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID && this.ReplayClient)
                    {
                        break;
                    }
                }
                // At the result, button 1 gets text 26 and button 3 text 22.
                this.MenueButtons[3].m_Text = this.sprache.Ausgabe_Text(22);
                this.MenueButtons[1].m_Text = this.sprache.Ausgabe_Text(26);
                // After Abbruch, Ausgabe keeps the text set by SpielEndet or Update.
                if (!this.Abbruch)
                {
                    // Online, the result text is picked from the role and Spielrot in the same
                    // pattern as phase 1. A draw (Win 3), online or offline, ends up as Gewinner
                    // followed by "!".
                    if (this.datenpack.Netzwerkspielan && this.Win != 3)
                    {
                        if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                        {
                            if (this.Spielrot)
                            {
                                this.Ausgabe = this.sprache.Ausgabe_Text(35) + this.Spieler2 + this.sprache.Ausgabe_Text(27);
                            }
                            else
                            {
                                this.Ausgabe = this.sprache.Ausgabe_Text(35) + this.Spieler2 + this.sprache.Ausgabe_Text(28);
                            }
                        }
                        else if (this.Spielrot)
                        {
                            this.Ausgabe = this.sprache.Ausgabe_Text(35) + this.Spieler1 + this.sprache.Ausgabe_Text(28);
                        }
                        else
                        {
                            this.Ausgabe = this.sprache.Ausgabe_Text(35) + this.Spieler1 + this.sprache.Ausgabe_Text(27);
                        }
                    }
                    else if (this.Win != 3)
                    {
                        this.Ausgabe = this.Gewinner + this.sprache.Ausgabe_Text(29);
                    }
                    else
                    {
                        this.Ausgabe = this.Gewinner + "!";
                    }
                }
                break;
            case 5:
                if (this.Menuehidden || this.datenpack.Netzwerkspielan)
                {
                    // Phase 5 counts down like phase 1, against the doubled deadline set in
                    // Pruefen_Gewinner.
                    this.Countdown = this.g4Steuerung.Zeit - Time.time;
                    this.Countdown = Mathf.Round(this.Countdown);
                }
                if (this.datenpack.Netzwerkspielan)
                {
                    // The phase 5 text follows the same role and Spielrot pattern as phase 1;
                    // offline it names both players in Player order.
                    if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                    {
                        if (this.Spielrot)
                        {
                            this.Ausgabe = this.sprache.Ausgabe_Text(30) + this.Spieler2 + this.sprache.Ausgabe_Text(31);
                        }
                        else
                        {
                            this.Ausgabe = this.Spieler2 + this.sprache.Ausgabe_Text(32);
                        }
                    }
                    else if (this.Spielrot)
                    {
                        this.Ausgabe = this.Spieler1 + this.sprache.Ausgabe_Text(32);
                    }
                    else
                    {
                        this.Ausgabe = this.sprache.Ausgabe_Text(30) + this.Spieler1 + this.sprache.Ausgabe_Text(31);
                    }
                }
                else if (this.Player == 1)
                {
                    this.Ausgabe = this.Spieler1 + this.sprache.Ausgabe_Text(33) + this.Spieler2 + "!";
                }
                else
                {
                    this.Ausgabe = this.Spieler2 + this.sprache.Ausgabe_Text(33) + this.Spieler1 + "!";
                }
                break;
            case 6:
                this.Ausgabe = string.Empty;
                break;
        }
        // Paints only after Ausgabe is settled for this event, because label 0 takes its text
        // there.
        this.ElementeZeichnen();
        // The stake box shows only in IslandWorld with a positive guiToken.Einsatzhoehe.
        if (this.IslandWorld && this.guiToken.Einsatzhoehe > 0)
        {
            GUI.DrawTexture(new Rect((float)(UnityEngine.Screen.width / 2 - 50), 87f, 100f, 60f), this.guiToken.blank);
            IWLabel iWLabel = new IWLabel();
            iWLabel.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 50), 87f, 100f, 25f);
            iWLabel.m_Fontgr = 3;
            iWLabel.m_Alligment = 0;
            iWLabel.m_gestrecht = false;
            iWLabel.m_Text = "Einsatz";
            iWLabel.Paint();
            this.Einsatz.m_gestrecht = false;
            this.Einsatz.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 20), 107f, 40f, 40f);
            this.Einsatz.m_Stueck = this.guiToken.Einsatzhoehe;
            this.Einsatz.m_Typ = 50;
            this.Einsatz.setGrafikTyp(50);
            this.Einsatz.Paint();
        }
        if (this.IslandWorld)
        {
            this.HButton.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 20), (float)(UnityEngine.Screen.height - 60), 200f, 50f);
            this.HButton.m_Text = this.sprache.Ausgabe_Text(43);
            this.HButton.m_Fontgr = 3;
            this.HButton.m_gestrecht = false;
            // A true return from HButton.Paint toggles Hilfean, so the popup below opens and
            // closes with the same button.
            if (this.HButton.Paint())
            {
                this.Hilfean = !this.Hilfean;
            }
            if (this.Hilfean)
            {
                this.ZeigeHilfePopUp();
            }
        }
    }

    /// <summary>
    /// Draws a centred 500 by 570 panel with the backdrop laid three times over the same rectangle.
    /// The 400 by 400 help image sits at its top, and four sprache texts joined by newlines start
    /// 380 pixels below the panel top. Only the first line depends on IslandWorld.
    /// </summary>
    private void ZeigeHilfePopUp()
    {
        string text = "\n";
        IWLabel iWLabel = new IWLabel();
        Rect screenRect = new Rect((float)(UnityEngine.Screen.width / 2 - 250), (float)(UnityEngine.Screen.height / 2 - 300), (float)500, (float)570);
        Rect position = new Rect((float)(UnityEngine.Screen.width / 2 - 200), (float)(UnityEngine.Screen.height / 2 - 300), (float)400, (float)400);
        GUI.DrawTexture(screenRect, guiToken.blank);
        GUI.DrawTexture(screenRect, guiToken.blank);
        GUI.DrawTexture(screenRect, guiToken.blank);
        GUI.DrawTexture(position, Hilfe);
        iWLabel.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 200), (float)(UnityEngine.Screen.height / 2 + 80), (float)400, (float)200);
        iWLabel.m_Fontgr = 8;
        iWLabel.m_Alligment = 1;
        if (this.IslandWorld)
        {
            iWLabel.m_Text = sprache.Ausgabe_Text(119) + text + sprache.Ausgabe_Text(108) + text + sprache.Ausgabe_Text(109) + text + sprache.Ausgabe_Text(110);
        }
        else
        {
            iWLabel.m_Text = sprache.Ausgabe_Text(107) + text + sprache.Ausgabe_Text(108) + text + sprache.Ausgabe_Text(109) + text + sprache.Ausgabe_Text(110);
        }
        iWLabel.Paint();
    }

    /// <summary>
    /// While Menuehidden is false, paints the menu buttons and acts on clicks; it paints the six
    /// labels every time. Button 1 resumes a paused offline game or asks for a rematch. Button 2
    /// (online, after the connection dropped) and button 3 leave by reloading G4_Ingame. Paint both
    /// draws and reports the click, so a button skipped by a condition is neither shown nor
    /// clickable.
    /// </summary>
    private void ElementeZeichnen()
    {
        if (!this.Menuehidden)
        {
            // Button 1 is offered after a network result that was not aborted, or at any time
            // offline.
            if ((this.Spielphase == 4 && !this.Abbruch && this.datenpack.Netzwerkspielan) || !this.datenpack.Netzwerkspielan)
            {
                if (!this.Rematch_angefragt)
                {
                    bool flag = false;
                    if (this.IslandWorld && flag)
                    {
                        GUI.DrawTexture(this.MenueButtons[1].m_Groesse, this.guiToken.blank);
                        this.dText.m_Text = "Nicht genug Gold für eine Revanche";
                        this.dText.m_Groesse = this.MenueButtons[1].m_Groesse;
                        this.dText.m_Fontgr = 3;
                        this.dText.m_Alligment = 0;
                        this.dText.m_Farbe = 0;
                        this.dText.Paint();
                    }
                    else
                    {
                        // In kiModus the && keeps Paint from running, so a bot game shows no
                        // button 1.
                        if (!G4Steuerung.kiModus && this.MenueButtons[1].Paint())
                        {
                            // StartZeitVer is pushed half a second ahead before the menu closes,
                            // in each branch that closes it.
                            if (this.Spielphase == 4)
                            {
                                this.g4Steuerung.StartZeitVer = Time.time + 0.5f;
                                this.Menuehidden = true;
                                this.RundeBeendet = true;
                                if (!this.datenpack.Netzwerkspielan)
                                {
                                    // Offline a new round reuses the scene. RundeBeendet, set just
                                    // above, lets the SpielNullstellen call in phase 0 clear the
                                    // grids.
                                    this.OeffneSpielbrett(true);
                                    this.spielbrett.Neu = true;
                                    this.Spielphase = 0;
                                }
                                else
                                {
                                    // When the matchmaker's game limit is reached without Premium,
                                    // the connection is ended instead of a rematch and the rest of
                                    // this method is skipped for this event.
                                    if (this.g4RandomMatchmaker.AnzahlSpiele_Erreicht() && !Menue.Premium)
                                    {
                                        this.g4RandomMatchmaker.EndeVerbindung(1);
                                        return;
                                    }
                                    this.g4Steuerung.StartZeitVer = Time.time + 0.5f;
                                    this.Menuehidden = true;
                                    this.Rematch_angefragt = true;
                                    this.guiToken.ReMatch = true;
                                    if (this.SuchSpiel && !this.IslandWorld)
                                    {
                                        this.Ausgabe = this.sprache.Ausgabe_Text(101) + this.datenpack.SuchName;
                                    }
                                    else
                                    {
                                        this.Ausgabe = this.sprache.Ausgabe_Text(23);
                                    }
                                    this.OeffneSpielbrett(true);
                                    this.spielbrett.Neu = true;
                                    // Each side announces its rematch once. The owner sends
                                    // NeueRunde with 1 and Spieler1, the other peer 2 and
                                    // Spieler2, and each sets only its own Replay flag; phase 4
                                    // starts the round once both flags are true.
                                    if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && !this.ReplayServer)
                                    {
                                        this.myPhotonView.RPC("NeueRunde", PhotonTargets.Others, new object[]
                                        {
                                            1,
                                            this.Spieler1
                                        });
                                        this.ReplayServer = true;
                                    }
                                    if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID && !this.ReplayClient)
                                    {
                                        this.myPhotonView.RPC("NeueRunde", PhotonTargets.Others, new object[]
                                        {
                                            2,
                                            this.Spieler2
                                        });
                                        this.ReplayClient = true;
                                    }
                                }
                            }
                            else
                            {
                                // Outside phase 4, button 1 only closes the menu and resumes the
                                // turn.
                                this.g4Steuerung.StartZeitVer = Time.time + 0.5f;
                                this.Menuehidden = true;
                            }
                        }
                    }
                }
            }
            // Button 2 can appear only online, while nothing is loading and its text is not empty.
            // flag2 stays true only when PhotonNetwork.connected is false, and with an IslandWorld
            // stake the button stays hidden.
            if (!this.NeuLadenLevel && !this.ladeelement.Laden && this.MenueButtons[2].m_Text != string.Empty && this.datenpack.Netzwerkspielan)
            {
                bool flag2 = true;
                if (PhotonNetwork.connected)
                {
                    flag2 = false;
                }
                if (flag2 && (!this.IslandWorld || this.guiToken.Einsatzhoehe <= 0) && this.MenueButtons[2].Paint())
                {
                    if (this.datenpack.Netzwerkspielan)
                    {
                        this.g4Steuerung.StartZeitVer = Time.time + 0.5f;
                        this.Menuehidden = true;
                        if (this.datenpack.Netzwerkspielan && !this.Abbruch)
                        {
                            if (PhotonNetwork.connected)
                            {
                                this.myPhotonView.RPC("VerbindungTrennen", PhotonTargets.All, new object[0]);
                            }
                        }
                        else
                        {
                            if (PhotonNetwork.connected)
                            {
                                PhotonNetwork.Disconnect();
                            }
                        }
                        // Laden hides the buttons on later GUI events. AbfangHighscorePunkte runs
                        // before the reload so restored points are written first.
                        this.ladeelement.Laden = true;
                        this.AbfangHighscorePunkte();
                        Application.LoadLevel("G4_Ingame");
                    }
                    else
                    {
                        this.OeffneSpielbrett(true);
                        this.spielbrett.Neu = true;
                        this.RundeBeendet = true;
                        this.datenpack.PartieInfos = string.Empty;
                        if (this.Spielphase != 4)
                        {
                            this.Anfangen = !this.Anfangen;
                            UnityEngine.Debug.Log("FEHLER!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        }
                        this.Spielphase = 0;
                        this.Menuehidden = true;
                    }
                }
            }
            // Button 3 leaves the game. If another player is still in the room, VerbindungTrennen
            // goes to all peers including this one; otherwise this peer disconnects itself. The
            // scene is then reloaded.
            if (!this.IslandWorld && !this.ladeelement.Laden && this.MenueButtons[3].Paint())
            {
                this.g4Steuerung.StartZeitVer = Time.time + 0.5f;
                this.Menuehidden = true;
                if (this.datenpack.Netzwerkspielan && !this.Abbruch)
                {
                    if (PhotonNetwork.otherPlayers.GetLength(0) > 0)
                    {
                        if (PhotonNetwork.connected)
                        {
                            this.myPhotonView.RPC("VerbindungTrennen", PhotonTargets.All, new object[0]);
                        }
                    }
                    else
                    {
                        if (PhotonNetwork.connected)
                        {
                            PhotonNetwork.Disconnect();
                        }
                    }
                }
                else
                {
                    if (PhotonNetwork.connected)
                    {
                        PhotonNetwork.Disconnect();
                    }
                }
                this.ladeelement.Laden = true;
                this.AbfangHighscorePunkte();
                Application.LoadLevel("G4_Ingame");
            }
        }
        else
        {
            // With the menu closed after a rematch request, an abort shows the opponent's name
            // with text 34 and reopens the menu.
            if (this.Abbruch)
            {
                if (this.ReplayServer || this.ReplayClient)
                {
                    if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                    {
                        this.Ausgabe = this.Spieler2 + this.sprache.Ausgabe_Text(34);
                    }
                    else
                    {
                        this.Ausgabe = this.Spieler1 + this.sprache.Ausgabe_Text(34);
                    }
                    this.Menuehidden = false;
                }
            }
        }
        this.MenueLabels[0].m_Text = this.Ausgabe;
        // Once Abbruch is set, the waiting text is replaced in label 0 with text 8 followed by
        // text 34; Ausgabe itself is unchanged.
        if (this.Ausgabe == this.sprache.Ausgabe_Text(23) || this.Ausgabe == this.sprache.Ausgabe_Text(101) + this.datenpack.SuchName)
        {
            if (this.Abbruch)
            {
                if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                {
                    this.MenueLabels[0].m_Text = this.sprache.Ausgabe_Text(8)+this.sprache.Ausgabe_Text(34);
                }
                else
                {
                    this.MenueLabels[0].m_Text = this.sprache.Ausgabe_Text(8) + this.sprache.Ausgabe_Text(34);
                }
            }
        }
        // The countdown label shows in phase 1 while Countdown is not negative, and always in
        // phase 5. A ZeitLimit of 0 or 99 hides it.
        if (((this.Countdown >= 0f && this.Spielphase == 1) || this.Spielphase == 5) && this.g4Steuerung.ZeitLimit != 0 && this.g4Steuerung.ZeitLimit != 99)
        {
            this.MenueLabels[1].m_Text = this.Countdown.ToString();
        }
        else
        {
            this.MenueLabels[1].m_Text = string.Empty;
        }
        // The backdrop is drawn only when label 0 or label 1 has text, so an empty status line
        // leaves the top of the screen clear.
        if (this.MenueLabels[1].m_Text != string.Empty || this.MenueLabels[0].m_Text != string.Empty)
        {
            GUI.DrawTexture(this.bgGroesse, this.guiToken.blank);
        }
        this.MenueLabels[0].Paint();
        this.MenueLabels[1].Paint();
        this.MenueLabels[2].Paint();
        this.MenueLabels[3].Paint();
        this.MenueLabels[4].Paint();
        this.MenueLabels[5].Paint();
    }

    /// <summary>
    /// Starts the board part animation that Update runs. True plays Sound_auf when sound is on and
    /// rotates toward 90 degrees; false rotates back toward 0. Ablage is looked up on the first
    /// call and then reused.
    /// </summary>
    private void OeffneSpielbrett(bool auf)
    {
        if (this.Ablage == null)
        {
            this.Ablage = GameObject.Find("polySurface108");
        }
        if (auf)
        {
            if (this.datenpack.Sound == 1)
            {
                this.Sound.clip = this.Sound_auf;
                this.Sound.Play();
            }
            this.aufMachStatus = 1;
        }
        else
        {
            this.aufMachStatus = 2;
        }
    }

    /// <summary>
    /// Buckets the width-to-height ratio of the stored screen size into BildschirmModus, then lets
    /// CameraToggle adapt the view. Example: 1280 by 720 gives 1.78, which is at least 1.77, so
    /// mode 1. 720 by 1280 gives 0.5625, so mode 10. 1024 by 768 gives 1.33, so mode 4.
    /// </summary>
    private void Bildschirm_Seitenverhaeltnis()
    {
        float x = (float)Screen_x;
        float y = (float)Screen_y;
        float num = x;
        float num2 = y;
        float num3 = num / num2;
        // This test stands apart from the chain below. For a ratio under 0.5 no link of the chain
        // matches, so 11 is kept; below 0.1 nothing matches and the previous mode remains.
        if (num3 >= 0.1f && (double)num3 < 0.5)
        {
            this.BildschirmModus = 11;
        }
        if ((double)num3 >= 0.5 && (double)num3 < 0.6)
        {
            this.BildschirmModus = 10;
        }
        else
        {
            if ((double)num3 >= 0.6 && (double)num3 < 0.65)
            {
                this.BildschirmModus = 9;
            }
            else
            {
                if ((double)num3 >= 0.65 && (double)num3 < 0.76)
                {
                    this.BildschirmModus = 8;
                }
                else
                {
                    if ((double)num3 >= 0.76 && (double)num3 < 0.92)
                    {
                        this.BildschirmModus = 7;
                    }
                    else
                    {
                        if ((double)num3 >= 0.92 && (double)num3 < 1.19)
                        {
                            this.BildschirmModus = 6;
                        }
                        else
                        {
                            if ((double)num3 >= 1.19 && (double)num3 < 1.3)
                            {
                                this.BildschirmModus = 5;
                            }
                            else
                            {
                                if ((double)num3 >= 1.3 && (double)num3 < 1.5)
                                {
                                    this.BildschirmModus = 4;
                                }
                                else
                                {
                                    if ((double)num3 >= 1.5 && (double)num3 < 1.6)
                                    {
                                        this.BildschirmModus = 3;
                                    }
                                    else
                                    {
                                        if ((double)num3 >= 1.6 && (double)num3 < 1.77)
                                        {
                                            this.BildschirmModus = 2;
                                        }
                                        else
                                        {
                                            if ((double)num3 >= 1.77)
                                            {
                                                this.BildschirmModus = 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Landscape override by height. A height from 322 to 599 gives 12, and under 321 gives 13.
        // Example: 800 by 480 is first mode 2 (ratio 1.67), then 12.
        if (num3 > 1f)
        {
            if (this.Screen_y < 600 && this.Screen_y > 321)
            {
                this.BildschirmModus = 12;
            }
            else
            {
                if (UnityEngine.Screen.height < 321)
                {
                    this.BildschirmModus = 13;
                }
            }
        }
        this.cameraToggle.CameraAnsicht();
    }

    /// <summary>
    /// Invoked one second after the owner finished its cells. RasterChipStart goes to every peer,
    /// this one included.
    /// </summary>
    private void StarteR()
    {
        this.myPhotonView.RPC("RasterChipStart", PhotonTargets.All, new object[0]);
    }

    /// <summary>
    /// Sends every non-zero cell as (value, row, column) to the other peer, then
    /// RasterChipPosReady. It is invoked 0.5 seconds after generation, half a second before
    /// StarteR.
    /// </summary>
    private void RasterChipPosR()
    {
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (this.RandomChipPos[j, i] != 0)
                {
                    this.myPhotonView.RPC("RasterChipPos", PhotonTargets.Others, new object[]
                    {
                    this.RandomChipPos[j, i],
                    j,
                    i
                    });
                }
            }
        }
        this.myPhotonView.RPC("RasterChipPosReady", PhotonTargets.Others, new object[0]);
    }

    /// <summary>
    /// Prepares a new round. The Rematch_angefragt reset, the centre column 4 and
    /// spielbrett.Nullstellen run on every call; the grid clearing and the side swap run only while
    /// RundeBeendet is true, which this call then clears.
    /// </summary>
    private void SpielNullstellen()
    {
        this.Rematch_angefragt = false;
        if (this.RundeBeendet)
        {
            this.Menuehidden = true;
            // The starting colour alternates. Example: with Anfangen true, this round gets
            // Spielrot false and Anfangen false, so the next reset gives Spielrot true.
            if (this.Anfangen)
            {
                this.Spielrot = false;
                this.Anfangen = false;
            }
            else
            {
                this.Spielrot = true;
                this.Anfangen = true;
            }
            this.RundeBeendet = false;
            this.RasterStart = false;
            this.RasterChipPos = false;
            this.spielbrett.ChipSetzenLaueft = false;
            // RandomChipErzeugen set and the counter at 0 let ZufallsChipsErzeugen fill the
            // freshly cleared grid.
            this.RandomChipErzeugen = true;
            this.Win = 0;
            this.RandomChipZaehler = 0;
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    this.RandomChipPos[j, i] = 0;
                    this.GewinnerChip[j, i] = 0;
                }
            }
        }
        // Column 4 is the middle of columns 0..8, so the hover starts centred.
        this.g4Steuerung.MausFeldPos_y = 4;
        this.spielbrett.Nullstellen();
    }

    /// <summary>
    /// Called every frame in phase 0 until the counter reaches RandomChipAnz + SpeziallChipAnz.
    /// Each call adds at most one chip: a star while stars are missing, else a blocker. A draw
    /// landing on an occupied cell is dropped and retried next frame. The total must fit the 72
    /// cells or the count never completes.
    /// </summary>
    private void ZufallsChipsErzeugen()
    {
        if (this.RandomChipErzeugen)
        {
            // Online only the peer whose ID equals playerWhoIsIt draws cells. On the other peer
            // this block is skipped and the counter is not advanced here.
            if (!this.datenpack.Netzwerkspielan || GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
            {
                if (this.RandomChipZaehler != this.RandomChipAnz + this.SpeziallChipAnz)
                {
                    if (this.RandomChipZaehler < this.SpeziallChipAnz)
                    {
                        // Random.Range excludes the upper bound, so this is row 6 or 7 and column
                        // 0..8.
                        int num = UnityEngine.Random.Range(6, 8);
                        int num2 = UnityEngine.Random.Range(0, 9);
                        if (this.RandomChipPos[num, num2] != 1 && this.RandomChipPos[num, num2] != 2)
                        {
                            this.RandomChipPos[num, num2] = 2;
                            this.RandomChipZaehler++;
                        }
                    }
                    else if (this.RandomChipZaehler < this.RandomChipAnz + this.SpeziallChipAnz)
                    {
                        // Any row 0..7 and column 0..8. Example: RandomChipAnz 8 and
                        // SpeziallChipAnz 1 need nine successful draws; the first writes a 2, the
                        // next eight write a 1.
                        int num3 = UnityEngine.Random.Range(0, 8);
                        int num4 = UnityEngine.Random.Range(0, 9);
                        if (this.RandomChipPos[num3, num4] != 1 && this.RandomChipPos[num3, num4] != 2)
                        {
                            this.RandomChipPos[num3, num4] = 1;
                            this.RandomChipZaehler++;
                        }
                    }
                }
            }
            if (this.RandomChipZaehler == this.RandomChipAnz + this.SpeziallChipAnz)
            {
                // On the owner, the cells go out at 0.5 seconds, the start RPC at 1 second, and
                // ErzeugeSpielbrett is scheduled for 2 seconds once both flags are set.
                if (this.datenpack.Netzwerkspielan)
                {
                    if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                    {
                        if (!this.RasterChipPos)
                        {
                            Invoke("RasterChipPosR", 0.5f);
                            this.RasterChipPos = true;
                        }
                        if (!this.RasterStart)
                        {
                            Invoke("StarteR", 1f);
                            this.RasterStart = true;
                        }
                    }
                    if (this.RasterStart && this.RasterChipPos)
                    {
                        Invoke("ErzeugeSpielbrett", 2f);
                    }
                }
                // Offline and on the non-owner peer the board is built at once, with
                // RandomChipSetzen set first.
                if (!this.datenpack.Netzwerkspielan || GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID)
                {
                    this.RandomChipSetzen = true;
                    Invoke("ErzeugeSpielbrett", 0f);
                }
            }
        }
    }

    /// <summary>
    /// In kiModus this records that the board exists, which RundeStarten waits for before starting
    /// phase 1.
    /// </summary>
    private void ErzeugeSpielbrett()
    {
        if (G4Steuerung.kiModus) {
            kiSpielfeldErzeugt = true;
        }
        this.spielbrett.ErzeugeSpielbrett();
    }

    /// <summary>
    /// Restarts the warteDauer wait in phase 99 and forgets any earlier bot board.
    /// </summary>
    public void starteWarten() {
        warteStartZeit = Time.time;
        kiSpielfeldErzeugt = false;
    }

    /// <summary>
    /// Starts the turn phase once setup is done. Offline it runs only when RundeStart is set.
    /// Online it sends ReadyForGo once per role and starts when both ready flags are true. In
    /// kiModus it either starts or sends setup back to phase 0. Every call ends by closing the
    /// board part.
    /// </summary>
    private void RundeStarten()
    {
        if (!this.datenpack.Netzwerkspielan)
        {
            if (this.RundeStart)
            {
                this.SpielerChipErzeugen();
                this.Spielphase = 1;
                this.RundeStart = false;
                // The deadline is absolute Time.time: with ZeitLimit 20 at Time.time 100 the turn
                // ends at 120.
                this.g4Steuerung.Zeit = Time.time + this.g4Steuerung.ZeitLimit;
                this.Nullstellen = false;
                this.Nullgestellt = false;
                this.RandomChipErzeugen = true;
            }
        }
        else
        {
            if (this.RundeStart)
            {
                // ReadyForGo carries 1 from the owner and 2 from the other peer, and each peer
                // sets only the flag of its own role here.
                if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && !this.ReplayServer)
                {
                    this.myPhotonView.RPC("ReadyForGo", PhotonTargets.Others, new object[]
                    {
                    1
                    });
                    this.ServerReady = true;
                }
                if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID && !this.ClientReady)
                {
                    this.ClientReady = true;
                    this.myPhotonView.RPC("ReadyForGo", PhotonTargets.Others, new object[]
                    {
                    2
                    });
                }
            }
            // RundeStart is used up even when the start still waits for the other peer; later
            // calls only check the two flags.
            this.RundeStart = false;
            if (!G4Steuerung.kiModus)
            {
                if (this.ServerReady && this.ClientReady)
                {
                    this.SpielerChipErzeugen();
                    this.ServerReady = false;
                    this.ClientReady = false;
                    this.Spielphase = 1;
                    this.g4Steuerung.Zeit = Time.time + this.g4Steuerung.ZeitLimit;
                    this.Nullstellen = false;
                    this.Nullgestellt = false;
                    this.RandomChipErzeugen = true;
                    // Played-game counters grow and are saved with Config_Write 8 and 12 once per
                    // started network round.
                    this.datenpack.LimitSpiele++;
                    this.datenpack.Spiele++;
                    this.datenpack.Config_Write(8);
                    this.datenpack.Config_Write(12);
                }
            }
            else
            {
                // In kiModus the first call has no board yet. It sets Nullstellen and returns to
                // phase 0, where reset and generation run; once ErzeugeSpielbrett has set
                // kiSpielfeldErzeugt, a later call counts the game and starts phase 1.
                this.ServerReady = false;
                this.ClientReady = false;
                this.g4Steuerung.Zeit = Time.time + this.g4Steuerung.ZeitLimit;
                this.Nullstellen = true;
                this.Nullgestellt = false;
                this.RandomChipErzeugen = true;
                if (kiSpielfeldErzeugt) {
                    this.datenpack.LimitSpiele++;
                    this.datenpack.Spiele++;
                    this.datenpack.Config_Write(8);
                    this.datenpack.Config_Write(12);
                    SpielerChipErzeugen();
                    this.Spielphase = 1;
                } else {
                    this.Spielphase = 0;
                }
            }
        }
        this.OeffneSpielbrett(false);
    }

    /// <summary>
    /// Adds to Verschieben the chips of value 1 or 2 in rows above the special chip in its column.
    /// Example: special chip at row 2, with 1 in row 3, 2 in row 4 and 3 in row 5, adds 2.
    /// </summary>
    private void AnzahlChipVerschieben()
    {
        for (int i = 1; i < 8; i++)
        {
            if (this.g4Steuerung.Speziall_x + i < 8 && this.spielbrett.ChipPos[this.g4Steuerung.Speziall_x + i, this.g4Steuerung.Speziall_y] != 0 && this.spielbrett.ChipPos[this.g4Steuerung.Speziall_x + i, this.g4Steuerung.Speziall_y] < 3)
            {
                this.Verschieben++;
            }
        }
    }

    public void SpielerChipErzeugen()
    {
        // A column of -1 means none is hovered, so the last centre or field column is used.
        if (this.g4Steuerung.Maus_y == -1)
        {
            this.g4Steuerung.Maus_y = this.g4Steuerung.MausFeldPos_y;
        }
        if (this.MobielEndgeraet)
        {
            if (this.Spielrot)
            {
                this.Player = 1;
                // The chip is turned 90 degrees about x right after spawning, which replaces the
                // rotation passed to Instantiate.
                this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipRot, this.Spaltenpunkte[this.g4Steuerung.Touch_y].transform.position, new Quaternion(0f, 0f, 0f, 0f));
                this.PlazierChip.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            }
            else
            {
                this.Player = 2;
                this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipGelb, this.Spaltenpunkte[this.g4Steuerung.Touch_y].transform.position, new Quaternion(0f, 0f, 0f, 0f));
                this.PlazierChip.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            }
        }
        else
            if (this.Spielrot)
            {
                this.Player = 1;
                this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipRot, this.Spaltenpunkte[this.g4Steuerung.Maus_y].transform.position, new Quaternion(0f, 0f, 0f, 0f));
                this.PlazierChip.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            }
            else
            {
                this.Player = 2;
                this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipGelb, this.Spaltenpunkte[this.g4Steuerung.Maus_y].transform.position, new Quaternion(0f, 0f, 0f, 0f));
                this.PlazierChip.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            }
        // Parenting under ChipSammeler keeps every spawned chip in one hierarchy.
        this.PlazierChip.transform.parent = this.ChipSammeler.transform;
    }

    /// <summary>
    /// Scans each cell as the start of four in a row for player 1, then player 2. The directions
    /// are along rows, along columns and both diagonals. It sets Win and marks GewinnerChip, then
    /// picks the next phase: 5 for a pending special chip, 3 for the next turn, or PunkteVerteilung
    /// when someone won or the board is full.
    /// </summary>
    public void Pruefen_Gewinner()
    {
        for (int i = 1; i < 3; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                for (int k = 0; k < 8; k++)
                {
                    // k < 5 keeps k + 3 inside rows 0..7, and j < 6 below keeps j + 3 inside
                    // columns 0..8. Example: player 1 in rows 0 to 3 of column 3 is found at k =
                    // 0, j = 3.
                    if (k < 5 && this.spielbrett.ChipPos[k, j] == i && this.spielbrett.ChipPos[k + 1, j] == i && this.spielbrett.ChipPos[k + 2, j] == i && this.spielbrett.ChipPos[k + 3, j] == i)
                    {
                        // A second player's line turns Win into 3. Because player 1 is scanned
                        // first, lines for both give 3.
                        if (this.Win == 0 || this.Win == i)
                        {
                            this.Win = i;
                        }
                        else
                        {
                            this.Win = 3;
                        }
                        this.GewinnerChip[k, j] = 1;
                        this.GewinnerChip[k + 1, j] = 1;
                        this.GewinnerChip[k + 2, j] = 1;
                        this.GewinnerChip[k + 3, j] = 1;
                    }
                    if (j < 6 && this.spielbrett.ChipPos[k, j] == i && this.spielbrett.ChipPos[k, j + 1] == i && this.spielbrett.ChipPos[k, j + 2] == i && this.spielbrett.ChipPos[k, j + 3] == i)
                    {
                        if (this.Win == 0 || this.Win == i)
                        {
                            this.Win = i;
                        }
                        else
                        {
                            this.Win = 3;
                        }
                        this.GewinnerChip[k, j] = 1;
                        this.GewinnerChip[k, j + 1] = 1;
                        this.GewinnerChip[k, j + 2] = 1;
                        this.GewinnerChip[k, j + 3] = 1;
                    }
                    if (k < 5 && j < 6 && this.spielbrett.ChipPos[k, j] == i && this.spielbrett.ChipPos[k + 1, j + 1] == i && this.spielbrett.ChipPos[k + 2, j + 2] == i && this.spielbrett.ChipPos[k + 3, j + 3] == i)
                    {
                        if (this.Win == 0 || this.Win == i)
                        {
                            this.Win = i;
                        }
                        else
                        {
                            this.Win = 3;
                        }
                        this.GewinnerChip[k, j] = 1;
                        this.GewinnerChip[k + 1, j + 1] = 1;
                        this.GewinnerChip[k + 2, j + 2] = 1;
                        this.GewinnerChip[k + 3, j + 3] = 1;
                    }
                    if (k > 2 && j < 6 && this.spielbrett.ChipPos[k, j] == i && this.spielbrett.ChipPos[k - 1, j + 1] == i && this.spielbrett.ChipPos[k - 2, j + 2] == i && this.spielbrett.ChipPos[k - 3, j + 3] == i)
                    {
                        if (this.Win == 0 || this.Win == i)
                        {
                            this.Win = i;
                        }
                        else
                        {
                            this.Win = 3;
                        }
                        this.GewinnerChip[k, j] = 1;
                        this.GewinnerChip[k - 1, j + 1] = 1;
                        this.GewinnerChip[k - 2, j + 2] = 1;
                        this.GewinnerChip[k - 3, j + 3] = 1;
                    }
                }
            }
        }
        // All nine column counts at 8 means a full board, and without a line that is a draw (Win
        // 3).
        if (this.spielbrett.ZeilenSpeicher[0] == 8 && this.spielbrett.ZeilenSpeicher[1] == 8 && this.spielbrett.ZeilenSpeicher[2] == 8 && this.spielbrett.ZeilenSpeicher[3] == 8 && this.spielbrett.ZeilenSpeicher[4] == 8 && this.spielbrett.ZeilenSpeicher[5] == 8 && this.spielbrett.ZeilenSpeicher[6] == 8 && this.spielbrett.ZeilenSpeicher[7] == 8 && this.spielbrett.ZeilenSpeicher[8] == 8 && this.Win == 0)
        {
            this.Win = 3;
        }
        if (this.Win == 0)
        {
            // With a special chip position set, phase 5 starts with twice the time limit:
            // ZeitLimit 20 at Time.time 100 gives a deadline of 140.
            if (this.spielbrett.SpeziallChip_y > -1 && this.spielbrett.SpeziallChip_x > -1)
            {
                this.Sound.clip = this.Sound_Stern;
                if (this.datenpack.Sound == 1)
                {
                    this.Sound.Play();
                }
                this.Spielphase = 5;
                this.g4Steuerung.Zeit = Time.time + this.g4Steuerung.ZeitLimit * 2f;
            }
            else
            {
                this.Spielphase = 3;
            }
        }
        else
        {
            // Win clears the special chip position. Online, the flag tells PunkteVerteilung
            // whether this peer owns Spieler1's slot; offline it stays false and has no effect.
            bool flag = false;
            this.spielbrett.SpeziallChip_y = -1;
            this.spielbrett.SpeziallChip_x = -1;
            if (this.datenpack.Netzwerkspielan)
            {
                if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            this.PunkteVerteilung(flag);
        }
    }

    /// <summary>
    /// Called every frame of networked phase 0 until SpielerConfigGesendet. Each peer copies its
    /// own data into the slot of its role and sends it once with GegnerName, 2 from the non-owner
    /// and 1 from the owner. The owner then broadcasts SpielConfig.
    /// </summary>
    private void SpielerDatenSenden()
    {
        if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID && !this.ClientDatenGesendet)
        {
            this.Spieler2 = this.datenpack.Spieler1;
            this.Spieler2Punkte = this.datenpack.Punkte;
            this.Spieler2Level = this.datenpack.Level;
            this.myPhotonView.RPC("GegnerName", PhotonTargets.Others, new object[]
            {
            datenpack.Spieler1,
            datenpack.Level,
            datenpack.Punkte,
            2
            });
            this.ClientDatenGesendet = true;
        }
        if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && !this.ServerDatenGesendet)
        {
            this.Spieler1 = this.datenpack.Spieler1;
            this.Spieler1Punkte = this.datenpack.Punkte;
            this.Spieler1Level = this.datenpack.Level;
            this.myPhotonView.RPC("GegnerName", PhotonTargets.Others, new object[]
            {
            this.Spieler1,
            this.Spieler1Level,
            this.Spieler1Punkte,
            1
            });
            this.ServerDatenGesendet = true;
        }
        // On the owner, ClientDatenGesendet is set only by other code paths than the first block,
        // which runs only on the non-owner; the SpielConfig broadcast waits until it is true.
        if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && this.ServerDatenGesendet && this.ClientDatenGesendet)
        {
            this.myPhotonView.RPC("SpielConfig", PhotonTargets.All, new object[]
            {
            this.RandomChipAnz,
            this.SpeziallChipAnz,
            this.g4Steuerung.ZeitLimit,
            this.Anfangen
            });
            this.SpielerConfigGesendet = true;
        }
    }

    /// <summary>
    /// Online, changes both slots' points from Win and the level gap, saves this peer's own slot
    /// and statistics to datenpack, and updates labels 4 and 5. Offline it only moves to phase 4.
    /// </summary>
    public void PunkteVerteilung(bool Server)
    {
        if (this.datenpack.Netzwerkspielan)
        {
            int num;
            // Gap class. A level difference of 0 or 1 gives 0. Spieler1 higher by 2 to 3, 4 to 8,
            // or 9 and more gives 1, 2 or 3; Spieler2 higher by the same steps gives 4, 5 or 6.
            // Example: levels 3 and 8 differ by 5 in Spieler2's favour, giving 5.
            if (this.Spieler1Level == this.Spieler2Level)
            {
                num = 0;
            }
            else
            {
                if (this.Spieler1Level - this.Spieler2Level > 0)
                {
                    if (this.Spieler1Level - this.Spieler2Level < 2)
                    {
                        num = 0;
                    }
                    else
                    {
                        if (this.Spieler1Level - this.Spieler2Level < 4)
                        {
                            num = 1;
                        }
                        else
                        {
                            if (this.Spieler1Level - this.Spieler2Level < 9)
                            {
                                num = 2;
                            }
                            else
                            {
                                num = 3;
                            }
                        }
                    }
                }
                else
                {
                    if (this.Spieler2Level - this.Spieler1Level < 2)
                    {
                        num = 0;
                    }
                    else
                    {
                        if (this.Spieler2Level - this.Spieler1Level < 4)
                        {
                            num = 4;
                        }
                        else
                        {
                            if (this.Spieler2Level - this.Spieler1Level < 9)
                            {
                                num = 5;
                            }
                            else
                            {
                                num = 6;
                            }
                        }
                    }
                }
            }
            int num2 = 0;
            switch (this.Win)
            {
                // Spieler1 wins: the usual award is +3 for Spieler1 and -1 for Spieler2. When
                // Spieler1 had the lower level (classes 4 to 6) it gets +6, +9 or +12 and Spieler2
                // loses 2, 4 or 8. The loss is skipped only at exactly 0 points, so 1 point minus
                // 2 gives -1.
                case 1:
                    num2 = 1;
                    switch (num)
                    {
                        case 0:
                            this.Spieler1Punkte += 3;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte--;
                            }
                            break;
                        case 1:
                            this.Spieler1Punkte += 3;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte--;
                            }
                            break;
                        case 2:
                            this.Spieler1Punkte += 3;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte--;
                            }
                            break;
                        case 3:
                            this.Spieler1Punkte += 3;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte--;
                            }
                            break;
                        case 4:
                            this.Spieler1Punkte += 6;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte -= 2;
                            }
                            break;
                        case 5:
                            this.Spieler1Punkte += 9;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte -= 4;
                            }
                            break;
                        case 6:
                            this.Spieler1Punkte += 12;
                            if (this.Spieler2Punkte != 0)
                            {
                                this.Spieler2Punkte -= 8;
                            }
                            break;
                    }
                    break;
                // Spieler2 wins: the mirror of the Spieler1 case. The higher-level Spieler1
                // (classes 1 to 3) gives Spieler2 +6, +9 or +12 and loses 2, 4 or 8.
                case 2:
                    num2 = 2;
                    switch (num)
                    {
                        case 0:
                            this.Spieler2Punkte += 3;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte--;
                            }
                            break;
                        case 1:
                            this.Spieler2Punkte += 6;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte -= 2;
                            }
                            break;
                        case 2:
                            this.Spieler2Punkte += 9;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte -= 4;
                            }
                            break;
                        case 3:
                            this.Spieler2Punkte += 12;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte -= 8;
                            }
                            break;
                        case 4:
                            this.Spieler2Punkte += 3;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte--;
                            }
                            break;
                        case 5:
                            this.Spieler2Punkte += 3;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte--;
                            }
                            break;
                        case 6:
                            this.Spieler2Punkte += 3;
                            if (this.Spieler1Punkte != 0)
                            {
                                this.Spieler1Punkte--;
                            }
                            break;
                    }
                    break;
                // Draw: both get +1, and the lower-level side gets +2, +3 or +5 instead. Example:
                // class 5 gives Spieler1 +3 and Spieler2 +1.
                case 3:
                    num2 = 0;
                    switch (num)
                    {
                        case 0:
                            this.Spieler1Punkte++;
                            this.Spieler2Punkte++;
                            break;
                        case 1:
                            this.Spieler1Punkte++;
                            this.Spieler2Punkte += 2;
                            break;
                        case 2:
                            this.Spieler1Punkte++;
                            this.Spieler2Punkte += 3;
                            break;
                        case 3:
                            this.Spieler1Punkte++;
                            this.Spieler2Punkte += 5;
                            break;
                        case 4:
                            this.Spieler1Punkte += 2;
                            this.Spieler2Punkte++;
                            break;
                        case 5:
                            this.Spieler1Punkte += 3;
                            this.Spieler2Punkte++;
                            break;
                        case 6:
                            this.Spieler1Punkte += 5;
                            this.Spieler2Punkte++;
                            break;
                    }
                    break;
            }
            // On the owner, this peer's own points are Spieler1Punkte; on the other peer below
            // they are Spieler2Punkte.
            if (Server)
            {
                // Stored points under -10 are pinned to -999. The copy to datenpack.Punkte that
                // follows keeps -999, and the labels then show "IslandWorld".
                if (this.datenpack.Punkte < -10)
                {
                    this.datenpack.Punkte = -999;
                    this.Spieler1Punkte = -999;
                }
                this.datenpack.Punkte = this.Spieler1Punkte;
                // When PruefeTop accepts the new total outside IslandWorld, the name, points, win
                // ratio and device name are uploaded in a coroutine; Config_Write 5 and 6 save the
                // points either way.
                if (this.datenpack.PruefeTop() && !this.IslandWorld)
                {
                    string siegquote = this.datenpack.GetSiegQuote();
                    StartCoroutine(highscoreelement.SpeichereListeinInetText(highscoreelement.inet, datenpack.Spieler1, datenpack.Punkte, siegquote, datenpack.DeviceName));
                }
                this.datenpack.Config_Write(5);
                this.datenpack.Config_Write(6);
                // num2 is 1 when Spieler1 won, so on the owner it counts a win. In kiModus the
                // bot's points move by -2, +2 or +1 for this peer's win, loss or draw.
                switch (num2)
                {
                    case 1:
                        datenpack.Siege++;
                        datenpack.Config_Write(9);
                        if (G4Steuerung.kiModus)
                        {
                            this.g4Steuerung.setBotPoints(-2);
                        }
                        break;
                    case 2:
                        datenpack.Niederlagen++;
                        datenpack.Config_Write(11);
                        if (G4Steuerung.kiModus)
                        {
                            this.g4Steuerung.setBotPoints(2);
                        }
                        break;
                    case 0:
                        datenpack.Unentschieden++;
                        datenpack.Config_Write(10);
                        if (G4Steuerung.kiModus)
                        {
                            this.g4Steuerung.setBotPoints(1);
                        }
                        break;
                }
            }
            else
            {
                if (this.datenpack.Punkte < -10)
                {
                    this.datenpack.Punkte = -999;
                    this.Spieler2Punkte = -999;
                }
                this.datenpack.Punkte = Spieler2Punkte;
                if (this.datenpack.PruefeTop() && !this.IslandWorld)
                {
                    string siegquote2 = this.datenpack.GetSiegQuote();
                    StartCoroutine(highscoreelement.SpeichereListeinInetText(highscoreelement.inet, datenpack.Spieler1, datenpack.Punkte, siegquote2, datenpack.DeviceName));
                }
                this.datenpack.Config_Write(5);
                this.datenpack.Config_Write(6);
                // The non-owner holds Spieler2, so num2 2 is its win and 1 its loss.
                switch (num2)
                {
                    case 2:
                        datenpack.Siege++;
                        datenpack.Config_Write(9);
                        break;
                    case 1:
                        datenpack.Niederlagen++;
                        datenpack.Config_Write(11);
                        break;
                    case 0:
                        datenpack.Unentschieden++;
                        datenpack.Config_Write(10);
                        break;
                }
            }

            // Negative points show the literal "IslandWorld" instead of a level and point count.
            if (this.Spieler1Punkte >= 0)
            {
                this.MenueLabels[4].m_Text = this.sprache.Ausgabe_Text(111) + " " + this.Spieler1Level + " (" + this.Spieler1Punkte + " " + this.sprache.Ausgabe_Text(112) + ")";
            }
            else
            {
                this.MenueLabels[4].m_Text = "IslandWorld";
            }
            if (this.Spieler2Punkte >= 0)
            {
                this.MenueLabels[5].m_Text = this.sprache.Ausgabe_Text(111) + " " + this.Spieler2Level + " (" + this.Spieler2Punkte + " " + this.sprache.Ausgabe_Text(112) + ")";
            }
            else
            {
                this.MenueLabels[5].m_Text = "IslandWorld";
            }
            this.Spielphase = 4;
        }
        else
        {
            this.Spielphase = 4;
        }
    }

    /// <summary>
    /// Per frame it stops the countdown sound when it is not needed, checks online that the
    /// opponent is still in the room, animates the board part, and handles Escape and screen
    /// resizes. Then it runs one step of the current phase. Some phases return early, so the order
    /// of these steps matters.
    /// </summary>
    private void Update()
    {
        // The tick stops when the turn is no longer phase 1, or when the deadline moved more than
        // 6 seconds ahead, as after Pause.
        if ((this.g4Steuerung.Zeit > Time.time + 6f && this.CountDownlauft) || this.Spielphase != 1)
        {
            if (this.CountDownlauft)
            {
                this.CountDownlauft = false;
                base.CancelInvoke("PlayCountDown");
            }
        }
        if (this.datenpack.Netzwerkspielan)
        {
            // Online in a turn and not against the bot: fewer than 2 players in the room for more
            // than 5 seconds past the deadline ends the match as aborted. Example: deadline 120
            // ends at Time.time over 125. Without a room at all it ends at once.
            if (this.Spielphase == 1 || this.Spielphase == 5)
            {
                if (!G4Steuerung.kiModus) {
                    if (PhotonNetwork.room != null) {
                        int playercount = PhotonNetwork.room.playerCount;
                        if (playercount < 2 && g4Steuerung.Zeit < Time.time - 5) {
                            if (PhotonNetwork.connected) {
                                PhotonNetwork.Disconnect();
                            }
                            this.Ausgabe = this.sprache.Ausgabe_Text(116);
                            this.Spielphase = 4;
                            this.Abbruch = true;
                        }
                    } else {
                        this.Ausgabe = this.sprache.Ausgabe_Text(116);
                        this.Spielphase = 4;
                        this.Abbruch = true;
                    }
                }
            }
        }
        switch (this.aufMachStatus)
        {
            case 0:
                break;
            case 1:
                // Opening turns by 150 degrees per second about x until localEulerAngles.x reaches
                // 88, then snaps to exactly 90. A start angle already at 88 or more snaps at once.
                if (this.Ablage.transform.localEulerAngles.x < 88f)
                {
                    this.Ablage.transform.Rotate(Vector3.right * Time.deltaTime * 150f);
                }
                else
                {
                    this.Ablage.transform.localEulerAngles = new Vector3(90f, 180f, 0f);
                    this.aufMachStatus = 0;
                }
                break;
            case 2:
                // Closing turns back while x lies between 2 and 340. Once it passes 0, Unity
                // reports it as about 359, which is outside that range, so the part snaps to 0.
                if (this.Ablage.transform.localEulerAngles.x > 2f)
                {
                    if (this.Ablage.transform.localEulerAngles.x < 340f)
                    {
                        this.Ablage.transform.Rotate(-Vector3.right * Time.deltaTime * 150f);
                        break;
                    }
                }
                this.Ablage.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
                this.aufMachStatus = 0;
                break;
        }
        // Escape or iPhoneBack opens the platform alert with texts 50 to 53; the button text comes
        // back through Alert_Knopf.
        if (Input.GetKeyDown(KeyCode.Escape) || this.iPhoneBack)
        {
            this.iPhoneBack = false;
            Prime31.EtceteraAndroid.showAlert(this.sprache.Ausgabe_Text(50), this.sprache.Ausgabe_Text(51), this.sprache.Ausgabe_Text(52), this.sprache.Ausgabe_Text(53));
        }
        // Storing the new size before Bildschirm_Seitenverhaeltnis matters, because that method
        // reads Screen_x and Screen_y.
        if (this.Screen_x != UnityEngine.Screen.width || this.Screen_y != UnityEngine.Screen.height)
        {
            this.Screen_x = UnityEngine.Screen.width;
            this.Screen_y = UnityEngine.Screen.height;
            this.Bildschirm_Seitenverhaeltnis();
        }
        switch (this.Spielphase)
        {
            case 99:
                // While waiting online the menu stays open and any earlier abort is cleared, so
                // buttons 2 and 3 stay reachable.
                if (this.datenpack.Netzwerkspielan)
                {
                    this.Menuehidden = false;
                    this.Abbruch = false;
                }
                break;
            case 0:
                // Networked human games first exchange names and settings, taking one
                // SpielerDatenSenden call per frame until SpielConfig has gone out.
                if (this.datenpack.Netzwerkspielan && !this.SpielerConfigGesendet && !G4Steuerung.kiModus)
                {
                    this.SpielerDatenSenden();
                    return;
                }
                else
                {
                    if (this.RandomChipErzeugen)
                    {
                        // Reset handshake. A requested reset runs once. Otherwise a non-zero
                        // ChipAnz stalls until a reset has run, and a zero ChipAnz requests one
                        // for the next frame.
                        if (this.Nullstellen && !this.Nullgestellt)
                        {
                            this.SpielNullstellen();
                            this.Nullgestellt = true;
                        }
                        else
                        {
                            if (this.ChipAnz != 0)
                            {
                                if (!this.Nullgestellt)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                this.Nullstellen = true;
                            }
                        }
                        if (this.datenpack.Netzwerkspielan)
                        {
                            // Online, the name labels and level/points labels are refilled each
                            // setup frame from the slot fields.
                            this.MenueLabels[2].m_Text = this.Spieler1;
                            this.MenueLabels[3].m_Text = this.Spieler2;
                            if (this.Spieler1Punkte >= 0)
                            {
                                this.MenueLabels[4].m_Text = this.sprache.Ausgabe_Text(111) + " " + this.Spieler1Level + " (" + this.Spieler1Punkte + " " + this.sprache.Ausgabe_Text(112) + ")";
                            }
                            else
                            {
                                this.MenueLabels[4].m_Text = "IslandWorld";
                            }
                            if (this.Spieler2Punkte >= 0)
                            {
                                this.MenueLabels[5].m_Text = this.sprache.Ausgabe_Text(111) + " " + this.Spieler2Level + " (" + this.Spieler2Punkte + " " + this.sprache.Ausgabe_Text(112) + ")";
                            }
                            else
                            {
                                this.MenueLabels[5].m_Text = "IslandWorld";
                            }
                        }
                        else
                        {
                            this.MenueLabels[2].m_Text = string.Empty;
                            this.MenueLabels[3].m_Text = string.Empty;
                            // Offline this resets on every setup frame; RundeBeendet inside
                            // SpielNullstellen limits the grid clearing to once.
                            this.SpielNullstellen();
                            // A saved game string skips random setup. Its cells are decoded into
                            // spielbrett.ChipPos, a chip is spawned and registered for each filled
                            // cell, the column counts are rebuilt, and the turn resumes at once
                            // with a full time limit.
                            if (this.datenpack.PartieInfos != string.Empty)
                            {
                                this.Decodierung_SpielInfos();
                                for (int i = 0; i < 8; i++)
                                {
                                    for (int j = 0; j < 9; j++)
                                    {
                                        this.Spawn_Chip_Erzeugen(i, j);
                                        this.Spawn_Chip_Ansprechen(i, j);
                                    }
                                }
                                for (int j = 0; j < 9; j++)
                                {
                                    this.spielbrett.Speicher_Update_Spawn(j);
                                }
                                this.RandomChipErzeugen = false;
                                this.Spielphase = 1;
                                this.RundeStart = false;
                                this.g4Steuerung.Zeit = Time.time + this.g4Steuerung.ZeitLimit;
                            }
                        }
                        // Random cells are drawn only once no reset is pending, so generation
                        // never writes into a grid that is about to be cleared.
                        if (!this.Nullstellen || this.Nullgestellt)
                        {
                            this.ZufallsChipsErzeugen();
                        }
                    }
                    else
                    {
                        // With RandomChipErzeugen off, setup is complete and RundeStarten takes
                        // over.
                        this.RundeStarten();
                    }
                    break;
                }
            case 1:
                // The tick starts with under 6 seconds left, first after 1.5 seconds and then
                // every 1.1 seconds, and only once per turn because of CountDownlauft.
                if (this.g4Steuerung.Zeit < Time.time + 6f && !this.CountDownlauft)
                {
                    InvokeRepeating("PlayCountDown", 1.5f, 1.1f);
                    this.CountDownlauft = true;
                }
                // On the bot's turn G4Steuerung plays, and the deadline handling below is skipped.
                if (G4Steuerung.kiModus && this.Player == 2) {
                    g4Steuerung.botTurn();
                    return;
                }
                if (this.g4Steuerung.Zeit < Time.time)
                {
                    // When the chip has left the grid and time is up, a fresh chip is spawned.
                    // Online this also sends ReadyForGo once per role and then clears the
                    // handshake flags again.
                    if (this.ChipAusserhalbRaster)
                    {
                        if (this.datenpack.Netzwerkspielan)
                        {
                            if (this.SendReady)
                            {
                                if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && !this.ReplayServer)
                                {
                                    this.SpielerChipErzeugen();
                                    if (this.PlazierChip != null)
                                    {
                                        this.myPhotonView.RPC("ReadyForGo", PhotonTargets.Others, new object[]
                                        {
                                        1
                                        });
                                        this.ServerReady = true;
                                    }
                                }
                                if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID && !this.ClientReady)
                                {
                                    this.SpielerChipErzeugen();
                                    if (this.PlazierChip != null)
                                    {
                                        this.myPhotonView.RPC("ReadyForGo", PhotonTargets.Others, new object[]
                                        {
                                        2
                                        });
                                        this.ClientReady = true;
                                    }
                                }
                                this.SendReady = false;
                            }
                            this.ServerReady = false;
                            this.ClientReady = false;
                            this.SendReady = true;
                            this.ChipAusserhalbRaster = false;
                        }
                        else
                        {
                            this.SpielerChipErzeugen();
                            this.ChipAusserhalbRaster = false;
                        }
                    }
                    else
                    {
                        // Time is up with the chip still in play. If the clicked column has room
                        // (under 8 chips), G4Steuerung is told to drop it; for a full column the
                        // click moves to the hovered column and ZeitAbgelaufenSpalteVoll handles
                        // it.
                        if (this.spielbrett.ZeilenSpeicher[this.g4Steuerung.MausKlick_y] < 8)
                        {
                            this.g4Steuerung.ZeitAbgelaufenChip = true;
                        }
                        else
                        {
                            if (this.g4Steuerung.MausKlick_y != this.g4Steuerung.MausFeldPos_y)
                            {
                                this.g4Steuerung.MausKlick_y = this.g4Steuerung.MausFeldPos_y;
                            }
                            this.g4Steuerung.ZeitAbgelaufenSpalteVoll();
                        }
                    }
                }
                else
                {
                    // Before the deadline a chip is re-spawned if needed, and then it follows the
                    // hovered column each frame; -1 means no column is hovered and the chip stays
                    // put.
                    if (this.ChipAusserhalbRaster && this.g4Steuerung.Maus_y > -1)
                    {
                        this.SpielerChipErzeugen();
                        this.ChipAusserhalbRaster = false;
                    }
                    if (!this.ChipAusserhalbRaster && this.g4Steuerung.Maus_y > -1)
                    {
                        this.PlazierChip.transform.position = this.Spaltenpunkte[this.g4Steuerung.Maus_y].transform.position;
                    }
                }
                break;
            case 3:
                // Online against a human, both peers exchange ReadyForGo before the turn changes,
                // and this phase returns each frame until both flags are true.
                if (this.datenpack.Netzwerkspielan && !G4Steuerung.kiModus)
                {
                    if (this.SendReady)
                    {
                        if (GameLogicNet.playerWhoIsIt == PhotonNetwork.player.ID && !this.ReplayServer)
                        {
                            this.myPhotonView.RPC("ReadyForGo", PhotonTargets.Others, new object[]
                            {
                            1
                            });
                            this.ServerReady = true;
                            this.SendReady = false;
                        }
                        if (GameLogicNet.playerWhoIsIt != PhotonNetwork.player.ID && !this.ClientReady)
                        {
                            this.ClientReady = true;
                            this.myPhotonView.RPC("ReadyForGo", PhotonTargets.Others, new object[]
                            {
                            2
                            });
                            this.SendReady = false;
                        }
                    }
                    if (this.ServerReady && this.ClientReady)
                    {
                        this.ServerReady = false;
                        this.ClientReady = false;
                        this.SendReady = true;
                    }
                    else
                    {
                        return;
                    }
                }
                // Turn change. The colour flips, the new player's chip is spawned, input waits 0.2
                // seconds and a full time limit starts.
                this.spielbrett.Chipfaellt = true;
                this.Spielrot = !this.Spielrot;
                this.SpielerChipErzeugen();
                this.g4Steuerung.StartZeitVer = Time.time + 0.2f;
                this.g4Steuerung.Zeit = Time.time + this.g4Steuerung.ZeitLimit;
                this.Spielphase = 1;
                break;
            case 4:
                // The result opens the menu and clears the saved game string, so a finished match
                // is not restored offline.
                this.Menuehidden = false;
                this.datenpack.PartieInfos = string.Empty;
                if (this.Win == 1)
                {
                    this.Gewinner = this.Spieler1;
                }
                else
                {
                    if (this.Win == 2)
                    {
                        this.Gewinner = this.Spieler2;
                    }
                    else
                    {
                        this.Gewinner = this.sprache.Ausgabe_Text(97);
                    }
                }
                // When both sides asked for a rematch, both flags are cleared and setup starts in
                // phase 0.
                if (this.ReplayServer && this.ReplayClient)
                {
                    this.ReplayServer = false;
                    this.ReplayClient = false;
                    this.Spielphase = 0;
                    return;
                }
                else
                {
                    break;
                }
            case 5:
                this.VerschiebenChip = 0;
                this.Verschieben = 0;
                // While the doubled deadline runs, G4Steuerung handles the special chip choice
                // each frame. On timeout every chip found by name is set to liegt, the special
                // position is cleared and the turn changes through phase 3.
                if (this.g4Steuerung.Zeit > Time.time)
                {
                    this.g4Steuerung.ChipAusWahl();
                    return;
                }
                else
                {
                    for (int k = 0; k < 9; k++)
                    {
                        for (int l = 0; l < 8; l++)
                        {
                            // Chips are found by the name "Chip[row,column]" given in
                            // Spawn_Chip_Erzeugen, so renaming them would make them invisible
                            // here.
                            if (GameObject.Find("Chip[" + l + "," + k + "]") != null)
                            {
                                this.chip = (Chip)GameObject.Find("Chip[" + l + "," + k + "]").GetComponent("Chip");
                                this.chip.liegt = true;
                            }
                        }
                    }
                    this.spielbrett.SpeziallChip_y = -1;
                    this.spielbrett.SpeziallChip_x = -1;
                    this.g4Steuerung.Speziall_x = -1;
                    this.g4Steuerung.Speziall_y = -1;
                    this.Spielphase = 3;
                    break;
                }
            case 6:
                if (this.Speziallverschieben)
                {
                    // The count runs once per special move. Phase 7 follows only when Verschieben
                    // equals VerschiebenChip and Kill is false.
                    this.AnzahlChipVerschieben();
                    this.Speziallverschieben = false;
                }
                if (this.Verschieben == this.VerschiebenChip && !this.Speziallverschieben && !this.Kill)
                {
                    this.Spielphase = 7;
                    this.Verschieben = 0;
                    return;
                }
                else
                {
                    break;
                }
            case 7:
                // Applies the shift. The flags are reset for the next special move, the column
                // height gives SpeziallChip_x_Max, and the board moves chips, clears the top and
                // recounts the columns before Pruefen_Gewinner picks the next phase from the new
                // layout.
                this.Kill = true;
                this.Speziallverschieben = true;
                this.spielbrett.SpeziallChip_x_Max = this.spielbrett.ZeilenSpeicher[this.g4Steuerung.Speziall_y];
                this.spielbrett.NeueChipPos();
                this.spielbrett.ChipObenNullSetzen();
                this.spielbrett.ZeilenSpeicherUpdate();
                this.spielbrett.SpeziallChip_y = -1;
                this.spielbrett.SpeziallChip_x = -1;
                this.g4Steuerung.Speziall_x = -1;
                this.g4Steuerung.Speziall_y = -1;
                this.Pruefen_Gewinner();
                break;
        }
    }

    /// <summary>
    /// Repeated tick during the last seconds. It plays only with sound on and nothing else playing,
    /// so a tick overlapping another clip is skipped.
    /// </summary>
    private void PlayCountDown()
    {

        if (this.datenpack.Sound == 1 && !this.Sound.isPlaying)
        {
            this.Sound.clip = this.Sound_Zeit;
            this.Sound.Play();
        }
    }

    /// <summary>
    /// Restores startPunkte when the points fell under 15 from a start of 50 or more, and saves
    /// them. Example: start 60, now 10, back to 60; start 40 leaves any value as it is.
    /// </summary>
    public void AbfangHighscorePunkte()
    {
        if (this.datenpack.Punkte < 15 && this.startPunkte >= 50)
        {
            this.datenpack.Punkte = this.startPunkte;
            this.datenpack.Config_Write(5);
            this.datenpack.Config_Write(6);
        }
    }

    /// <summary>
    /// Builds "Anfangen|Spielrot;" and then one "row:column-value," for each filled cell of
    /// spielbrett.ChipPos, ending with "END". Example: "True|False;0:3-1,1:3-2,END".
    /// </summary>
    private void Encodierung_SpielInfos()
    {
        this.datenpack.PartieInfos = this.Anfangen + "|" + this.Spielrot + ";";
        for (int i = 0; i < 9; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (this.spielbrett.ChipPos[j, i] > 0)
                {
                    Datenpack datenpack = this.datenpack;
                    string partieInfos = datenpack.PartieInfos;
                    datenpack.PartieInfos = string.Concat(new object[]
                    {
                    partieInfos,
                    j,
                    ":",
                    i,
                    "-",
                    this.spielbrett.ChipPos[j, i],
                    ","
                    });
                }
            }
        }
        this.datenpack.PartieInfos += "END";
    }

    private void Decodierung_SpielInfos()
    {
        // Parses the string built by Encodierung_SpielInfos. Example: "True|False;0:3-1,END"
        // splits on '|' into "True" and "False;0:3-1,END", then on ';' and ','. The result is
        // Anfangen true, Spielrot false and ChipPos[0,3] = 1.
        string[] array = this.datenpack.PartieInfos.Split(new char[]
        {
        '|'
        });
        this.Anfangen = bool.Parse(array[0]);
        string[] array2 = array[1].Split(new char[]
        {
        ';'
        });
        this.Spielrot = bool.Parse(array2[0]);
        string text = array2[1];
        string[] array3 = text.Split(new char[]
        {
        ','
        });
        int num = 0;
        // Entries are read until the "END" entry, so a grid without chips ("True|False;END") sets
        // no cell.
        while (array3[num] != "END")
        {
            string[] array4 = array3[num].Split(new char[]
            {
            ':'
            });
            int num2 = int.Parse(array4[0]);
            string[] array5 = array4[1].Split(new char[]
            {
            '-'
            });
            int num3 = int.Parse(array5[0]);
            int num4 = int.Parse(array5[1]);
            this.spielbrett.ChipPos[num2, num3] = num4;
            num++;
        }
    }

    /// <summary>
    /// For a filled cell, Spielbrett.Raster works out the world position in Freierplatz, the prefab
    /// for values 1 to 4 is spawned there and parented, and it is named "Chip[row,column]" so later
    /// Find calls can reach it.
    /// </summary>
    public void Spawn_Chip_Erzeugen(int x, int y)
    {
        if (this.spielbrett.ChipPos[x, y] > 0)
        {
            this.spielbrett.Raster_y = y;
            this.spielbrett.Raster_x = x;
            this.spielbrett.Raster();
            switch (this.spielbrett.ChipPos[x, y])
            {
                case 1:
                    this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipRot, this.spielbrett.Freierplatz, Quaternion.identity);
                    break;
                case 2:
                    this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipGelb, this.spielbrett.Freierplatz, Quaternion.identity);
                    break;
                case 3:
                    this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.ChipBlau, this.spielbrett.Freierplatz, Quaternion.identity);
                    break;
                case 4:
                    this.PlazierChip = (GameObject)UnityEngine.Object.Instantiate(this.SpeziallChip, this.spielbrett.Freierplatz, Quaternion.identity);
                    break;
            }
            this.PlazierChip.transform.parent = this.ChipSammeler.transform;
            this.PlazierChip.name = "Chip[" + x + "," + y + "]";
        }
    }

    /// <summary>
    /// For value 1 or 2 the spawned Chip gets its coordinates and Spawn set. Values 3 and 4 only
    /// raise spielbrett.RandomChipGesetztAnz.
    /// </summary>
    private void Spawn_Chip_Ansprechen(int x, int y)
    {
        if (GameObject.Find("Chip[" + x + "," + y + "]") != null)
        {
            switch (this.spielbrett.ChipPos[x, y])
            {
                case 1:
                case 2:
                    this.chip = (Chip)GameObject.Find("Chip[" + x + "," + y + "]").GetComponent("Chip");
                    this.chip.Spawn = true;
                    this.chip.Chip_x = x;
                    this.chip.Chip_y = y;
                    break;
                case 3:
                    this.spielbrett.RandomChipGesetztAnz++;
                    break;
                case 4:
                    this.spielbrett.RandomChipGesetztAnz++;
                    break;
            }
            if (this.chip != null)
            {
                this.chip.Spawn = true;
            }
        }
    }

    /// <summary>
    /// Returns the scene's "LoadingBox", or instantiates guiToken.loadingBox and renames it,
    /// because Instantiate would add "(Clone)" and the next Find would miss it.
    /// </summary>
    private GameObject GetLadeObjekt()
    {
        GameObject gameObject = GameObject.Find("LoadingBox");
        GameObject result;
        if (gameObject != null)
        {
            result = gameObject;
        }
        else
        {
            GameObject gameObject2 = Instantiate(this.guiToken.loadingBox);
            gameObject2.name = "LoadingBox";
            result = gameObject2;
        }
        return result;
    }

    /// <summary>
    /// Buckets Screen.height and derives the menu layout. Heights under 480 give bucket 0, under
    /// 600 give 1, under 639 give 2, under 900 give 3, under 1600 give 4, and 1600 and up give 5.
    /// Example: bucket 4 gives Bereich 740 - 10 - 20 = 710, Abstand 6 and BHohe (710 - 36) / 6 =
    /// 112.
    /// </summary>
    private void AuflArt()
    {
        if (UnityEngine.Screen.height < 480)
        {
            this.ScreenArt = 0;
        }
        else
        {
            if (UnityEngine.Screen.height < 600)
            {
                this.ScreenArt = 1;
            }
            else
            {
                if (UnityEngine.Screen.height < 639)
                {
                    this.ScreenArt = 2;
                }
                else
                {
                    if (UnityEngine.Screen.height < 900)
                    {
                        this.ScreenArt = 3;
                    }
                    else
                    {
                        if (UnityEngine.Screen.height < 1600)
                        {
                            this.ScreenArt = 4;
                        }
                        else
                        {
                            this.ScreenArt = 5;
                        }
                    }
                }
            }
        }
        switch (this.ScreenArt)
        {
            case 0:
                // Bucket 0 uses no gaps in the height: Bereich 250 gives BHohe 41 after integer
                // division.
                this.Bereich = 260 - this.hoehe * 2;
                this.Abstand = 2;
                this.BHohe = this.Bereich / 6;
                return;
            case 1:
                this.Bereich = 420 - this.hoehe * 2 - 20;
                this.Abstand = 4;
                this.BHohe = (this.Bereich - 6 * this.Abstand) / 6;
                return;
            case 2:
                this.Bereich = 540 - this.hoehe * 2 - 20;
                this.Abstand = 6;
                this.BHohe = (this.Bereich - 6 * this.Abstand) / 6;
                return;
            case 3:
                this.Bereich = 550 - this.hoehe * 2 - 20;
                this.Abstand = 6;
                this.BHohe = (this.Bereich - 6 * this.Abstand) / 6;
                return;
            case 4:
                this.Bereich = 740 - this.hoehe * 2 - 20;
                this.Abstand = 6;
                this.BHohe = (this.Bereich - 6 * this.Abstand) / 6;
                return;
            case 5:
                this.Bereich = 1140 - this.hoehe * 2 - 20;
                this.Abstand = 6;
                this.BHohe = (this.Bereich - 6 * this.Abstand) / 6;
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// Sizes the buttons, labels and corner squares from the current screen on every GUI event. A
    /// screen 400 pixels or less in either dimension counts as small and gets smaller fonts. Later
    /// blocks override earlier ones, so the checks for heights over 1600 come last.
    /// </summary>
    private void GUIGroessen()
    {
        bool flag = false;
        if (UnityEngine.Screen.width > 400 && UnityEngine.Screen.height > 400)
        {
            flag = false;
        }
        else
        {
            flag = true;
        }
        if (Menue.Premium)
        {
            this.iOSButton.m_Groesse = new Rect(5f, (float)(UnityEngine.Screen.height - 115), 110f, 110f);
            if (UnityEngine.Screen.width > 1500)
            {
                this.iOSButton.m_Groesse = new Rect(5f, (float)(UnityEngine.Screen.height - 200), 180f, 180f);
            }
            if (flag)
            {
                this.iOSButton.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 65), 1f, 50f, 50f);
            }
        }
        else
        {
            this.iOSButton.m_Groesse = new Rect(5f, (float)(UnityEngine.Screen.height - UnityEngine.Screen.height / 12 - 100), 100f, 100f);
            if (UnityEngine.Screen.width > 1500)
            {
                this.iOSButton.m_Groesse = new Rect(5f, (float)(UnityEngine.Screen.height - UnityEngine.Screen.height / 13 - 180), 180f, 180f);
            }
        }
        if (flag)
        {
            this.iOSButton.m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 65), 1f, 50f, 50f);
        }
        // Buttons 1 to 3 stack at 2, 4 and 5 button heights plus gaps. Example: bucket 4 gives y =
        // 242, 478 and 596. They are 240 pixels wide, or 400 in bucket 5.
        if (this.ScreenArt < 5)
        {
            this.MenueButtons[1].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 120), (float)(2 * this.BHohe + this.Abstand * 3), 240f, (float)this.BHohe);
            this.MenueButtons[2].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 120), (float)(4 * this.BHohe + this.Abstand * 5), 240f, (float)this.BHohe);
            this.MenueButtons[3].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 120), (float)(5 * this.BHohe + this.Abstand * 6), 240f, (float)this.BHohe);
        }
        else
        {
            this.MenueButtons[1].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 200), (float)(2 * this.BHohe + this.Abstand * 3), 400f, (float)this.BHohe);
            this.MenueButtons[2].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 200), (float)(4 * this.BHohe + this.Abstand * 5), 400f, (float)this.BHohe);
            this.MenueButtons[3].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - 200), (float)(5 * this.BHohe + this.Abstand * 6), 400f, (float)this.BHohe);
        }
        for (int i = 0; i < 4; i++)
        {
            if (flag)
            {
                this.MenueButtons[i].m_Fontgr = 3;
            }
            else
            {
                if (this.ScreenArt < 5)
                {
                    this.MenueButtons[i].m_Fontgr = 4;
                }
                else
                {
                    this.MenueButtons[i].m_Fontgr = 5;
                }
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (flag)
            {
                this.MenueLabels[i].m_Fontgr = 3;
            }
            else
            {
                this.MenueLabels[i].m_Fontgr = 4;
            }
        }
        // Qudrat is 84 for widths up to 480, 110 up to 600 and 130 above; heights over 1600
        // override it with 200.
        if (UnityEngine.Screen.width <= 480)
        {
            this.Qudrat = 84;
            this.MenueLabels[0].m_Fontgr = 1;
            this.MenueLabels[1].m_Fontgr = 2;
            this.MenueLabels[2].m_Fontgr = 0;
            this.MenueLabels[3].m_Fontgr = 0;
            this.MenueLabels[4].m_Fontgr = 0;
            this.MenueLabels[5].m_Fontgr = 0;
        }
        else
        {
            if (UnityEngine.Screen.width <= 600)
            {
                this.MenueLabels[0].m_Fontgr = 2;
                this.MenueLabels[1].m_Fontgr = 3;
                this.MenueLabels[2].m_Fontgr = 1;
                this.MenueLabels[3].m_Fontgr = 1;
                this.MenueLabels[4].m_Fontgr = 1;
                this.MenueLabels[5].m_Fontgr = 1;
                this.Qudrat = 110;
            }
            else
            {
                this.MenueLabels[0].m_Fontgr = 3;
                this.MenueLabels[1].m_Fontgr = 4;
                this.MenueLabels[2].m_Fontgr = 2;
                this.MenueLabels[3].m_Fontgr = 2;
                this.MenueLabels[4].m_Fontgr = 2;
                this.MenueLabels[5].m_Fontgr = 2;
                this.Qudrat = 130;
            }
        }
        if (UnityEngine.Screen.height > 1600)
        {
            this.MenueLabels[0].m_Fontgr = 5;
            this.MenueLabels[1].m_Fontgr = 5;
            this.MenueLabels[2].m_Fontgr = 4;
            this.MenueLabels[3].m_Fontgr = 4;
            this.MenueLabels[4].m_Fontgr = 4;
            this.MenueLabels[5].m_Fontgr = 4;
            this.Qudrat = 200;
        }
        // On narrow screens the status box is 1.4 Qudrat wide, otherwise 2 Qudrat; bgGroesse adds
        // a 2-pixel margin around the labels.
        if (UnityEngine.Screen.width <= 480)
        {
            this.MenueLabels[1].m_Alligment = 5;
            this.MenueLabels[1].m_Groesse = new Rect((float)UnityEngine.Screen.width / 2f - (float)this.Qudrat * 0.7f, 4f, (float)this.Qudrat * 1.4f, 40f);
            this.MenueLabels[0].m_Groesse = new Rect((float)UnityEngine.Screen.width / 2f - (float)this.Qudrat * 0.7f, 20f, (float)this.Qudrat * 1.4f, 80f);
            this.MenueLabels[0].m_Alligment = 0;
            this.bgGroesse = new Rect((float)UnityEngine.Screen.width / 2f - (float)this.Qudrat * 0.7f - 2f, 2f, (float)this.Qudrat * 1.4f + 4f, 85f);
        }
        else
        {
            this.MenueLabels[1].m_Alligment = 5;
            this.MenueLabels[1].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - this.Qudrat), 4f, (float)(this.Qudrat * 2), 40f);
            this.MenueLabels[0].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - this.Qudrat), 20f, (float)(this.Qudrat * 2), 80f);
            this.MenueLabels[0].m_Alligment = 0;
            this.bgGroesse = new Rect((float)(UnityEngine.Screen.width / 2 - this.Qudrat - 2), 2f, (float)(this.Qudrat * 2 + 4), 100f);
        }
        if (UnityEngine.Screen.height > 1600)
        {
            this.MenueLabels[1].m_Alligment = 5;
            this.MenueLabels[1].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - this.Qudrat), 4f, (float)(this.Qudrat * 2), 60f);
            this.MenueLabels[0].m_Groesse = new Rect((float)(UnityEngine.Screen.width / 2 - this.Qudrat), 20f, (float)(this.Qudrat * 2), 120f);
            this.MenueLabels[0].m_Alligment = 0;
            this.bgGroesse = new Rect((float)(UnityEngine.Screen.width / 2 - this.Qudrat - 2), 2f, (float)(this.Qudrat * 2 + 4), 200f);
        }
        // The name labels sit just under the corner squares, with the level/points labels 20
        // pixels lower, all Qudrat wide.
        this.MenueLabels[2].m_Groesse = new Rect(0f, (float)this.Qudrat, (float)this.Qudrat, 25f);
        this.MenueLabels[2].m_Farbe = 0;
        this.MenueLabels[2].m_Alligment = 5;
        this.MenueLabels[3].m_Groesse = new Rect((float)(UnityEngine.Screen.width - this.Qudrat), (float)this.Qudrat, (float)this.Qudrat, 25f);
        this.MenueLabels[3].m_Farbe = 0;
        this.MenueLabels[3].m_Alligment = 5;
        this.MenueLabels[4].m_Groesse = new Rect(0f, (float)(this.Qudrat + 20), (float)this.Qudrat, 25f);
        this.MenueLabels[4].m_Farbe = 0;
        this.MenueLabels[4].m_Alligment = 5;
        this.MenueLabels[5].m_Groesse = new Rect((float)(UnityEngine.Screen.width - this.Qudrat), (float)(this.Qudrat + 20), (float)this.Qudrat, 25f);
        this.MenueLabels[5].m_Farbe = 0;
        this.MenueLabels[5].m_Alligment = 5;
        if (UnityEngine.Screen.height > 1600)
        {
            this.MenueLabels[2].m_Groesse = new Rect(0f, (float)this.Qudrat, (float)this.Qudrat, 50f);
            this.MenueLabels[2].m_Farbe = 0;
            this.MenueLabels[2].m_Alligment = 5;
            this.MenueLabels[3].m_Groesse = new Rect((float)(UnityEngine.Screen.width - this.Qudrat), (float)this.Qudrat, (float)this.Qudrat, 50f);
            this.MenueLabels[3].m_Farbe = 0;
            this.MenueLabels[3].m_Alligment = 5;
            this.MenueLabels[4].m_Groesse = new Rect(0f, (float)(this.Qudrat + 20), (float)this.Qudrat, 50f);
            this.MenueLabels[4].m_Farbe = 0;
            this.MenueLabels[4].m_Alligment = 5;
            this.MenueLabels[5].m_Groesse = new Rect((float)(UnityEngine.Screen.width - this.Qudrat), (float)(this.Qudrat + 20), (float)this.Qudrat, 50f);
            this.MenueLabels[5].m_Farbe = 0;
            this.MenueLabels[5].m_Alligment = 5;
        }
    }

    /// <summary>
    /// Ends a network match when one side has gone. Unless the result is already in, the other side
    /// wins (warServer true means Spieler2), text 79 shows, and points are settled for this peer's
    /// role. Abbruch is set either way.
    /// </summary>
    public void SpielEndet(bool warServer)
    {
        bool Server = PhotonNetwork.player.ID == GameLogicNet.playerWhoIsIt;
        if (this.Spielphase != 4)
        {
            if (warServer)
            {
                this.Win = 2;
                this.Ausgabe = this.sprache.Ausgabe_Text(79);
            }
            else
            {
                this.Win = 1;
                this.Ausgabe = this.sprache.Ausgabe_Text(79);
            }
            this.PunkteVerteilung(Server);
        }
        this.Abbruch = true;
    }

    /// <summary>
    /// Returns the scene's "HighscoreBox", or instantiates guiToken.highscoreBox and renames it so
    /// the next Find can reach it.
    /// </summary>
    private GameObject GetHighscoreObjekt()
    {
        GameObject gameObject = GameObject.Find("HighscoreBox");
        GameObject result;
        if (gameObject != null)
        {
            result = gameObject;
        }
        else
        {
            GameObject gameObject2 = Instantiate(this.guiToken.highscoreBox);
            gameObject2.name = "HighscoreBox";
            result = gameObject2;
        }
        return result;
    }

    /// <summary>
    /// Maps a point total to a level. Under 10 gives 1, 10 gives 2, 25 gives 3, 60 gives 4, 100
    /// gives 6, 180 gives 7, 300 gives 8, 500 gives 10, 750 gives 11, 1000 gives 12, 1300 gives 14,
    /// 1600 gives 15, 2000 gives 16, 3000 gives 18, 4000 gives 19 and 5000 or more gives 20.
    /// Negative totals give 1.
    /// </summary>
    public static int LZuordnug(int Wert)
    {
        int result = 1;
        if (Wert >= 10)
        {
            result = 2;
            if (Wert >= 25)
            {
                result = 3;
                if (Wert >= 60)
                {
                    result = 4;
                    if (Wert >= 100)
                    {
                        result = 5;
                        result = 6;
                        if (Wert >= 180)
                        {
                            result = 7;
                            if (Wert >= 300)
                            {
                                result = 8;
                                if (Wert >= 500)
                                {
                                    result = 9;
                                    result = 10;
                                    if (Wert >= 750)
                                    {
                                        result = 11;
                                        if (Wert >= 1000)
                                        {
                                            result = 12;
                                            if (Wert >= 1300)
                                            {
                                                result = 13;
                                                result = 14;
                                                if (Wert >= 1600)
                                                {
                                                    result = 15;
                                                    if (Wert >= 2000)
                                                    {
                                                        result = 16;
                                                        if (Wert >= 3000)
                                                        {
                                                            result = 17;
                                                            result = 18;
                                                            if (Wert >= 4000)
                                                            {
                                                                result = 19;
                                                                if (Wert >= 5000)
                                                                {
                                                                    result = 20;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            result = 1;
        }
        return result;
    }
}
