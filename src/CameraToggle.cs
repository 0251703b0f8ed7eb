/*
 * Moves the object carrying this component to one of nine preset camera points, whose world
 * positions are copied once in Awake from the assigned CameraPunkt objects. CameraAnsicht picks
 * either a fixed island-world spot or a slot chosen by G4GameLogic.BildschirmModus.
 */
using UnityEngine;

public class CameraToggle : MonoBehaviour {

    G4GameLogic gameLogic;
    public GameObject[] CameraPunkt = new GameObject[9];
    public Vector3[] CameraPunktPos = new Vector3[9];

    /// <summary>
    /// All nine CameraPunkt entries must be assigned, and an object named _Main with a G4GameLogic
    /// must exist, because later moves use only these cached copies.
    /// </summary>
    void Awake() {
        gameLogic = (G4GameLogic)GameObject.Find("_Main").GetComponent("G4GameLogic");
        CameraPunktPos[0] = CameraPunkt[0].transform.position;
        CameraPunktPos[1] = CameraPunkt[1].transform.position;
        CameraPunktPos[2] = CameraPunkt[2].transform.position;
        CameraPunktPos[3] = CameraPunkt[3].transform.position;
        CameraPunktPos[4] = CameraPunkt[4].transform.position;
        CameraPunktPos[5] = CameraPunkt[5].transform.position;
        CameraPunktPos[6] = CameraPunkt[6].transform.position;
        CameraPunktPos[7] = CameraPunkt[7].transform.position;
        CameraPunktPos[8] = CameraPunkt[8].transform.position;
    }

    public void CameraAnsicht() {
        // Insel-Welt
        if (gameLogic.IslandWorld) {
            // Slot 0 is overwritten with a fixed position, so the island view does not use the
            // cached position of CameraPunkt[0].
            CameraPunktPos[0].x = 0f;
            CameraPunktPos[0].y = 0.9f;
            CameraPunktPos[0].z = -3.2f;
            transform.position = CameraPunktPos[0];
        }
        // normale Ansicht
        else {
            // Modes 1 to 6 share slot 1, and modes 7 to 13 map to slot mode minus 5, so mode 10
            // goes to slot 5; any other value leaves the position unchanged.
            switch (gameLogic.BildschirmModus) {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    transform.position = CameraPunktPos[1];
                    break;
                case 7: transform.position = CameraPunktPos[2]; break;
                case 8: transform.position = CameraPunktPos[3]; break;
                case 9: transform.position = CameraPunktPos[4]; break;
                case 10: transform.position = CameraPunktPos[5]; break;
                case 11: transform.position = CameraPunktPos[6]; break;
                case 12: transform.position = CameraPunktPos[7]; break;
                case 13: transform.position = CameraPunktPos[8]; break;
            }
        }
    }
}
