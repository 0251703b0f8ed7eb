using UnityEngine;

/// <summary>
/// One row of a Highscoreliste. Spalte holds the labels of the columns: 0 rank, 1 name, 2 points,
/// 3 quota and 4 the mark of the player's own row. The labels look up "GUITokenObject" when they
/// are built, so a row can only be built once the GUI token exists.
/// </summary>
public class HighscoreEintrag
{
	public int			m_ID;
	public int			m_Score;
	public string		m_Name;
	public string		m_SiegQ;
	public string		m_DID;
	
	/// <summary>
	/// Set by Highscoreliste.SortiereListe: the slot the row gets after sorting.
	/// </summary>
	public int			SortWert;
	
	public IWLabel[]	Spalte = new IWLabel[5];
	
	GUIToken			guiToken;
	
	public HighscoreEintrag()
	{
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
		for(int i = 0; i < Spalte.Length; i++)
		{
			Spalte[i] = new IWLabel();
			Spalte[i].m_Fontgr = 2;
		}
		// Rang zentriert, Name links, Punkte und Quote rechts
		Spalte[0].m_Alligment	= 0;
		Spalte[1].m_Alligment	= 2;
		Spalte[2].m_Alligment	= 3;
		Spalte[3].m_Alligment	= 3;
		Spalte[4].m_Alligment	= 0;
	}
	
	/// <summary>
	/// Draws rank, name, points and quota in their columns. The row whose m_DID is devID gets the
	/// selection background, yellow text and a mark at its end. A slot that no line of the list
	/// has filled (m_Name null) draws nothing.
	/// </summary>
	public void Paint(Rect Groesse, int Rang, string devID)
	{
		if(m_Name == null)	return;
		
		bool eigene = (m_DID == devID);
		if(eigene)
		{
			GUI.DrawTexture(new Rect(Groesse.xMin - 5, Groesse.yMin, Groesse.width, Groesse.height), guiToken.KlickLabelSel);
		}
		
		// Farbe 6 gelb für die eigene Zeile, sonst weiss
		Male(Groesse, eigene ? 6 : 0, Rang.ToString() + ".", m_Name, m_Score.ToString(), m_SiegQ + " %", eigene ? "<" : "");
	}
	
	/// <summary>
	/// Draws the column header in green, in the order of the columns. Highscoreliste passes its
	/// texts 1, 2, 4, 3 (G4Sprache 88 rank, 89 name, 91 points, 90 quota), so t4 heads the points
	/// and t3 the quota.
	/// </summary>
	public void PaintUeberschrift(Rect Groesse, string t1, string t2, string t4, string t3)
	{
		Male(Groesse, 2, t1, t2, t4, t3, "");
	}
	
	// Die fuenf Spalten in einer Farbe mit ihren Texten
	void Male(Rect Groesse, int Farbe, params string[] Texte)
	{
		SetzeSpalten(Groesse);
		for(int i = 0; i < Spalte.Length; i++)
		{
			Spalte[i].m_Farbe = Farbe;
			Spalte[i].m_Text = Texte[i];
			Spalte[i].Paint();
		}
	}
	
	/// <summary>
	/// Splits the row 12 / 44 / 18 / 18 / 8 percent of its width, less the 10 px that the list's
	/// left indent and right edge take. Example: 500 px wide gives a name column of 216 px.
	/// </summary>
	void SetzeSpalten(Rect Groesse)
	{
		float breite = Groesse.width - 10;
		float[] anteil = { 0.12f, 0.44f, 0.18f, 0.18f, 0.08f };
		float x = Groesse.xMin;
		for(int i = 0; i < Spalte.Length; i++)
		{
			Spalte[i].m_Groesse = new Rect(x, Groesse.yMin, breite * anteil[i], Groesse.height);
			x += breite * anteil[i];
		}
	}
}
