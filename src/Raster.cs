using UnityEngine;

/// <summary>
/// Only holds ZeilenNummer and SpaltenNummer. Start and Update do nothing.
/// </summary>
public class Raster : MonoBehaviour {

   public int ZeilenNummer;
   public int SpaltenNummer;

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
