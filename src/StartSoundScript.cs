using UnityEngine;

/// <summary>
/// Only keeps its GameObject alive across scene loads.
/// </summary>
public class StartSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
