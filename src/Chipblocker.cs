/*
 * Acts as a placeholder piece that counts itself in ChipAnz on Awake and, during board setup,
 * removes itself to bring the chip count in line with RandomChipGesetztAnz.
 */
using UnityEngine;

public class Chipblocker : MonoBehaviour {
    GameObject PlazierChip;
    G4GameLogic gameLogic;
    public bool liegt = false;
    Vector3[] SpielfelderPos;
    Spielbrett spielbrett;

    void Awake() {
        spielbrett = (Spielbrett)GameObject.Find("Feld").GetComponent("Spielbrett");
        gameLogic = (G4GameLogic)GameObject.Find("_Main").GetComponent("G4GameLogic");
        name = "Blocker";
        if (!liegt) {
            gameLogic.ChipAnz++;
            liegt = true;
        }
    }

    /**
    * Löschen der überschüssigen Chips,
    * um exakt die berechnete Anz. Chips auf dem Brett zu erhalten
    * */
    void Update() {
        switch (gameLogic.Spielphase) {
            // Initialisierung
            case 0:
                // Both counters drop together, so their equality survives the removal, and each
                // blocker updated afterwards under the same conditions also removes itself.
                if (spielbrett.Neu && liegt
                    && gameLogic.ChipAnz == spielbrett.RandomChipGesetztAnz) {
                    spielbrett.RandomChipGesetztAnz--;
                    gameLogic.ChipAnz--;
                    Destroy(gameObject);
                }
                break;
        }
    }
}
