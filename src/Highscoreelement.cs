using UnityEngine;
using System.Collections;

/// <summary>
/// The online highscore list on the HighscoreBox prefab. Menue and G4GameLogic find it by the name
/// "HighscoreBox" or create it from guiToken.highscoreBox, after the GUI token exists, which the
/// list's rows need. The callers run the coroutines with their own StartCoroutine.
/// </summary>
public class Highscoreelement : MonoBehaviour {
	
	/// <summary>
	/// Type 1: the list comes from the server's text.
	/// </summary>
	public	Highscoreliste	inet;
	
	/// <summary>
	/// True while LadeHighscoreInet runs. Menue's screen 11 waits until it is false again, so
	/// every way out of the coroutine clears it.
	/// </summary>
	public	bool			Laden;
	
	string URL = "http://www.gamestudio.example/HandySpiele/";
	
	void Awake()
	{
		inet = new Highscoreliste();
		inet.m_Typ		= 1;
	}
	
	/// <summary>
	/// Loads the list (lines name|score|siegquote|date|devID, best first) into inet and sorts it
	/// best first. On an error or an empty reply the list keeps what it held.
	/// </summary>
	public IEnumerator LadeHighscoreInet()
	{
		Laden = true;
		WWW www = new WWW(URL + "G4Highscore.php");
		yield return www;
		
		if(www.error == null && www.text != string.Empty)
		{
			inet.m_Rohtext = www.text;
			inet.LadeHighscore();
			inet.SortiereListe(false);
		}
		else
		{
			Debug.Log("Highscore nicht geladen: " + www.error);
		}
		Laden = false;
	}
	
	/// <summary>
	/// Sends one entry to the server, which keeps the best entry per devID. The request goes out
	/// when the coroutine starts, so it is sent even when the caller's scene ends before the
	/// reply. The next LadeHighscoreInet shows the entry in its place.
	/// </summary>
	public IEnumerator SpeichereListeinInetText(Highscoreliste liste, string name, int punkte, string siegquote, string devID)
	{
		WWWForm form = new WWWForm();
		form.AddField("name", name);
		form.AddField("punkte", punkte.ToString());
		form.AddField("siegquote", siegquote);
		form.AddField("devid", devID);
		
		WWW www = new WWW(URL + "G4HighscoreEintragen.php", form);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log("Highscore nicht gespeichert: " + www.error);
		}
	}
}
