/*
 * Holds shared GUI assets that are set in the Unity inspector: button, text field, chat, popup,
 * progress bar and loading textures, a set of fonts, and a few plain values. Other code gets the
 * single instance by finding the object named GUITokenObject. The highscore list, loading element
 * and text panel here all look it up that way and draw its blank texture behind their content.
 */
using UnityEngine;

class GUIToken :MonoBehaviour {
	/// <summary>
	/// Static, so one value is shared by all code rather than held per instance.
	/// </summary>
	public static float native_height = 1080f;
	public static float native_width = 1920f;
	
	public static bool Beschriften;
	
	/// <summary>
	/// These array sizes are only starting values, because the arrays serialized in the inspector
	/// replace them.
	/// </summary>
	public Texture2D[] IWIcon = new Texture2D[1];
	public Texture2D[] IWIcon_hover = new Texture2D[1];
	public Texture2D IWButtonBG;
	public Texture2D IWButtonBG_h;
	
	public Texture2D IWButtonBG_sel_BG;
	public Texture2D IWButtonBG_sel_BG_h;
	
	public Texture2D[] IWRohstoffIcon = new Texture2D[0];
	
	
	public Texture2D DummyRohstoffIcon;
	
	public Texture2D IWTextfield;
	public Texture2D IWTextfield_h;
	public Texture2D IWTextfield_f;
	
	public Texture2D IWBox;
	
	public Texture2D ChatAuf;
	public Texture2D ChatZu;
	
	public Texture2D ChatEingabe;
	public Texture2D ChatEingabe_h;
	public Texture2D ChatEingabe_a;
	
	public Font 			font8;
	
	public Font 			font10;
	
	public Font 			font12;
	
	public Font 			font16;
	
	public Font 			font20;
	
	public Font 			font32;
	
	public Font 			font40;
	
	public Font 			font64;
	
	public Font 			font14;
	
	public Texture2D[]	IWAvatar = new Texture2D[3];
	
	public Texture2D IWTooltipBG;
	
	public Texture2D[]	IWPopUp = new Texture2D[4];
	
	public Texture2D   IWLadebalkenLadeRahmen;
	public Texture2D[] IWLadebalkenLadeBalken = new Texture2D[11];
	
	public 		GameObject loadingBox;
	public 		GameObject highscoreBox;
	public		Texture2D[]	Ladegrafik = new Texture2D[4];
	
	public Texture2D IWProgressBar;
	public Texture2D IWProgressBar_Rand;
	public Texture2D IWProgressBar_BG;
	public Texture2D IWLogo;
	public Texture2D Pirate;
	public Texture2D Sun;
	
	public string 	playerName;
	
	public int	   Einsatzhoehe;
	public int		Einsatzart;
	
	public Texture2D blank;
	
	public		Texture2D KlickLabelSel;
	
	public Texture2D Punkt;
	public Texture2D Punkt_h;

	public string SpielSprache;
	public bool ReMatch;
}
