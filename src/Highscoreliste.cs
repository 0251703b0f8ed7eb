/*
 * Keeps a fixed list of 1000 score entries that is filled either from PlayerPrefs or from text
 * split by newlines and pipes. The list can be sorted, extended by inserting a score at a rank,
 * saved back, and drawn page by page with immediate-mode GUI. Callers set m_Typ, m_Name and the
 * layout fields, then call LadeHighscore. ListenPosition gives the rank at which WertEintragen can
 * insert a score, and Paint is called each OnGUI frame until it returns true. When m_funktioniert
 * is false, parsing, saving, sorting, inserting and painting all return at once.
 */
using UnityEngine;
using System;
public class Highscoreliste
{
	/// <summary>
	/// The constructor fills every slot, so the code below indexes entries without null checks.
	/// </summary>
	public HighscoreEintrag[] 	Element = new HighscoreEintrag[1000];
	
	public int		m_AnzeigeAnzahl;
	public int		m_AnzeigeStart;
	
	public int ScreenArt;
	
	public Rect		m_Groesse;
	
	public int		m_Typ;	// 0 immer in der Liste in PlayerPrefs
							// 1 im Inet
			
	public bool 	mitScroll;

	public string	m_Name;
	
	public bool 	m_kleinistgut;
	
	public bool			m_funktioniert;
	
	public string		m_Rohtext;
	public int			m_InetID;
	public string		DevID;
	
	public IWLabel		Ueber;
	
	public string		m_Uebertext;
	
	public string 		m_UText1;
	public string 		m_UText2;
	public string 		m_UText3;
	public string 		m_UText4;

	GUIToken 			guiToken;

	IWButton 			zButton;
	IWIconButton 		hoch;
	IWIconButton 		runter;
	
	G4Sprache			sprache;

	public		Highscoreliste()
	{
		// GameObject.Find returns null when no GUITokenObject exists, so construction then throws.
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
		ScreenArt = 3;
		// ScreenArt is 5 on screens taller than 1600 pixels and 3 otherwise; Paint uses it to
		// choose larger button sizes.
		if(Screen.height > 1600)
		{
			ScreenArt = 5;
		}
		GameObject GOsprache;
		GOsprache = GameObject.Find("_Main");
		// Without a _Main object sprache stays null, and LadeHighscore and Paint then fail on
		// their first text lookup.
		if(GOsprache != null)
		{
			sprache = (G4Sprache)GOsprache.GetComponent("G4Sprache");
		}
	
		m_funktioniert = true;
		
		m_Rohtext	= "";
		
		m_kleinistgut	= false;
		
		m_Name		= "HS";
		m_InetID	= 1;
		
		for(int i = 0; i < Element.Length; i++)
		{
			Element[i] = new HighscoreEintrag();
			Element[i].m_ID	= i;
			Element[i].m_Score	= -1;
		}
		
		mitScroll	= true;
		
		Ueber		= new IWLabel();
		Ueber.m_gestrecht	= false;
		
		zButton		= new IWButton();
		zButton.m_gestrecht	= false;
		
		hoch		= new IWIconButton();
		hoch.m_Typ	= 15;
		hoch.m_gestrecht	= false;
		runter		= new IWIconButton();
		runter.m_Typ= 16;
		runter.m_gestrecht	= false;
		
	}
	public void LadeHighscore()
	{
			m_UText1	= sprache.Ausgabe_Text(88);
			m_UText2	= sprache.Ausgabe_Text(89);
			m_UText3	= sprache.Ausgabe_Text(90);
			m_UText4	= sprache.Ausgabe_Text(91);
			zButton.m_Text	= sprache.Ausgabe_Text(40);
			
			hoch.m_iwtooltip.m_Text		= sprache.Ausgabe_Text(92);
			runter.m_iwtooltip.m_Text		= sprache.Ausgabe_Text(93);

		// Type 0 reads PlayerPrefs without checking m_funktioniert. Type 1 parses m_Rohtext, which
		// the caller must fill first. Any other value leaves the entries unchanged.
		switch(m_Typ)
		{
			case 0:
				FuelleListevonPlayerPrefs();
				break;
			case 1:
				if(m_funktioniert)
				{
					GetWertevonInetText();
				}
				break;
			default:
				break;
		}
		
	}
	
	public void GetWertevonInetText()
	{
		string[] puffer	= new string[1000];
		puffer	= m_Rohtext.Split('\n');
		
		int grenze;
		grenze = Element.Length;
		
		// Only the first min(line count, 1000) lines are read. Each line must split on '|' into at
		// least five fields with an integer second field, or the indexing or int.Parse throws. For
		// example, "P1|1500|12|x|d7" gives the name P1, score 1500, m_SiegQ "12" and m_DID "d7",
		// and field 3 is skipped.
		if(puffer.Length < grenze) grenze = puffer.Length;
		
		for(int i = 0; i < grenze; i++)
		{
			string[] puffer2	= new string[5];
			
			puffer2	= puffer[i].Split('|');
			
			Element[i].m_Score = int.Parse(puffer2[1]);
			Element[i].m_Name = puffer2[0];
			
			Element[i].m_SiegQ	= puffer2[2];
			Element[i].m_DID	= puffer2[4];
			
		
		}
	}
	
	public void FuelleListevonPlayerPrefs()
	{
		for(int i = 0; i < Element.Length; i++)
		{
			// Keys are m_Name plus _S, _N or _D and the index, such as HS_S0, HS_N0 and HS_D0 for
			// the default name. Missing keys give 12000, a fixed name and today's date as
			// dd/MM/yyyy.
			Element[i].m_Score = PlayerPrefs.GetInt(m_Name + "_S" + i.ToString(), 12000);
			Element[i].m_Name = PlayerPrefs.GetString(m_Name + "_N" + i.ToString(), "brivania games");
			Element[i].m_SiegQ = PlayerPrefs.GetString(m_Name + "_D" + i.ToString(), DateTime.Now.Date.ToString("dd/MM/yyyy"));
		}
	}
	
	public void SpeichereHighscore()
	{
		if(!m_funktioniert)	return;
		// Only type 0 writes anything; type 1 entries are not saved here.
		switch(m_Typ)
		{
			case 0:
				SpeichereListeinPlayerPrefs();
				break;
			case 1:
			
				break;
			default:
				break;
		}
	}
		
	public void SpeichereListeinPlayerPrefs()
	{
		if(!m_funktioniert)	return;
		
		for(int i = 0; i < Element.Length; i++)
		{
			PlayerPrefs.SetInt(m_Name + "_S" + i.ToString(), Element[i].m_Score);
			PlayerPrefs.SetString(m_Name + "_N" + i.ToString(), Element[i].m_Name);
			// m_SiegQ is stored under the _D key, and FuelleListevonPlayerPrefs reads that same
			// key back into m_SiegQ.
			PlayerPrefs.SetString(m_Name + "_D" + i.ToString(), Element[i].m_SiegQ );
		}
	}
	
	public void ResetHighscore(int Score, string name)
	{
		switch(m_Typ)
		{
			case 0:
				ResetListeinPlayerPrefs(Score, name);
				break;
			case 1:
			
				break;
			default:
				break;
		}
	}
		
	public void ResetListeinPlayerPrefs(int Score, string name)
	{
		
		// Writes one score, one name and today's date into all 1000 slots. It does not check
		// m_funktioniert and does not touch Element, so the list in memory changes only after
		// LadeHighscore reloads it.
		for(int i = 0; i < Element.Length; i++)
		{
			PlayerPrefs.SetInt(m_Name + "_S" + i.ToString(), Score);
			PlayerPrefs.SetString(m_Name + "_N" + i.ToString(), name);
			PlayerPrefs.SetString(m_Name + "_D" + i.ToString(), DateTime.Now.Date.ToString("dd/MM/yyyy"));
		}
	}
	
	public void SortiereListe(bool nachklein)
	{
		if(!m_funktioniert)	return;
		
		// Each entry's rank is the count of others that must come before it. With nachklein these
		// are lower scores, giving ascending order; otherwise they are higher scores. On a tie the
		// earlier index counts as later, so ranks stay distinct from 0 to 999. For scores 5, 3, 5
		// sorted ascending, the ranks are 2, 0, 1, and the order becomes 3, 5 (from index 2), 5
		// (from index 0).
		for(int i = 0; i < Element.Length; i++)
		{
			Element[i].SortWert	= 0;
			for(int o = 0; o < Element.Length; o++)
			{
				if(o != i)
				{
					if(nachklein)
					{
						if(Element[i].m_Score > Element[o].m_Score)
						{
							Element[i].SortWert += 1;
						}
						else if(Element[i].m_Score == Element[o].m_Score && i < o)
						{
							Element[i].SortWert += 1;
						}
					}
					else
					{
						if(Element[i].m_Score < Element[o].m_Score)
						{
							Element[i].SortWert += 1;
						}
						else if(Element[i].m_Score == Element[o].m_Score && i < o)
						{
							Element[i].SortWert += 1;
						}
					}
				}
			}
		}
		
		// Because the ranks form a permutation, every slot of the new array is filled.
		HighscoreEintrag[] puffliste	= new HighscoreEintrag[1000];
		
		for(int i = 0; i < Element.Length; i++)
		{
			puffliste[Element[i].SortWert] = Element[i];
		}
		Element = puffliste;
		
	}
	
	/// <summary>
	/// Sorts first, then returns the index of the first entry that Score reaches: the own entry
	/// of an equal score, or the place where WertEintragen puts a new one. Returns the last index
	/// if nothing is reached, and 0 if the list is disabled.
	/// </summary>
	public int ListenPosition(int Score, bool kleiner)
	{
		if(!m_funktioniert)	return 0;
		SortiereListe(kleiner);
		// For example, with a descending list starting 900, 700, 500, a Score of 800 or 700 both
		// return 1.
		for(int i = 0; i < Element.Length; i++)
		{
			if(kleiner)
			{
				if(Score <= Element[i].m_Score)
				{
					return i;
				}
			}
			else
			{
				if(Score >= Element[i].m_Score)
				{
					return i;
				}
			}
		}
		
		return Element.Length-1;
	}
	
	public bool WertEintragen(int wo, int Score, string Name)
	{
		if(!m_funktioniert)	return false;
		// Entries from wo to 998 move down by one and entry 999 is dropped. With wo 2, old index 2
		// moves to 3 and old 998 moves to 999; at wo 999 nothing shifts.
		if(wo < Element.Length-1)
		{
			for(int i = Element.Length-2; i >= wo; i--)
			{
				Element[i+1] = Element[i];
			}
		}
		
		// A new object keeps the entry that moved to wo+1 separate. m_ID is not set here, and
		// m_SiegQ is set to "0".
		Element[wo] = new HighscoreEintrag();
		Element[wo].m_Score	= Score;
		Element[wo].m_Name		= Name;
		Element[wo].m_SiegQ		= "0";
		
		return true;
	}
	
	public void	SetzeFontGr(int dFont)
	{
		for(int i = 0; i < Element.Length; i++)
		{
			Element[i].Spalte[0].m_Fontgr = dFont;
			Element[i].Spalte[1].m_Fontgr = dFont;
			Element[i].Spalte[2].m_Fontgr = dFont;
			Element[i].Spalte[3].m_Fontgr = dFont;
			Element[i].Spalte[4].m_Fontgr = dFont;
		}
	}
	
	public bool Paint()
	{
		if(!m_funktioniert)	return false;
	
		// The height is split into m_AnzeigeAnzahl + 4 rows: title, column heads, one row per
		// shown entry, then the buttons. For example, a height of 400 with 6 entries gives rows of
		// 40, entries from y+80 to y+280 and buttons near y+320.
		float ZeilenBreite = ((float) m_Groesse.height) / (float) (m_AnzeigeAnzahl + 4);
		
		GUI.DrawTexture(m_Groesse, guiToken.blank);
		GUI.DrawTexture(m_Groesse, guiToken.blank);
		
		//	Ueberschrift malen
		PaintUeberschrift();
		
		//	Elemente Painten
		int zaehler = 0;
		for(int i = m_AnzeigeStart; i < m_AnzeigeStart + m_AnzeigeAnzahl; i++)
		{
			if(i < Element.Length)
			{
				// The shown rank is i + 1, so index 0 is displayed as 1.
				Element[i].Paint(new Rect(m_Groesse.xMin + 5, m_Groesse.yMin + ((zaehler + 2) * (ZeilenBreite)), m_Groesse.width, ZeilenBreite), i+1, DevID);
				
				zaehler++;
			}
		}
		
		//	Button Zurück Painten	
		zButton.m_Fontgr			= 3;
		if(ScreenArt >= 5)
		{
			zButton.m_Groesse = new Rect(
				m_Groesse.xMin + (m_Groesse.width / 4f),
				m_Groesse.yMin + ((m_AnzeigeAnzahl + 2) * (ZeilenBreite)) - 2,
				m_Groesse.width/2,
				90);
			zButton.m_Fontgr = 5;
		}
		else
		{
			zButton.m_Groesse = new Rect(
				m_Groesse.xMin + (m_Groesse.width / 4f),
				m_Groesse.yMin + ((m_AnzeigeAnzahl + 2) * (ZeilenBreite)) - 2,
				m_Groesse.width/2,
				50);
		}
		
		zButton.m_Text				= sprache.Ausgabe_Text(40);//"Zurück";
		
		if(mitScroll)
		{
			
			hoch.m_exakt = false;
			runter.m_exakt = false;
			
			if(ScreenArt >= 5)
			{
				hoch.m_Groesse		= new Rect(m_Groesse.xMin,
									m_Groesse.yMin + ((m_AnzeigeAnzahl+2) * ZeilenBreite) + 2,
									100, 80);
				
				runter.m_Groesse	= new Rect(m_Groesse.xMax - 100,
									m_Groesse.yMin + ((1 + m_AnzeigeAnzahl+1) * ZeilenBreite) + 2,
									100, 80);
			}
			else
			{
				hoch.m_Groesse		= new Rect(m_Groesse.xMin,
									m_Groesse.yMin + ((m_AnzeigeAnzahl+2) * ZeilenBreite) + 2,
									65, 40);
				
				runter.m_Groesse	= new Rect(m_Groesse.xMax - 65,
									m_Groesse.yMin + ((1 + m_AnzeigeAnzahl+1) * ZeilenBreite) + 2,
									65, 40);
			}
			
			
			if(hoch.Paint())
			{
				// Pages back by m_AnzeigeAnzahl and clamps the start at 0.
				if(m_AnzeigeStart > 0)
				{
					m_AnzeigeStart -= m_AnzeigeAnzahl;
				}
				if(m_AnzeigeStart < 0)
				{
					m_AnzeigeStart = 0;
				}
			}
			if(runter.Paint())
			{
				
				// Pages forward and clamps the start so the last page still shows m_AnzeigeAnzahl
				// entries. With 6 per page, a start of 990 becomes 994, not 996.
				if(m_AnzeigeStart < Element.Length - m_AnzeigeAnzahl)
				{
					if(m_AnzeigeStart <= Element.Length - m_AnzeigeAnzahl)
					{
						m_AnzeigeStart += m_AnzeigeAnzahl;
						if(m_AnzeigeStart > Element.Length- m_AnzeigeAnzahl)
						{
							m_AnzeigeStart = Element.Length- m_AnzeigeAnzahl;
						}
					}
					
				}
			}
		}
		
		// Returns true only in the frame the back button is clicked; the scroll position is kept
		// either way.
		if(zButton.Paint())
		{
			return true;
		}
		
		return false;
		
	}
	
	void PaintUeberschrift()
	{
		if(!m_funktioniert)	return;
		
		float ZeilenBreite = ((float) m_Groesse.height) / (float) (m_AnzeigeAnzahl + 4);
		Ueber.m_Text	= m_Uebertext;
		// The title font is one size larger than column 0 of entry 0, so SetzeFontGr also changes
		// the title.
		Ueber.m_Fontgr	= Element[0].Spalte[0].m_Fontgr+1;
		Ueber.m_Alligment	= 0;
		Ueber.m_Groesse = new Rect(m_Groesse.xMin,
			m_Groesse.yMin,
			m_Groesse.width,
			ZeilenBreite);
		Ueber.Paint();
		
		// The header texts are passed in the order m_UText1, m_UText2, m_UText4, m_UText3.
		Element[0].PaintUeberschrift(new Rect(m_Groesse.xMin + 5,
			m_Groesse.yMin + (ZeilenBreite),
			m_Groesse.width,
			ZeilenBreite), m_UText1, m_UText2, m_UText4, m_UText3);
	}
	
	public void ZufallsListe()
	{
		for(int i = 0; i < Element.Length; i++)
		{
			Element[i].m_ID 				= i;
			// Random.Range with int bounds excludes the maximum, so scores run from 110 to 119.
			Element[i].m_Score 				= UnityEngine.Random.Range(110,120);
			Element[i].m_Name				= i.ToString() + " Spieler";
			Element[i].m_SiegQ				= "0";
		}
	}
	
	
}
