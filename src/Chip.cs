/*
 * Drives one game piece through the phases read from G4GameLogic.Spielphase. It counts itself in
 * ChipAnz, follows the board's chosen slot while falling, runs the winner check on landing, spins
 * when marked in GewinnerChip, and shifts down its column in the gravity phase after a piece is
 * removed. Chip_x and Chip_y index Spielbrett.ChipPos and GewinnerChip, and the liegt and
 * ReloadPos flags keep each step to once per phase.
 */
using UnityEngine;

public class Chip : MonoBehaviour {
    GameObject PlazierChip;
    G4GameLogic gameLogic;
    public bool liegt = false;
    public bool Spawn = false;
    Vector3[] SpielfelderPos;
    public Vector3 ChipPos;
    Spielbrett spielbrett;
    G4Steuerung g4Steuerung;
    public bool ReloadPos = true;
    public int Chip_x;
    public int Chip_y;

    void Awake() {
    }

    /**
    * Initialisierung der gebrauchten Objekte und Variablen
    * */
    void Start() {
        spielbrett = (Spielbrett)GameObject.Find("Feld").GetComponent("Spielbrett");
        gameLogic = (G4GameLogic)GameObject.Find("_Main").GetComponent("G4GameLogic");
        g4Steuerung = (G4Steuerung)GameObject.Find("_Main").GetComponent("G4Steuerung");
        // Every chip adds itself here, and each of the three branches that destroy it subtracts
        // one, so ChipAnz follows the live chips.
        gameLogic.ChipAnz++;
    }

    /// <summary>
    /// Lowers Chip_x while the board cell at the current row holds 3, stopping at row 0 or at the
    /// first other value; with cells [3,y] and [2,y] holding 3 and [1,y] not, a start of 3 ends at
    /// 1.
    /// </summary>
    void ChipPosUpdate() {
        while (Chip_x != 0)
            if (spielbrett.ChipPos[Chip_x, Chip_y] == 3)
                Chip_x--;
            else
                break;
    }

    /// <summary>
    /// This is the same walk as ChipPosUpdate, but it also stops when Chip_x reaches Speziall_x,
    /// the row of the removed chip.
    /// </summary>
    void ChipPosUpdate2() {
        while (Chip_x != 0 && Chip_x != g4Steuerung.Speziall_x)
            if (spielbrett.ChipPos[Chip_x, Chip_y] == 3)
                Chip_x--;
            else
                break;
    }

    void Update() {

        // Chip der vom Spielbrett spawn kommt
        if (Spawn && gameLogic.Spielphase != 0) {
            // A chip spawned by the board is nudged once along world z and marked as lying once
            // play leaves phase 0; clearing Spawn keeps the offset from repeating.
            liegt = true;
            transform.position += new Vector3(0, -0.000f, -0.037f);
            Spawn = false;
        }

        switch (gameLogic.Spielphase) {
            // Initialisierung
            case 0:
                if (spielbrett.Neu) {
                    // During a board reset, a lying chip first has its scale and rotation reset
                    // and is marked loose. From the next frame it moves along its local z until it
                    // drops below y -3 and is destroyed.
                    if (liegt) {
                        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        transform.localEulerAngles = new Vector3(90, 0, 0);
                        liegt = false;

                    } else
                        transform.Translate(new Vector3(0, 0, Time.deltaTime * 2.5f));

                    // Chip zerstören falls unter Feld
                    if (transform.position.y < -3.0f) {
                        gameLogic.ChipAnz--;
                        Destroy(gameObject);
                    }
                }
                break;

            // Spieler am Zug
            case 1:
                // Pruefen ob sich die Maus außerhalb des Spielbretts
                // bewegt, wenn ja Chip löschen
                if (!liegt && g4Steuerung.Maus_y == -1
                    && g4Steuerung.Zeit > Time.time) {
                    Destroy(gameObject);
                    gameLogic.ChipAnz--;
                    gameLogic.ChipAusserhalbRaster = true;
                }
                break;

            // Chip faellt
            case 2:

                // Chip in entsprechende Spalte und Zeile legen
                if (!liegt && !spielbrett.Chipfaellt) {
                    ChipPos = spielbrett.Freierplatz;
                    Chip_y = spielbrett.SpaltenSpeicher;
                    // The row is one below the column's ZeilenSpeicher entry and is then pushed
                    // down by ChipPosUpdate; these values are reread every frame until the chip
                    // lies.
                    Chip_x = spielbrett.ZeilenSpeicher[spielbrett.SpaltenSpeicher] - 1;
                    name = "Chip[" + Chip_x + "," + Chip_y + "]";
                    ChipPosUpdate();

                    // Chip nach unten bewegen
                    transform.Translate(new Vector3(0, 0, Time.deltaTime * 2.5f));
                    // Snapping within 0.07 units, or once the chip has passed below the target,
                    // makes the exact equality test below succeed despite frame-sized steps.
                    if (Vector3.Distance(transform.position, ChipPos) <= 0.07
                        || transform.position.y < ChipPos.y)
                        transform.position = ChipPos;

                    // Wenn unten --> liegt = true
                    if (transform.position == ChipPos) {
                        liegt = true;
                        if (gameLogic.datenpack.Sound == 1) {
                            gameLogic.Sound.clip = gameLogic.Sound_Fallen;
                            gameLogic.Sound.Play();
                        }
                        // Because liegt is now true, this branch and the winner check run only
                        // once per chip.
                        gameLogic.Pruefen_Gewinner();
                    }
                }
                break;

            // Gewinneranimation
            case 4:
                    // A mark of 1 is promoted to 2, and chips marked 2 spin about their Y axis at
                    // 200 degrees per second.
                    if (gameLogic.GewinnerChip[Chip_x, Chip_y] == 1)
                        gameLogic.GewinnerChip[Chip_x, Chip_y] = 2;

                    if (gameLogic.GewinnerChip[Chip_x, Chip_y] == 2)
                        transform.Rotate(0, Time.deltaTime * 200, 0);

                break;

            // Ende
            case 5:
                    liegt = false;
                break;

            // Gravitation
            case 6:
                    if (!gameLogic.Speziallverschieben) {
                        // Chip mit der größten Zeilenzahl killen
                        if (g4Steuerung.Speziall_x == Chip_x && g4Steuerung.Speziall_y == Chip_y
                            && gameLogic.Kill) {
                            // Only the chip at Speziall_x, Speziall_y is removed. Clearing Kill
                            // also unblocks the shift below, which requires Kill to be false.
                            gameLogic.ChipAnz--;
                            Destroy(gameObject);
                            gameLogic.Kill = false;
                        }

                        // Chips auf die momentane SpalteX verschieben
                        if (g4Steuerung.Speziall_x < Chip_x && g4Steuerung.Speziall_y == Chip_y
                        && ReloadPos && !gameLogic.Kill) {
                            // Chips above the removed row in the same column move down a row. The
                            // row is reduced, walked further by ChipPosUpdate2, and
                            // Spielbrett.Raster then gives the new target; clearing ReloadPos
                            // limits this to once per pass.
                            transform.position += new Vector3(0, -0.000f, 0.037f);
                            Chip_x--;
                            ChipPosUpdate2();
                            spielbrett.Raster_y = Chip_y;
                            spielbrett.Raster_x = Chip_x;
                            spielbrett.Raster();
                            ChipPos = spielbrett.Freierplatz;
                            ReloadPos = false;
                        }

                        // Chip nach unten bewegen
                        if (!ReloadPos && !liegt) {
                            transform.Translate(new Vector3(0, 0, Time.deltaTime * 2.5f));
                            if (Vector3.Distance(transform.position, ChipPos) <= 0.5
                                || transform.position.y < ChipPos.y)
                                transform.position = ChipPos;
                            if (transform.position == ChipPos) {
                                liegt = true;
                                // VerschiebenChip counts landed shifted chips; phase 7 subtracts
                                // one for each chip whose ReloadPos was cleared and resets it for
                                // the next pass.
                                gameLogic.VerschiebenChip++;
                            }
                        }
                        // wenn der Chip einen tiefer liegt
                        // liegt = true
                        if (ReloadPos && !liegt)
                            liegt = true;
                    }
                break;

            // Gravitation 2
            case 7:
                if (!ReloadPos) {
                    gameLogic.VerschiebenChip--;
                    ReloadPos = true;
                }
                break;
        }
    }
}
