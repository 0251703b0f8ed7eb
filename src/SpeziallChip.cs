/*
 * Controls a special board chip. On creation it finds the board and game logic, sinks slightly,
 * records its column and row, and counts itself once in ChipAnz. Each frame it follows
 * gameLogic.Spielphase: in phase 0 on a new board it removes itself while ChipAnz exceeds
 * RandomChipAnz, in phases 1 to 4 it spins, and in phase 5 it removes itself and lowers both chip
 * counters.
 */
using UnityEngine;

public class SpeziallChip : MonoBehaviour
{
	public bool liegt;
	private GameObject PlazierChip;
	private G4GameLogic gameLogic;
	private G4Steuerung g4Steuerung;
	private Vector3[] SpielfelderPos;
	private Spielbrett spielbrett;
	private int Chip_x;
	private int Chip_y;
	
	// Use this for initialization
	void Awake ()
	{
		spielbrett = (Spielbrett)GameObject.Find ("Feld").GetComponent ("Spielbrett");
		gameLogic = (G4GameLogic)GameObject.Find ("_Main").GetComponent ("G4GameLogic");
		g4Steuerung = (G4Steuerung)GameObject.Find ("_Main").GetComponent ("G4Steuerung");
		transform.position += new Vector3 (0, -0.1f, -0);    
		Chip_y = spielbrett.SpaltenSpeicher;
		Chip_x = spielbrett.ZeilenSpeicher [spielbrett.SpaltenSpeicher] - 1;
		name = ("Stern");
		if (liegt == false) {
			gameLogic.ChipAnz++;     
			liegt = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		switch (gameLogic.Spielphase){
		case 0:
			if (spielbrett.Neu == true) {
				if (liegt == true) {
					transform.rotation = Quaternion.identity;
					liegt = false;
				}
				if (gameLogic.ChipAnz > gameLogic.RandomChipAnz) {                    
					gameLogic.ChipAnz--;
					spielbrett.RandomChipGesetztAnz--;
					Destroy (gameObject);
				}
			}
			break;
		case 1:
		case 2:
		case 3:
		case 4:
			// Time.deltaTime makes the spin 100 degrees per second, whatever the frame rate.
			transform.Rotate (0,Time.deltaTime*100,0);
			break;
		case 5:
			spielbrett.RandomChipGesetztAnz--;
			gameLogic.ChipAnz--;
			Destroy (gameObject);
			break;
		}
	}
}
