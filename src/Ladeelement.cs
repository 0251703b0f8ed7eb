/*
 * Shows a native Android progress dialog while Laden is true and hides it afterwards, from an
 * object that survives scene loads. OnGUI checks Laden every frame, and Progressda ensures the
 * show and hide calls happen only when Laden changes.
 */
using UnityEngine;

public class Ladeelement : MonoBehaviour {
	public		Texture2D	LadeGrafik;
	public		bool		Laden;
	
	private		GUIToken	guiToken;
	private		bool		Progressda;
	
	private G4Sprache		sprache;
	
	void	Awake()
	{
		DontDestroyOnLoad(gameObject);
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
	}
	
	void Start () {
		// Start throws unless an object named Datenpack(Clone) with a G4Sprache component exists.
		sprache = (G4Sprache)GameObject.Find("Datenpack(Clone)").GetComponent("G4Sprache");
		Progressda	= false;
		Laden = false;
	}
	
	void OnGUI()
	{
		GUI.depth = -1;
		PrimeAndroidSystem();
	}
	
	void PrimeAndroidSystem()
	{
		if(Laden)
		{
			if(!Progressda)
			{
				Prime31.EtceteraAndroid.showProgressDialog(sprache.Ausgabe_Text(57), sprache.Ausgabe_Text(58));
				Progressda	= true;
			}
		}
		else
		{
			if(Progressda)
			{
				Prime31.EtceteraAndroid.hideProgressDialog();
				Progressda	= false;
			}
		}
	}
	
	void TexturSystem()
	{
		if(Laden)
		{
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), guiToken.blank);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 150, 200, 200), LadeGrafik);
		}
	}
}
