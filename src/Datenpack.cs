using UnityEngine;

/// <summary>
/// Settings and statistics of the player, on the Datenpack prefab beside G4Sprache. Menue and
/// G4GameLogic create it once as "Datenpack(Clone)" and it stays through every scene load.
/// Each value that lasts from one start to the next has a slot that Config_Read and
/// Config_Write move between the field and PlayerPrefs.
/// </summary>
public class Datenpack : MonoBehaviour {
	
	/// <summary>
	/// The player's name. "-" means no name yet, and Menue asks for one.
	/// </summary>
	public string Spieler1 = "-";
	public string SuchName = string.Empty;
	public string DeviceName = string.Empty;
	
	/// <summary>
	/// Which prompt is open: 0 the player's name, 1 the name to search for.
	/// </summary>
	public int PromtFeld;
	
	// Spieleinstellungen
	public int Blocker = 4;
	public int Zeit = 30;
	public int Speziall = 1;
	public int Sound = 1;
	
	// Statistik
	public int Punkte;
	public int TopScore;
	public int Siege;
	public int Niederlagen;
	public int Unentschieden;
	public int Spiele;
	public int LimitSpiele;
	
	/// <summary>
	/// A saved local game, empty when there is none. Kept only while the program runs.
	/// </summary>
	public string PartieInfos = string.Empty;
	
	/// <summary>
	/// Set by the menu before it loads the game scene: true for an online game.
	/// </summary>
	public bool Netzwerkspielan;
	
	/// <summary>
	/// Follows Punkte on the ladder of G4GameLogic.LZuordnug.
	/// </summary>
	public int Level
	{
		get { return G4GameLogic.LZuordnug(Punkte); }
	}
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	/// <summary>
	/// Reads one slot from PlayerPrefs. A value never stored gives the value of a first start.
	/// Slots 4, 7, 15 and 16 hold nothing.
	/// </summary>
	public void Config_Read(int Nummer)
	{
		switch(Nummer)
		{
			case 0: Spieler1 = PlayerPrefs.GetString("Spieler1", "-"); break;
			case 1: Blocker = PlayerPrefs.GetInt("Blocker", 4); break;
			case 2: Speziall = PlayerPrefs.GetInt("Speziall", 1); break;
			case 3: Zeit = PlayerPrefs.GetInt("Zeit", 30); break;
			case 5: Punkte = PlayerPrefs.GetInt("Punkte", 0); break;
			case 6: TopScore = PlayerPrefs.GetInt("TopScore", 0); break;
			case 8: LimitSpiele = PlayerPrefs.GetInt("LimitSpiele", 0); break;
			case 9: Siege = PlayerPrefs.GetInt("Siege", 0); break;
			case 10: Unentschieden = PlayerPrefs.GetInt("Unentschieden", 0); break;
			case 11: Niederlagen = PlayerPrefs.GetInt("Niederlagen", 0); break;
			case 12: Spiele = PlayerPrefs.GetInt("Spiele", 0); break;
			case 13: SuchName = PlayerPrefs.GetString("SuchName", string.Empty); break;
			case 14: DeviceName = PlayerPrefs.GetString("DeviceName", string.Empty); break;
			case 17: Sound = PlayerPrefs.GetInt("Sound", 1); break;
		}
	}
	
	/// <summary>
	/// Stores one slot in PlayerPrefs, the same slots as Config_Read.
	/// </summary>
	public void Config_Write(int Nummer)
	{
		switch(Nummer)
		{
			case 0: PlayerPrefs.SetString("Spieler1", Spieler1); break;
			case 1: PlayerPrefs.SetInt("Blocker", Blocker); break;
			case 2: PlayerPrefs.SetInt("Speziall", Speziall); break;
			case 3: PlayerPrefs.SetInt("Zeit", Zeit); break;
			case 5: PlayerPrefs.SetInt("Punkte", Punkte); break;
			case 6: PlayerPrefs.SetInt("TopScore", TopScore); break;
			case 8: PlayerPrefs.SetInt("LimitSpiele", LimitSpiele); break;
			case 9: PlayerPrefs.SetInt("Siege", Siege); break;
			case 10: PlayerPrefs.SetInt("Unentschieden", Unentschieden); break;
			case 11: PlayerPrefs.SetInt("Niederlagen", Niederlagen); break;
			case 12: PlayerPrefs.SetInt("Spiele", Spiele); break;
			case 13: PlayerPrefs.SetString("SuchName", SuchName); break;
			case 14: PlayerPrefs.SetString("DeviceName", DeviceName); break;
			case 17: PlayerPrefs.SetInt("Sound", Sound); break;
		}
	}
	
	/// <summary>
	/// Wins in percent of the online games played (Spiele counts every started round), as a
	/// whole number without the sign, rounded down. Example: 7 wins in 12 games give "58". No
	/// games give "0".
	/// </summary>
	public string GetSiegQuote()
	{
		if (Spiele <= 0) { return "0"; }
		return (Siege * 100 / Spiele).ToString();
	}
	
	/// <summary>
	/// True when Punkte beats TopScore, which then takes the new value. Equal points are no new
	/// top score.
	/// </summary>
	public bool PruefeTop()
	{
		if (Punkte > TopScore)
		{
			TopScore = Punkte;
			return true;
		}
		return false;
	}
}
