using UnityEngine;
using System.Collections;

/// <summary>
/// Content of the partner page (Menue screen 5), on WerbeBox in the menu scene. StartWerbung loads
/// the list of the current language from the server: the first line is the top banner, every
/// further line a game banner, each as imageUrl|link. Menue draws spielebanner[0 .. TAnzahl-1]
/// and opens the links on a click.
/// </summary>
public class Werbung : MonoBehaviour {
	
	/// <summary>
	/// True once list and banners are loaded. Menue clears it when the language changes, so the
	/// next visit loads again. It stays false while the server can't be reached.
	/// </summary>
	public	bool		fertig;
	
	public	Texture2D	TopWerbung;
	public	string		TopWerbungLink;
	
	public	Texture2D[]	spielebanner;
	public	string[]	spielebannerLink;
	public	int			TAnzahl;
	
	string URL = "http://www.gamestudio.example/HandySpiele/";
	
	/// <summary>
	/// Menue starts it on every visit. A loaded list is kept. The fields change only when list and
	/// every banner have arrived, and fertig is only set when the language is still the one that
	/// was asked for.
	/// </summary>
	public IEnumerator StartWerbung()
	{
		if(fertig)	yield break;
		
		G4Sprache sprache = (G4Sprache)GameObject.Find("Datenpack(Clone)").GetComponent("G4Sprache");
		int SprachID = sprache.Sprach_ID;
		
		WWW liste = new WWW(URL + "G4Werbung.php?sprache=" + SprachID.ToString());
		yield return liste;
		if(liste.error != null)
		{
			Debug.Log("Werbung nicht geladen: " + liste.error);
			yield break;
		}
		
		string[] Zeilen = liste.text.Trim().Split('\n');
		
		Texture2D[] texturen = new Texture2D[Zeilen.Length];
		string[] links = new string[Zeilen.Length];
		for(int i = 0; i < Zeilen.Length; i++)
		{
			string[] teile = Zeilen[i].Trim().Split('|');
			WWW bild = new WWW(teile[0]);
			yield return bild;
			if(bild.error != null)
			{
				Debug.Log("Werbebanner nicht geladen: " + bild.error);
				yield break;
			}
			texturen[i] = bild.texture;
			links[i] = teile[1];
		}
		
		TopWerbung			= texturen[0];
		TopWerbungLink		= links[0];
		TAnzahl				= Zeilen.Length - 1;
		spielebanner		= new Texture2D[TAnzahl];
		spielebannerLink	= new string[TAnzahl];
		for(int i = 0; i < TAnzahl; i++)
		{
			spielebanner[i]		= texturen[i + 1];
			spielebannerLink[i]	= links[i + 1];
		}
		
		fertig = (SprachID == sprache.Sprach_ID);
	}
}
