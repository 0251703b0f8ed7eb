/*
 * Draws a text button with Unity's immediate-mode GUI that can report left or right clicks, fire
 * repeatedly while held, and show a delayed tooltip. Paint first writes backgrounds, text colors
 * and a font size into the shared GUI.skin.button. It then returns true for a click and stores in
 * Maustaste which mouse button caused it. m_gestrecht picks which Hilfsfunktionen hit test is used
 * for both clicks and the tooltip. PaintTooltip keeps a hover timer across frames, so it must be
 * called every frame the button is shown.
 */
using UnityEngine;

public class IWButton 
{
	public Rect m_Groesse;
	public float TT_Verzoegerung = 1.0F;
	private float TT_Start = 0.0F;
	private bool TT_aktiv = false;
	public bool m_selektiert = false;
	public int m_Typ;
	public int m_Fontgr = 2;
	public string m_Text = "";
	public bool m_Tooltip_an = false;
	public string m_Tooltip_Text = "";
	public IWTooltip m_iwtooltip;
	public int m_Tooltip_Typ = 0;
	GUIToken guiToken;
	public bool m_gestrecht = true;
	public bool m_Repeat;
	public float m_KlickIntervall;
	private float m_Klicktime = 0.0F;
    /// <summary>
    /// Set to 0 or 1 by Paint only when it returns true from GUI.Button; a repeat click leaves it
    /// unchanged.
    /// </summary>
    public int Maustaste;

	public IWButton()
	{
		m_Repeat = false;
		m_KlickIntervall = 0.1F;
		// The constructor overrides the field initializer, so buttons start with m_gestrecht false
		// and use MausRectohne.
		m_gestrecht = false;
		m_Fontgr = 2;
		m_selektiert = false;
		
		m_iwtooltip = new IWTooltip();
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
	}

	public bool Paint()
	{
		Configuration();



        if (m_Repeat == true) // ein Button der im HDLM-Takt klickt wenn die Taste gehalten wird
        {
            if (GUI.RepeatButton(m_Groesse, m_Text))
            {
                // GUI.RepeatButton is true on every frame while held, so the interval throttles
                // it: with 0.1, a hold starting at 2.00 s returns true then, and again only after
                // 2.10 s. realtimeSinceStartup keeps counting when Time.timeScale is 0.
                if (Time.realtimeSinceStartup > m_Klicktime)
                {
                    m_Klicktime = Time.realtimeSinceStartup + m_KlickIntervall;
                    return true;
                }
            }
        }
        else
        { 
        if (GUI.Button(m_Groesse, m_Text))
        {
            
			// A left click returns true with Maustaste 0 whether or not the hit test passes; the
			// test only decides which return is taken.
			if (Event.current.button == 0) // linke Maustaste
            {
                if (m_gestrecht == true)
                {
                    if (Hilfsfunktionen.MausRect(m_Groesse))
                    {
                        this.Maustaste = 0;
                        return true;
                    }
                }
                else
                {
                    if (Hilfsfunktionen.MausRectohne(m_Groesse))
                    {
                        this.Maustaste = 0;
                        return true;
                    }
                }
                this.Maustaste = 0;
                return true;
                
            }
            // A right click counts only when the hit test for m_Groesse passes; otherwise control
            // falls through to return false.
            if (Event.current.button == 1)// rechte Maustaste
            {
                if (m_gestrecht == true)
                {
                    if (Hilfsfunktionen.MausRect(m_Groesse))
                    {
                        Debug.Log("rechte Maus");
                        this.Maustaste = 1;
                        return true;
                    }
                }
                else
                {
                    if (Hilfsfunktionen.MausRectohne(m_Groesse))
                    {
                        Debug.Log("rechte Maus");
                        this.Maustaste = 1;
                        return true;
                    }
                }
            

            }
        }
    }
        return false;
	}
	
	public void PaintTooltip()
	{
		if (m_Tooltip_an == false)
		{
			return;
		}
		
		m_iwtooltip.m_Groesse = m_Groesse;
		m_iwtooltip.m_Groesse.xMax = m_iwtooltip.m_Groesse.xMax + (m_Groesse.width/2);
		m_iwtooltip.m_Typ = m_Tooltip_Typ;
		m_iwtooltip.m_Text = m_Tooltip_Text;
		if (m_gestrecht == true)
		{
			if  (Hilfsfunktionen.MausRect(m_Groesse))
			{
				if (TT_aktiv == false)
				{
					TT_aktiv = true;
					// The delay starts on the first frame the mouse is inside. With the default
					// 1.0, the tooltip appears one second later, and leaving the rect resets the
					// timer.
					TT_Start = Time.time + TT_Verzoegerung;
				}
			
				if (Time.time > TT_Start)
				{
					m_iwtooltip.Paint();
				}
			
			}
			else
			{
				TT_aktiv = false;
			}
		
		}
		else
		{


			if  (Hilfsfunktionen.MausRectohne(m_Groesse))
			{
				if (TT_aktiv == false)
				{
					TT_aktiv = true;
					TT_Start = Time.time + TT_Verzoegerung;
				}
				
				if (Time.time > TT_Start)
				{
					m_iwtooltip.Paint();
				}
				
			}
			else
			{
				TT_aktiv = false;
			}



		}
		
		
	}
	
	void Configuration()
	{



		bool hover_inaktiv = false;

		// With hover_inaktiv true, the hover and active states reuse the normal-state backgrounds,
		// so the button does not change its look on hover or press.
		hover_inaktiv =true;








		if (m_selektiert == false)
		{


			Color Textfarbe;
			Textfarbe.r = 0.2F;
			Textfarbe.g = 0.2F;
			Textfarbe.b = 0.2F;
			Textfarbe.a = 1F;

			

			// Unselected text is white in all three states.
			GUI.skin.button.normal.background = guiToken.IWButtonBG;
			GUI.skin.button.normal.textColor = Color.white;


			if (hover_inaktiv == false)
			{
				GUI.skin.button.hover.background = guiToken.IWButtonBG_h;
				GUI.skin.button.hover.textColor = Color.white;
			}
			else
			{
				GUI.skin.button.hover.background = guiToken.IWButtonBG;
				GUI.skin.button.hover.textColor = Color.white;
			}

			Textfarbe.a = 1F;



			if (hover_inaktiv == false)
			{
				GUI.skin.button.active.background = guiToken.IWButtonBG_h;
				
				Textfarbe.r = 0.4F;
				Textfarbe.g = 0.4F;
				Textfarbe.b = 0.4F;
			}
			else
			{
				GUI.skin.button.active.background = guiToken.IWButtonBG;
				Textfarbe.r = 0.2F;
				Textfarbe.g = 0.2F;
				Textfarbe.b = 0.2F;
				Textfarbe.a = 1F;
			}
			
			GUI.skin.button.active.textColor = Color.white;


		}

		if (m_selektiert == true)
		{
			Color Textfarbe;

			Textfarbe.r = 0.9F;
			Textfarbe.g = 0.9F;
			Textfarbe.b = 0.9F;
			Textfarbe.a = 1F;



			// Selected buttons use the selection backgrounds and light gray text in every state.
			GUI.skin.button.normal.background = guiToken.IWButtonBG_sel_BG;	
			GUI.skin.button.normal.textColor = Textfarbe;


			if (hover_inaktiv == false)
			{
				GUI.skin.button.hover.background = guiToken.IWButtonBG_sel_BG_h;
			}
			else
			{
				GUI.skin.button.hover.background = guiToken.IWButtonBG_sel_BG;
			}


			Textfarbe.r = 0.9F;
			Textfarbe.g = 0.9F;
			Textfarbe.b = 0.9F;
			Textfarbe.a = 1F;


			GUI.skin.button.hover.textColor = Textfarbe;


			if(hover_inaktiv == false)
			{
				GUI.skin.button.active.background = guiToken.IWButtonBG_sel_BG;
			}
			else
			{
				GUI.skin.button.active.background = guiToken.IWButtonBG_sel_BG;
			}
			GUI.skin.button.active.textColor = Textfarbe;
			
		}


		// m_Fontgr 0 to 7 picks font8 up to font64, and the default 2 gives font12; any other
		// value leaves whatever font the skin already had.
		switch (m_Fontgr)
		{
		case 0:
		{
			GUI.skin.button.font = guiToken.font8;
			break;
		}
		case 1:
		{
			GUI.skin.button.font = guiToken.font10;
			break;
		}
		case 2:
		{
			GUI.skin.button.font = guiToken.font12;
			break;
		}
		case 3:
		{
			GUI.skin.button.font = guiToken.font16;
			break;
		}
		case 4:
		{
			GUI.skin.button.font = guiToken.font20;
			break;
		}
		case 5:
		{
			GUI.skin.button.font = guiToken.font32;
			break;
		}
		case 6:
		{
			GUI.skin.button.font = guiToken.font40;
			break;
		}
		case 7:
		{
			GUI.skin.button.font = guiToken.font64;
			break;
		}
			
		}
	}
	
	
}
