/*
 * Draws one resource slot as an icon with an optional count, reports left clicks on it and shows a
 * delayed tooltip naming the resource. A caller sets m_Groesse, calls setGrafikTyp to pick the
 * resource, and then calls Paint and PaintTooltip from inside an OnGUI pass each frame, because
 * both use Event.current or draw with GUI. setGrafikTyp stores the resource number in m_Typ, which
 * PaintTooltip later turns into tooltip text. It also stores an icon index in m_Grafik_Typ, which
 * Paint looks up in the shared GUIToken. The tooltip timer in TT_aktiv and TT_Start carries over
 * from frame to frame.
 */
using UnityEngine;

public class IWRohstoffButton
{
	public Rect		m_Groesse;
	
	public bool		m_selektiert;
	/// <summary>
	/// Seconds the pointer must stay over the button before the tooltip appears.
	/// </summary>
	public float	TT_Verzoegerung=1.0f;
	
	public int m_Typ;
	/// <summary>
	/// Index into guiToken.IWRohstoffIcon; it stays 0 until setGrafikTyp assigns it.
	/// </summary>
	private int m_Grafik_Typ;
	/// <summary>
	/// Count drawn over the icon; any negative value hides it, and the constructor starts it at -1.
	/// </summary>
	public int m_Stueck;
	/// <summary>
	/// When true, Paint also runs the click test and returns its result.
	/// </summary>
	public bool	m_Klick;
	/// <summary>
	/// Chooses the hit test: MausRect when true, MausRectohne when false. The constructor resets it
	/// to false, overriding this initializer.
	/// </summary>
	public bool	m_gestrecht=true;
	
	public bool		m_Tooltip_an=true;
	
	public IWTooltip 	m_iwtooltip;
	public int			m_Tooltip_Typ;
	
	/// <summary>
	/// TT_aktiv stays true from the first frame the pointer is over the button until the first
	/// frame it is not; TT_Start is the time after which the tooltip may draw.
	/// </summary>
	private bool TT_aktiv;
	private float TT_Start;
	
	private GUIToken						guiToken;
	
	public int m_TextAlligment;
	
	public IWLabel TextLabel;

	
	public IWRohstoffButton()
	{
		m_Klick=false;
	
		TT_aktiv=false;

		TextLabel=new IWLabel();
		
		m_Stueck=-1;
		m_gestrecht=false;
		
		m_Tooltip_an=true;
	
		m_iwtooltip=new IWTooltip();		
		
		TextLabel.m_Fontgr=1;
		TextLabel.m_Alligment=1;
		
		// Looks up the shared GUIToken that holds icons and fonts; the scene must contain an
		// object named GUITokenObject with that component when the button is constructed.
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		

	}
	
	/// <summary>
	/// Returns true only on the GUI event in which the left mouse button goes down while the hit
	/// test for m_Groesse passes.
	/// </summary>
	public bool PaintKlickButton()
	{
		bool mausklick=false;
				
		if(m_gestrecht)
		{
			mausklick=Hilfsfunktionen.MausRect(m_Groesse);
		}
		else
		{
			mausklick=Hilfsfunktionen.MausRectohne(m_Groesse);
		}
		
		// Input.GetMouseButtonDown stays true for the whole frame, so the Event.current checks
		// limit the result to the MouseDown event itself and keep the other OnGUI passes of that
		// frame from reporting the same press.
		if (Input.GetMouseButtonDown(0) && Event.current.type == EventType.MouseDown && Event.current.button == 0 && mausklick)
		{
			Debug.Log("Klick auf Button");
			return true;
		}
		
		return false;
	}	
	
	

	
	/// <summary>
	/// Stores the resource number and picks its icon index. For numbers outside 0..70, m_Typ still
	/// changes but m_Grafik_Typ keeps its previous value.
	/// </summary>
	public void	setGrafikTyp(int neuerTyp)
	{
		m_Typ=neuerTyp;
		
		//analog gibts in der Client.rohstoffliste kein konkretes Rohstoffobjekt, die Grafik beziehe ich aus der Nummer in IWRohstoffIcon
		switch (neuerTyp)
		{
		
		//Insulaner	
		case 0:
			// Index 1000 makes Paint draw DummyRohstoffIcon whenever IWRohstoffIcon has 1000 or
			// fewer entries. For example, type 2 gets icon 3 and type 49 gets icon 0.
			m_Grafik_Typ=1000;
			break;
		
		//Diamanten
		case 1:
			m_Grafik_Typ=1000;
			break;
		
		//unverarbeitete Rohstoffe -->sinnvolle Grafiken
		
		//Holz
		case 2: //wird zu weichholzbrettern
			m_Grafik_Typ=3;
			break;
		
		//Weissholzbretter
		case 3:
			m_Grafik_Typ=9;
			break;
		
		//Bruchsteine
		case 4:
			m_Grafik_Typ=1;
			break;
		
		//Bruchsteinziegel
		case 5:
			m_Grafik_Typ=1000;
			break;
		
		//Trinkwasser
		case 6:
			m_Grafik_Typ=1000;
			break;
		
		//Fisch
		case 7:
			m_Grafik_Typ=1000;
			break;
		
		//Gerste	
		case 8:
			m_Grafik_Typ=7;
			break;
		
		//Algen
		case 9: 
			m_Grafik_Typ=4;
			break;
		
		//Mehl
		case 10: 
			m_Grafik_Typ=1000;
			break;
		
		//Brot
		case 11:
			m_Grafik_Typ=1000;
			break;
		
		//Salz
		case 12:
			m_Grafik_Typ=1000;
			break;
		
		//Baumwolle
		case 13:
			m_Grafik_Typ=6;
			break;
		
		
		//Baumwollstoff
		case 14:
			m_Grafik_Typ=1000;
			break;
		
		//Baumwolluniform
		case 15:
			m_Grafik_Typ=1000;
			break;
		
		//Bogenholz, jetzt Medizin
		case 16:
			m_Grafik_Typ=1000;
			break;
		
		//Altmetall, jetzt Baumwollfasern
		case 17:
			m_Grafik_Typ=2;
			break;
		
		//Zuckerruben
		case 18:
			m_Grafik_Typ=1000;
			break;
		
		//Zucker
		case 19:
			m_Grafik_Typ=1000;
			break;
		
		//Milch
		case 20:
			m_Grafik_Typ=1000;
			break;
		
		//Kakao
		case 21:
			m_Grafik_Typ=1000;
			break;
		
		//Reis
		case 22:
			m_Grafik_Typ=1000;
			break;
		
		//Mais
		case 23:
			m_Grafik_Typ=1000;
			break;
		
		//Kohle
		case 24:
			m_Grafik_Typ=1000;
			break;
		
		//Kupfererz
		case 25:
			m_Grafik_Typ=1000;
			break;
		
		//Bronze
		case 26:
			m_Grafik_Typ=10;
			break;
		
		//Kupferwaffen
		case 27:
			m_Grafik_Typ=1000;
			break;
		
		//Eisenerz
		case 28:
			m_Grafik_Typ=1000;
			break;
		
		//Leinenfasern
		case 29:
			m_Grafik_Typ=1000;
			break;
		
		//Leinenstoff
		case 30:
			m_Grafik_Typ=1000;
			break;
		
		//Leinenuniform
		case 31:
			m_Grafik_Typ=1000;
			break;
		
		//pferde
		case 32:
			m_Grafik_Typ=1000;
			break;
		
		//Schwefel
		case 33:
			m_Grafik_Typ=1000;
			break;
		
		//Schiesspulver
		case 34:
			m_Grafik_Typ=1000;
			break;
		
		//Waffen
		case 35:
			m_Grafik_Typ=1000;
			break;
		
		//Marmor
		case 36:
			m_Grafik_Typ=11;
			break;
		
		//Marmorfliesen
		case 37:
			m_Grafik_Typ=1000;
			break;
		
		//Sand
		case 38:
			m_Grafik_Typ=1000;
			break;
		
		//Hartholz
		case 39:
			m_Grafik_Typ=1000;
			break;
		
		//Hartholzbretter
		case 40:
			m_Grafik_Typ=1000;
			break;
		
		//Kiesel
		case 41:
			m_Grafik_Typ=1000;
			break;
		
		//Lehmziegel
		case 42:
			m_Grafik_Typ=1000;
			break;
		
		//Kanonen
		case 43:
			m_Grafik_Typ=1000;
			break;
		
		//Edelholz
		case 44:
			m_Grafik_Typ=1000;
			break;
		
		//Edelholzbretter
		case 45:
			m_Grafik_Typ=1000;
			break;
		
		//Granit
		case 46:
			m_Grafik_Typ=1000;
			break;
		
		//Granitsteine
		case 47:
			m_Grafik_Typ=1000;
			break;
		
		//Golderz
		case 48:
			m_Grafik_Typ=8;
			break;
		
		//Goldbarren
		case 49:
			m_Grafik_Typ=0;
			break;
		
		//Goldmuenzen
		case 50:
			m_Grafik_Typ=1000;
			break;
		
		//Stahl
		case 51:
			m_Grafik_Typ=1000;
			break;
		
		//Stahlwaffen
		case 52:
			m_Grafik_Typ=1000;
			break;
		
		//Fleisch
		case 53:
			m_Grafik_Typ=1000;
			break;
		
		//Sweets/Alkohol
		case 54:
			m_Grafik_Typ=1000;
			break;
		
		//Seide
		case 55:
			m_Grafik_Typ=1000;
			break;
		
		//Seidenstoff
		case 56:
			m_Grafik_Typ=1000;
			break;
		
		//Seidenuniform
		case 57:
			m_Grafik_Typ=1000;
			break;
		
		//Meeresfruechte
		case 58:
			m_Grafik_Typ=1000;
			break;
		
		//Zement
		case 59:
			m_Grafik_Typ=1000;
			break;
		
		//Betonsteine
		case 60:
			m_Grafik_Typ=1000;
			break;
		
		//Platinerz
		case 61:
			m_Grafik_Typ=1000;
			break;
		
		//Platinbarren
		case 62:
			m_Grafik_Typ=1000;
			break;
		
		//Titanerz
		case 63:
			m_Grafik_Typ=1000;
			break;
		
		//Titanbarren
		case 64:
			m_Grafik_Typ=1000;
			break;
		
		//Elektronik
		case 65:
			m_Grafik_Typ=1000;
			break;
		
		//Strom
		case 66:
			m_Grafik_Typ=1000;
			break;
		
		//Kunststoff
		case 67:
			m_Grafik_Typ=1000;
			break;
		
		//Hightechmetall
		case 68:
			m_Grafik_Typ=1000;
			break;
		
		//Biotechnologie
		case 69:
			m_Grafik_Typ=1000;
			break;
		
		//Baugenehmigungen
		case 70:
			m_Grafik_Typ=5;
			break;
		} //Ende der Switches

	
	}
	
	/// <summary>
	/// Draws the icon, then the count when m_Stueck is not negative. It returns true only when
	/// m_Klick is set and PaintKlickButton detects a click in this event, otherwise false.
	/// </summary>
	public bool Paint()
	{
		
		Texture2D tex;
		

		// Only the upper bound is checked; the switch never yields a negative index. Any index at
		// or beyond the array length, such as 1000 with a 12-entry array, falls back to the dummy
		// icon.
		if(m_Grafik_Typ < guiToken.IWRohstoffIcon.Length)
		{
			tex=guiToken.IWRohstoffIcon[m_Grafik_Typ];	
		}
		else
		{
			tex=guiToken.DummyRohstoffIcon;
		}
			
			GUI.DrawTexture(m_Groesse,tex);
			tex=null;
		
		if(m_Stueck>=0)
		{
		// Raising xMin by 3 and yMin by 2 keeps the right and bottom edges fixed, so (10,10,40,40)
		// becomes (13,12,37,38).
		Rect smallerRect=m_Groesse;
		smallerRect.xMin+=3;
		smallerRect.yMin+=2;
		

		m_Stueck.ToString();

		TextLabel.m_Text=m_Stueck.ToString();
		TextLabel.m_Groesse=smallerRect;
		TextLabel.Paint();
		
		GUI.Label(smallerRect,m_Stueck.ToString());
		
		}
		
		if(m_Klick)
		{	
			return PaintKlickButton();
		}
		

		return false;
		
	}

	

	/// <summary>
	/// Shows the resource name once the pointer has rested over the button for TT_Verzoegerung
	/// seconds, and does nothing when m_Tooltip_an is false. It must be called every frame, since
	/// the hover timer only advances on calls.
	/// </summary>
	public void PaintTooltip()
	{
		if(!m_Tooltip_an){return;}
		
		// The anchor starts at the button's top-left corner, 50 wide and 40 high. While the
		// tooltip's m_Height stays 0, IWTooltip.Paint moves it to the pointer and then applies
		// m_Width.
		m_iwtooltip.m_Groesse=m_Groesse;
		m_iwtooltip.m_Groesse.xMax=m_iwtooltip.m_Groesse.xMin+50;
		m_iwtooltip.m_Groesse.yMax=m_iwtooltip.m_Groesse.yMin+40;
		
		m_iwtooltip.m_Fontgr=1;
		// This is set before GetRohstoffText runs, so the width 80 that GetRohstoffText assigns
		// for resource 50 replaces this 120.
		m_iwtooltip.m_Width=120;
		m_iwtooltip.m_Typ=m_Tooltip_Typ;

		
		m_iwtooltip.m_Text=GetRohstoffText(m_Typ);
		
		if(m_gestrecht)
		{
			if(Hilfsfunktionen.MausRect(m_Groesse))
			{
				// The first frame over the button sets the deadline. Entering at Time.time 10.0
				// with the default delay of 1.0 shows the tooltip from the first frame after 11.0.
				if(!TT_aktiv)
				{
					TT_aktiv=true;
					TT_Start=Time.time+TT_Verzoegerung;
				}
				
				if(Time.time>TT_Start)
				{
					m_iwtooltip.Paint();
				}
					
			}
			else
			{
				// Leaving the button clears the flag, so the next hover starts a fresh delay.
				TT_aktiv=false;
			}
		}
		else
		{
			// Same timer logic as above; only the hit test differs.
			if(Hilfsfunktionen.MausRectohne(m_Groesse))
			{
				if(!TT_aktiv)
				{
					TT_aktiv=true;
					TT_Start=Time.time+TT_Verzoegerung;
				}
				
				if(Time.time>TT_Start)
				{
					m_iwtooltip.Paint();
				}
					
			}
			else
			{
				TT_aktiv=false;
			}
		}
	
		
	} //PaintTooltip
	
	
	/// <summary>
	/// Maps the resource number in m_Typ to its tooltip text; any number outside 0..70 yields an
	/// empty string.
	/// </summary>
	private string GetRohstoffText(int rstoff)
	{	
		
		switch (rstoff)
		{
		
		//Insulaner	
		case 0:
			return "Insulaner";

		
		//Diamanten
		case 1:
			return "Diamanten";
					
		//Holz
		case 2:
			return "Weichholz";
		
		
		//Weissholzbretter
		case 3:
			return "Weicheholzbretter";
		
		//Bruchstein
		case 4:
			return "Bruchstein";
		
		//Bruchsteinziegel
		case 5:
			return "Bruchsteinziegel";
		
		//Trinkwasser
		case 6:
			return "Trinkwasser";
		
		//Fisch
		case 7:
			return "Fisch";
		
		//Getreide	
		case 8:
			return "Getreide";
		
		//Algen
		case 9: 
			return "Algen";
		
		
		//Mehl
		case 10: 
			return "Mehl";
		
		//Brot
		case 11:
			return "Brot";
		
		//Salz
		case 12:
			return "Salz";
		
		
		//Baumwolle
		case 13:
			return "Baumwolle";
		
		
		//Baumwollstoff
		case 14:
			return "Baumwollstoff";
		
	
		//Baumwolluniform
		case 15:
			return "Baumwolluniform";
		
		
		//Bogen
		case 16:
			return "Bogen";
			
		
		//Altmetall
		case 17:
			return "Altmetall";
		
		//Zuckerruben
		case 18:
			return "Zuckerrueben";
		
		//Zucker
		case 19:
			return "Zucker";
		
		//Milch
		case 20:
			return "Milch";
		
		//Kakao
		case 21:
			return "Kakao";
		
		//Reis
		case 22:
			return "Reis";
		
		//Mais
		case 23:
			return "Mais";
		
		//Kohle
		case 24:
			return "Kohle";
		
		//Kupfererz
		case 25:
			return "Kupfererz";
		
		//Bronze
		case 26:
			return "Bronze";
		
		//Kupferwaffen
		case 27:
			return "Kupferwaffen";
		
		//Eisenerz
		case 28:
			return "Eisenerz";
		
		//Leinenfasern
		case 29:
			return "Leinen";
		
		//Leinenstoff
		case 30:
			return "Leinenstoff";
		
		//Leinenuniform
		case 31:
			return "Leinenuniform:";
		
		//pferde
		case 32:
			return "pferde";
		
		//Schwefel
		case 33:
			return "Schwefel";
		
		//Schiesspulver
		case 34:
			return "Schiesspulver";
		
		//Waffen
		case 35:
			return "Schusswaffe";
		
		//Marmor
		case 36:
			return "Marmor";
		
		//Marmorfliesen
		case 37:
			return "Marmorfliessen";
		
		//Sand
		case 38:
			return "Sand";
		
		//Hartholz
		case 39:
			return "Hartholz";
		
		//Hartholzbretter
		case 40:
			return "Hartholzbretter";
		
		//Kiesel
		case 41:
			return "Kiesel";
		
		//Lehmziegel
		case 42:
			return "Lehmziegel";
		
		//Kanonen
		case 43:
			return "Kanonen";
		
		//Edelholz
		case 44:
			return "Edelholz";
		
		//Edelholzbretter
		case 45:
			return "Edelholzbretter";
		
		//Granit
		case 46:
			return "Granit";
		
		//Granitsteine
		case 47:
			return "Granitsteine";
		
		//Golderz
		case 48:
			return "Golderz";
		
		//Goldbarren
		case 49:
			return "Goldbarren";
		
		//Goldmuenzen
		case 50:
			// Side effect that narrows the tooltip to 80 pixels for this resource. It depends on
			// PaintTooltip having set 120 just before.
			m_iwtooltip.m_Width=80;
			return "Goldmuenzen";
		
		//Stahl
		case 51:
			return "Stahl";
		
		//Stahlwaffen
		case 52:
			return "Stahlwaffen";
		
		//Fleisch
		case 53:
			return "Fleisch";
		
		//Sweets/Alkohol
		case 54:
			return "Suessigkeiten";
		
		//Seide
		case 55:
			return "Seide";
		
		//Seidenstoff
		case 56:
			return "Seidenstoff";
		
		//Seidenuniform
		case 57:
			return "Seidenuniform";
		
		//Meeresfruechte
		case 58:
			return "Meeresfruechte";
		
		//Zement
		case 59:
			return "Zement";
		
		//Betonsteine
		case 60:
			return "Betonsteine";
		
		//Platinerz
		case 61:
			return "Platinerz";
		
		//Platinbarren
		case 62:
			return "Platinbarren";
		
		//Titanerz
		case 63:
			return "Titanerz";
		
		//Titanbarren
		case 64:
			return "Titanbarren";
		
		//Elektronik
		case 65:
			return "Elektronik";
		
		//Strom
		case 66:
			return "Strom";
		
		//Kunststoff
		case 67:
			return "Kunststoff";
		
		//Hightechmetall
		case 68:
			return "Hightechmetall";
		
		//Biotechnologie
		case 69:
			return "Biotechnologie";
		
		//Baugenehmigungen
		case 70:
			return "Baugenehmigungen";
		
			
		default:
			return string.Empty;

		} //Ende der Switches		
		
	}
	
}
