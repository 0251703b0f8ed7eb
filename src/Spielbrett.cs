/*
 * Holds the board as integer codes in ChipPos, tracks the next free row of each column in
 * ZeilenSpeicher, and turns board coordinates into world positions for new chips. Start must run
 * first to cache marker positions and the _Main components. Setup runs in order: Nullstellen
 * clears the board while Neu is set. Then ErzeugeSpielbrett places special chips and blockers
 * where gameLogic.RandomChipPos marks them, and BlockerSetzen finishes once the placed count
 * reaches the expected total. FindeFallenZiel handles each drop, while NeueChipPos,
 * ChipObenNullSetzen and ZeilenSpeicherUpdate shift column g4Steuerung.Speziall_y and adjust its
 * counter.
 */
using UnityEngine;

public class Spielbrett : MonoBehaviour
{
    /// <summary>
    /// These are 72 world-space markers. Start caches their positions in SpielfelderPos, and a null
    /// marker leaves its cached position at Vector3.zero.
    /// </summary>
    public GameObject[] SpielfelderObjekt = new GameObject[72];
    public Vector3[] SpielfelderPos = new Vector3[72];
	public Vector3 Freierplatz;
    /// <summary>
    /// Indexed [row, column], 8 rows by 9 columns. Codes: 0 is empty, 3 a blocker, 4 a special
    /// chip, and a drop writes the current gameLogic.Player code.
    /// </summary>
    public int[,] ChipPos = new int[8,9];
    /// <summary>
    /// For each column, the next row a dropped chip fills; 8 marks a full column.
    /// </summary>
    public int[] ZeilenSpeicher = new int[9];
    /// <summary>
    /// Column and row of the special chip last hit by a drop; -1 until FindeFallenZiel records one.
    /// </summary>
    public int SpeziallChip_y = -1;
    public int SpeziallChip_x = -1;
    public bool RandomChipGesetzt = true;
    public bool Neu = true;
	public int RandomChipGesetztAnz;
    /// <summary>
    /// Column of the current drop, set from the click in FindeFallenZiel and also read by
    /// SpeziallChip when it is created.
    /// </summary>
    public int SpaltenSpeicher;
    public int SpeziallChip_x_Max;
    /// <summary>
    /// Inputs to Raster(): Raster_y is the column (0 to 8) and Raster_x the row (0 to 7). Every
    /// caller sets both just before the call.
    /// </summary>
    public int Raster_y;
    public int Raster_x;
    public bool Chipfaellt;
    private G4Steuerung g4Steuerung;
    private G4GameLogic gameLogic;
    public bool ChipSetzenLaueft;
	
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
	
	
    // Use this for initialization
    void Start ()
    {                
		gameLogic = (G4GameLogic)GameObject.Find ("_Main").GetComponent ("G4GameLogic");
		g4Steuerung = (G4Steuerung)GameObject.Find ("_Main").GetComponent ("G4Steuerung");
		for (int i =0; i<72; i++) {
			if (SpielfelderObjekt [i] != null)
				SpielfelderPos [i] = SpielfelderObjekt [i].transform.position;
		}
	}
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void Raster ()
    {
        // Columns 1 to 7 use marker (column - 1) + 7 * row; for example, column 3, row 2 gives 2 +
        // 14 = 16. Column 0 uses markers 56 to 63 and column 8 uses 64 to 71, by row. Coordinates
        // outside these ranges leave Freierplatz unchanged.
        switch (Raster_y) {
        case 0:
            switch (Raster_x) {
            case 0:                            
                Freierplatz = SpielfelderPos [56];
                break;
            case 1:
                Freierplatz = SpielfelderPos [57];
                break;
            case 2:
                Freierplatz = SpielfelderPos [58];
                break;
            case 3:
                Freierplatz = SpielfelderPos [59];
                break;
            case 4:
                Freierplatz = SpielfelderPos [60];
                break;
            case 5:
                Freierplatz = SpielfelderPos [61];
                break;
            case 6:
                Freierplatz = SpielfelderPos [62];
                break;
            case 7:
                Freierplatz = SpielfelderPos [63];
                break;
            }
            break;
        case 1:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [0];
                break;
            case 1:
                Freierplatz = SpielfelderPos [7];
                break;
            case 2:
                Freierplatz = SpielfelderPos [14];
                break;
            case 3:
                Freierplatz = SpielfelderPos [21];
                break;
            case 4:
                Freierplatz = SpielfelderPos [28];
                break;
            case 5:
                Freierplatz = SpielfelderPos [35];
                break;
            case 6:
                Freierplatz = SpielfelderPos [42];
                break;
            case 7:
                Freierplatz = SpielfelderPos [49];
                break;
            }
            break;
        case 2:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [1];
                break;
            case 1:
                Freierplatz = SpielfelderPos [8];
                break;
            case 2:
                Freierplatz = SpielfelderPos [15];
                break;
            case 3:
                Freierplatz = SpielfelderPos [22];
                break;
            case 4:
                Freierplatz = SpielfelderPos [29];
                break;
            case 5:
                Freierplatz = SpielfelderPos [36];
                break;
            case 6:
                Freierplatz = SpielfelderPos [43];
                break;
            case 7:
                Freierplatz = SpielfelderPos [50];
                break;
            }
            break;
        case 3:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [2];
                break;
            case 1:
                Freierplatz = SpielfelderPos [9];
                break;
            case 2:
                Freierplatz = SpielfelderPos [16];
                break;
            case 3:
                Freierplatz = SpielfelderPos [23];
                break;
            case 4:
                Freierplatz = SpielfelderPos [30];
                break;
            case 5:
                Freierplatz = SpielfelderPos [37];
                break;
            case 6:
                Freierplatz = SpielfelderPos [44];
                break;
            case 7:
                Freierplatz = SpielfelderPos [51];
                break;
            }
            break;
        case 4:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [3];
                break;
            case 1:
                Freierplatz = SpielfelderPos [10];
                break;
            case 2:
                Freierplatz = SpielfelderPos [17];
                break;
            case 3:
                Freierplatz = SpielfelderPos [24];
                break;
            case 4:
                Freierplatz = SpielfelderPos [31];
                break;
            case 5:
                Freierplatz = SpielfelderPos [38];
                break;
            case 6:
                Freierplatz = SpielfelderPos [45];
                break;
            case 7:
                Freierplatz = SpielfelderPos [52];
                break;
            }
            break;
        case 5:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [4];
                break;
            case 1:
                Freierplatz = SpielfelderPos [11];
                break;
            case 2:
                Freierplatz = SpielfelderPos [18];
                break;
            case 3:
                Freierplatz = SpielfelderPos [25];
                break;
            case 4:
                Freierplatz = SpielfelderPos [32];
                break;            
            case 5:
                Freierplatz = SpielfelderPos [39];
                break;
            case 6:
                Freierplatz = SpielfelderPos [46];
                break;
            case 7:
                Freierplatz = SpielfelderPos [53];
                break;
            }
            break;
        case 6:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [5];
                break;
            case 1:
                Freierplatz = SpielfelderPos [12];
                break;
            case 2:
                Freierplatz = SpielfelderPos [19];
                break;
            case 3:
                Freierplatz = SpielfelderPos [26];
                break;
            case 4:
                Freierplatz = SpielfelderPos [33];
                break;
            case 5:
                Freierplatz = SpielfelderPos [40];
                break;
            case 6:
                Freierplatz = SpielfelderPos [47];
                break;
            case 7:
                Freierplatz = SpielfelderPos [54];
                break;
            }
            break;
        case 7:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [6];
                break;
            case 1:
                Freierplatz = SpielfelderPos [13];
                break;
            case 2:
                Freierplatz = SpielfelderPos [20];
                break;
            case 3:
                Freierplatz = SpielfelderPos [27];
                break;
            case 4:
                Freierplatz = SpielfelderPos [34];
                break;
            case 5:
                Freierplatz = SpielfelderPos [41];
                break;
            case 6:
                Freierplatz = SpielfelderPos [48];
                break;
            case 7:
                Freierplatz = SpielfelderPos [55];
                break;
            }
            break;
        case 8:
            switch (Raster_x) {
            case 0:
                Freierplatz = SpielfelderPos [64];
                break;
            case 1:
                Freierplatz = SpielfelderPos [65];
                break;
            case 2:
                Freierplatz = SpielfelderPos [66];
                break;
            case 3:
                Freierplatz = SpielfelderPos [67];
                break;
            case 4:
                Freierplatz = SpielfelderPos [68];
                break;
            case 5:
                Freierplatz = SpielfelderPos [69];
                break;
            case 6:
                Freierplatz = SpielfelderPos [70];
                break;
            case 7:
                Freierplatz = SpielfelderPos [71];
                break;
            }
            break;
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void Nullstellen ()
    {
        // Clears the board once per new game. Neu is then dropped, and ErzeugeSpielbrett waits for
        // that before placing chips.
        if (Neu == true) {
            for (int a = 0; a < 9; a++) {
                for (int c = 0; c < 8; c++) {
                    ChipPos [c, a] = 0;
                }
            }
            Neu = false;
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    void SetzeSpezialChip ()
    {
        // The total is checked once before the scan, so every cell marked 2 is placed in this same
        // call.
        if (RandomChipGesetztAnz < gameLogic.RandomChipAnz + gameLogic.SpeziallChipAnz) {
			for (int a = 0; a < 9; a++) {
				for (int b = 0; b < 8; b++) {
					// RandomChipPos is indexed [row, column] like ChipPos, while Raster_y takes
					// the column.
					if (gameLogic.RandomChipPos[b, a] == 2) {
						// Rewriting the mark to 4 stops a later call from placing this special
						// chip again.
						gameLogic.RandomChipPos[b, a] = 4;
						Raster_y = a;
						Raster_x = b;
						Raster ();
						ChipPos [b, a] = 4;                                            
						RandomChipGesetztAnz = RandomChipGesetztAnz + 1;
						GameObject TempFormChip = (GameObject)Instantiate (gameLogic.SpeziallChip, Freierplatz, Quaternion.identity);
						TempFormChip.transform.parent = gameLogic.ChipSammeler.transform;
					}
				}
			}
		}
    }

    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    void SetzeRandomChip ()
    {
		// ChipSetzenLaueft limits this to one pass, because every full scan reaches column 8, row
		// 7 and sets it.
		if (RandomChipGesetztAnz < (gameLogic.RandomChipAnz + gameLogic.SpeziallChipAnz) && ChipSetzenLaueft == false) {
			for (int a = 0; a < 9; a++) {
				for (int b = 0; b < 8; b++) {
					if (gameLogic.RandomChipPos[b, a] == 1) {
						Raster_y = a;
						Raster_x = b;
						Raster ();
						// Blockers are stored as 3 on the board, and the mark is also rewritten to
						// 3 so the cell is not picked again.
						ChipPos [b, a] = 3;
						RandomChipGesetztAnz = RandomChipGesetztAnz + 1;
						GameObject TempFormChip = (GameObject)Instantiate (gameLogic.ChipBlau, Freierplatz, Quaternion.identity);
						Vector3 Pos2 = TempFormChip.transform.position;
						TempFormChip.transform.position = Pos2;
						TempFormChip.transform.parent = gameLogic.ChipSammeler.transform;
						gameLogic.RandomChipPos[b, a] = 3;
					}
					if (a == 8 && b == 7) {
						ChipSetzenLaueft = true;
					}
				}
			}
		}
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    void BlockerSetzen ()
    {
		// Runs only when the placed count equals RandomChipAnz + SpeziallChipAnz exactly. Every
		// column counter then restarts at row 0, generation stops, blockers at the bottom of each
		// column are skipped, and the round begins.
		if (RandomChipGesetztAnz == gameLogic.RandomChipAnz+gameLogic.SpeziallChipAnz) {
            for (int a = 0; a < 9; a++) {
                ZeilenSpeicher [a] = 0;
            }
            gameLogic.RandomChipSetzen = false;
            BlockerSucheUnten ();
            gameLogic.RundeStart = true;
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void ErzeugeSpielbrett ()
    {
        // Needs Nullstellen to have run first (Neu false). Special chips are placed only outside
        // kiModus, blockers follow, and BlockerSetzen may end setup in this same call.
        if (gameLogic.RandomChipSetzen == true && Neu == false) {
            gameLogic.RandomChipErzeugen = false;
            if (G4Steuerung.kiModus==false)SetzeSpezialChip ();
            SetzeRandomChip ();
            BlockerSetzen ();
        }
    }

    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void FindeFallenZiel ()
    {
        // Runs once per drop, because Chipfaellt is cleared at the end. Example: column 2 has
        // counter 1, ChipPos[1,2] = 3 and ChipPos[2,2] = 0. BlockerSucheMitte moves the counter to
        // 2, the player code goes into [2,2], the counter becomes 3, and BlockerSucheOben skips
        // any blockers from row 3 up.
        if (Chipfaellt == true) {
			// Plays the falling sound only when sound is enabled and nothing is already playing.
			if (gameLogic.Sound.isPlaying == false && gameLogic.datenpack.Sound ==1) {
				gameLogic.Sound.clip = gameLogic.Sound_VFallen;
				gameLogic.Sound.Play ();
			}
			SpaltenSpeicher = g4Steuerung.MausKlick_y;
			BlockerSucheMitte ();
			// Checked before the player code overwrites the cell, so a drop onto a special chip
			// records where it was.
			if (ChipPos [ZeilenSpeicher [SpaltenSpeicher], SpaltenSpeicher] == 4) {
				SpeziallChip_y = SpaltenSpeicher;
				SpeziallChip_x = ZeilenSpeicher [SpaltenSpeicher];
			}
			Raster_y = SpaltenSpeicher;
			Raster_x = ZeilenSpeicher [SpaltenSpeicher];
			Raster ();
			ChipPos [ZeilenSpeicher[SpaltenSpeicher], SpaltenSpeicher] = gameLogic.Player;          
			ZeilenSpeicher [SpaltenSpeicher]++;
			BlockerSucheOben ();
			Chipfaellt = false;
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void BlockerSucheUnten ()
    {
        // Starts from each column's current counter, so after the reset to 0 it skips blockers
        // stacked at the bottom of every column.
        for (int a = 0; a < 9; a++) {
            while (ChipPos [ZeilenSpeicher [a], a] == 3) {
                ZeilenSpeicher [a]++;
            }
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void BlockerSucheMitte ()
    {
        // Stops advancing at row 7, the top row, so blockers above the counter cannot push the
        // drop target off the board.
        while (ZeilenSpeicher [SpaltenSpeicher] != 7) {
            if (ChipPos [ZeilenSpeicher [SpaltenSpeicher], SpaltenSpeicher] == 3) {
                ZeilenSpeicher [SpaltenSpeicher]++;
            } else {
                break;
            }
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void BlockerSucheOben ()
    {
        // Runs after the counter has moved past the new chip. Stopping at 8 marks a full column
        // without reading past the last row.
        while (ZeilenSpeicher [SpaltenSpeicher] != 8) {
            if (ChipPos [ZeilenSpeicher [SpaltenSpeicher], SpaltenSpeicher] == 3) {
                ZeilenSpeicher [SpaltenSpeicher]++;
            } else {
                break;    
            }
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void NeueChipPos ()
    {
		// Shifts column Speziall_y down one step, from row Speziall_x up to just below
		// SpeziallChip_x_Max. Each non-blocker cell takes the value of the next non-blocker above
		// it, blockers stay put, and row 7 becomes empty.
		for (int i = g4Steuerung.Speziall_x; i< SpeziallChip_x_Max; i++) {
			if (ChipPos [i, g4Steuerung.Speziall_y] != 3) {
				if (i == 7) {
					ChipPos [i, g4Steuerung.Speziall_y] = 0;
				} else {
					int Anz = 7;
					int Rez = 1;
					// Anz drops as Rez grows, which keeps i + Rez at most 7. Example: i = 2, row 3
					// is a blocker and row 4 holds 1, so Rez reaches 2 and row 2 takes the 1. If
					// only blockers lie above, cell i keeps its value.
					while (i < Anz) {
						if (ChipPos [i + Rez, g4Steuerung.Speziall_y] == 3) {
							Anz--;
							Rez++;
						} else {
							ChipPos [i, g4Steuerung.Speziall_y] = ChipPos [i + Rez, g4Steuerung.Speziall_y];
							break;
						}
					}
				}
			}
		}
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void ChipObenNullSetzen ()
    {
        // Scans down from row SpeziallChip_x_Max - 1 and empties only the first non-blocker cell
        // it finds.
        for (int b = 1; b < 8; b++) {
            if (ChipPos [SpeziallChip_x_Max - b, g4Steuerung.Speziall_y] != 3) {
                ChipPos [SpeziallChip_x_Max - b, g4Steuerung.Speziall_y] = 0;
                break;
            }
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void ZeilenSpeicherUpdate ()
    {
        // Moves the column's counter back one row, then further back past any blockers, capped at
        // 101 extra steps.
        ZeilenSpeicher [g4Steuerung.Speziall_y] = ZeilenSpeicher [g4Steuerung.Speziall_y] - 1;
        int Anztemp = 0;
        while (ChipPos [ZeilenSpeicher [g4Steuerung.Speziall_y], g4Steuerung.Speziall_y] == 3) {
            Anztemp++;
            ZeilenSpeicher [g4Steuerung.Speziall_y] = ZeilenSpeicher [g4Steuerung.Speziall_y] - 1;
            if (Anztemp > 100) {
                break;
            }           
        }
    }
    //------------------------------//------------------------------//------------------------------//------------------------------//------------------------------
    public void Speicher_Update_Spawn (int y)
    {
        // Advances column y past cells holding 1, 2 or 3. An empty cell (0) or a special chip (4)
        // stops it, as does reaching 8.
        while (ChipPos [ZeilenSpeicher [y], y] > 0 && ChipPos [ZeilenSpeicher [y], y] < 4) {
            ZeilenSpeicher [y] = ZeilenSpeicher [y] + 1;
            if (ZeilenSpeicher [y] == 8) {
                break;
            }
        }
    }
}
