/*
 * Provides a spinner control: an up button, a down button and a middle label showing either a
 * number or an entry from m_Text. Each Paint call first lays out and labels the three IWIconButton
 * children through Configuration. It then applies this frame's clicks to m_Wert, clamps or wraps
 * it, and returns it. m_Typ selects numeric mode, bounded by m_MinWert and m_MaxWert, or text
 * mode, bounded by m_TextAnzahl.
 */
using UnityEngine;

public class IWSelektFeld
{
	public Rect			m_Groesse;
	public bool			m_gestrecht=false;
	
	public int			m_Fontgr=3;
	
	public	bool		m_Ueberrolllen=false;
	public	int 		m_Typ=0;	//0->Nummernfeld   1->Textfeld
	public	int			m_TextAnzahl=0;
	public string[]	m_Text=new string[20];
	
	public bool			m_exakt=false;
	
	//Textlabel nimmt mitte ein
	
	public	int			m_Wert=0;
	public 	int			m_MinWert=0;
	/// <summary>
	/// A negative maximum means no upper bound in numeric mode.
	/// </summary>
	public	int			m_MaxWert=-1;
	public	int			m_Intervall=1;
	
	public IWIconButton	hochButton;
	public IWIconButton runterButton;
	public IWIconButton MitteButton;
	
	private GUIToken						guiToken;
	
	public float				m_KlickIntervall=0.0f;
	
	public int					m_ScreenArt=3;
	
	public IWSelektFeld()
	{
		//Groesse
		m_Groesse=new Rect(100,100,240,50);
		
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
		for(int i=0;i<m_Text.Length;i++)
		{
			// Placeholders leer0, leer1 and so on fill every slot. m_TextAnzahl stays 0 until a
			// caller sets it, for example through FuellemitProdZeiten.
			m_Text[i]="leer"+i.ToString();
		}
		
		m_TextAnzahl=0;
		
		hochButton=new IWIconButton();
		runterButton=new IWIconButton();
		MitteButton=new IWIconButton();
		
		hochButton.m_exakt=true;
		hochButton.m_Repeat=true;
		hochButton.m_gestrecht=m_gestrecht;
		hochButton.m_Fontgr=m_Fontgr;
		hochButton.m_Typ=15;
		
		runterButton.m_exakt=true;
		runterButton.m_Repeat=true;
		runterButton.m_gestrecht=m_gestrecht;
		runterButton.m_Fontgr=m_Fontgr;
		runterButton.m_Typ=16;
		
		MitteButton.m_exakt=true;
		MitteButton.m_gestrecht=m_gestrecht;
		MitteButton.m_Fontgr=m_Fontgr;
		MitteButton.m_Typ=17;
	}
	
	
	/// <summary>
	/// Fills the first ten entries with production-time labels and sets the count to 10; later
	/// slots keep their placeholders.
	/// </summary>
	public void FuellemitProdZeiten()
	{
		m_Text[0]="5 Min.";
		m_Text[1]="10 Min.";
		m_Text[2]="15 Min.";
		m_Text[3]="20 Min.";
		m_Text[4]="30 Min.";
		m_Text[5]="1 St.";
		m_Text[6]="2 St.";
		m_Text[7]="4 St.";
		m_Text[8]="8 St.";
		m_Text[9]="1 Tag";
		m_TextAnzahl=10;
	}
	
	
	public int Paint()
	{
	
		// Configuration runs before the buttons are painted. The middle label therefore shows
		// m_Wert from before this frame's click, while the returned value already includes it.
		Configuration();
		
				
		MitteButton.Paint();
		
		switch(m_Typ)
		{
		
		//Nummernfeld
		case 0:
			if(hochButton.Paint()){m_Wert+=m_Intervall;}
			if(runterButton.Paint()){m_Wert-=m_Intervall;}
			
			if(m_Ueberrolllen)
			{
				// With min 0, max 10, interval 5 and value 10, a click up gives 15, which wraps to
				// 0; without m_Ueberrolllen it is clamped to 10. Going below the minimum wraps to
				// the maximum, or to the minimum when there is no maximum.
				if(m_Wert<m_MinWert){m_Wert=(m_MaxWert>=0)?m_MaxWert:m_MinWert;}
				if(m_Wert>m_MaxWert && m_MaxWert>=0){m_Wert=m_MinWert;}
			}
			else
			{
				if(m_Wert<m_MinWert){m_Wert=m_MinWert;}
				if(m_Wert>m_MaxWert && m_MaxWert>=0){m_Wert=m_MaxWert;}
			}
			break;	
		
		//Textfeld
		case 1:
			if(hochButton.Paint()){m_Wert++;}
			if(runterButton.Paint()){m_Wert--;}
			
			if(m_Ueberrolllen)
			{
				// Text mode moves one entry per click and keeps the index within 0..m_TextAnzahl-1
				// for a positive count. With 10 entries, stepping up from 9 wraps to 0.
				if(m_Wert<0){m_Wert=m_TextAnzahl-1;}
				if(m_Wert>=m_TextAnzahl){m_Wert=0;}
			}
			else
			{
				if(m_Wert<0){m_Wert=0;}
				if(m_Wert>=m_TextAnzahl){m_Wert=m_TextAnzahl-1;}
			}
			
			break;
		} //ende switch
		
		return m_Wert;
			
	} //Ende Paint
	
	
	public void PaintTooltip()
	{
	}
	
	
	private void Configuration()
	{
		string tempS=string.Empty;
		
		// A screen kind of 5 or more uses the large layout: 120 by 88 arrow buttons and a middle
		// button 100 high, inset by 120. Smaller kinds use 60 by 34 buttons and a middle button 34
		// high, inset by 50.
		if(m_ScreenArt>=5)
		{
			MitteButton.m_Groesse=new Rect(m_Groesse.xMin+120,m_Groesse.yMin,m_Groesse.width-240,100);
		}
		else
		{
			MitteButton.m_Groesse=new Rect(m_Groesse.xMin+50,m_Groesse.yMin,m_Groesse.width-100,34);
		}
		
		switch(m_Typ)
		{
		case 0:
			tempS=m_Wert.ToString();
			break;
		case 1:
			tempS=m_Text[m_Wert];
			// If the current entry is exactly leer and not the first, the index steps back by one
			// before the label text is read again.
			if(tempS=="leer" && m_Wert>0)//am Ende der Auswahl wird man nichtzurückgesetzt
			{
				m_Wert-=1;
			}
			tempS=m_Text[m_Wert];
			break;
		}
		
		if(m_ScreenArt>=5)
		{
		MitteButton.m_Text_Farbe=1;
		MitteButton.m_Fontgr=5;
				
		hochButton.m_gestrecht=m_gestrecht;
		hochButton.m_Groesse=new Rect(m_Groesse.xMin,m_Groesse.yMin,120,88);
		
		runterButton.m_gestrecht=m_gestrecht;
		runterButton.m_Groesse=new Rect(m_Groesse.xMax-120,m_Groesse.yMin,120,88);
		}
		else
		{
		MitteButton.m_Text_Farbe=1;
		MitteButton.m_Fontgr=m_Fontgr;
		
		hochButton.m_gestrecht=m_gestrecht;
		hochButton.m_Groesse=new Rect(m_Groesse.xMin,m_Groesse.yMin,60,34);
		
		runterButton.m_gestrecht=m_gestrecht;
		runterButton.m_Groesse=new Rect(m_Groesse.xMax-60,m_Groesse.yMin,60,34);
		
		}		
		
		MitteButton.m_Text=tempS;
		MitteButton.m_exakt=m_exakt;

		// Click interval and m_exakt are copied to the children on every call, so changes to these
		// public fields apply from the next Paint.
		hochButton.m_KlickIntervall=m_KlickIntervall;
		hochButton.m_exakt=m_exakt;

		runterButton.m_KlickIntervall=m_KlickIntervall;
		runterButton.m_exakt=m_exakt;

	}
	
	
}
