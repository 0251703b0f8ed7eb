using UnityEngine;

public class Mobclix_Test : MonoBehaviour {
	public Texture2D Banner;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){

		// A 320 by 50 banner, centred horizontally at the bottom edge. On a 1024-wide screen, x is
		// 352.
		GUI.DrawTexture(new Rect(Screen.width/2-160, Screen.height-50, 320, 50),Banner);
	}
}
