/*
 * Draws an image button with Unity's immediate-mode GUI, using background textures from the
 * scene's GUIToken, and shows a delayed tooltip. Paint applies the selected or unselected
 * backgrounds to the shared button skin, then returns true on a click. PaintTooltip must be called
 * each frame to keep its hover timer running.
 */
using UnityEngine;

public class IWBildButton 
{
	public Rect m_Groesse;
	public float TT_Verzoegerung = 1.0F;
	private float TT_Start = 0.0F;
	private bool TT_aktiv = false;
	public bool m_selektiert = false;
	public int m_Typ;
	public int m_Fontgr = 2;
	public Texture2D m_Bild;
	public bool m_Tooltip_an = false;
	public string m_Tooltip_Text = "";
	public IWTooltip m_iwtooltip;
	public int m_Tooltip_Typ = 0;
	GUIToken guiToken;
	
	public IWBildButton()
	{
		m_Fontgr = 2;
		m_selektiert = false;
		
		m_iwtooltip = new IWTooltip();
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
	}

	public bool Paint()
	{
		Configuration();
		
		
		
		// Paint reports a click both when GUI.Button fires and when a left mouse-down event this
		// frame passes Hilfsfunktionen.MausRect for m_Groesse.
		if (GUI.Button(m_Groesse, m_Bild))
		{
			return true;
		}
		if  (Input.GetMouseButtonDown(0))
		{
			if  ((Event.current.type == EventType.MouseDown)&&(Event.current.button == 0))
			{

				if  (Hilfsfunktionen.MausRect(m_Groesse))
				{
					return true;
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
		// The tooltip rect is widened by half the button width: a 100-wide button ending at x 300
		// gives a tooltip rect ending at 350.
		m_iwtooltip.m_Groesse.xMax = m_iwtooltip.m_Groesse.xMax + (m_Groesse.width/2);
		m_iwtooltip.m_Typ = m_Tooltip_Typ;
		m_iwtooltip.m_Text = m_Tooltip_Text;
		if  (Hilfsfunktionen.MausRect(m_Groesse))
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

	void Configuration()
	{



		


		// Unselected buttons use IWButtonBG and its hover texture for hover and press; selected
		// ones use the IWButtonBG_sel_BG pair.
		if (m_selektiert == false)
		{


			Color Textfarbe;
			Textfarbe.r = 0.2F;
			Textfarbe.g = 0.2F;
			Textfarbe.b = 0.2F;
			Textfarbe.a = 1F;


			GUI.skin.button.normal.background = this.guiToken.IWButtonBG;
			GUI.skin.button.hover.background = this.guiToken.IWButtonBG_h;



			Textfarbe.r = 0.4F;
			Textfarbe.g = 0.4F;
			Textfarbe.b = 0.4F;
			Textfarbe.a = 1F;


			GUI.skin.button.active.background = this.guiToken.IWButtonBG_h;



		}

		if (m_selektiert == true)
		{

			Color Textfarbe;

			Textfarbe.r = 0.9F;
			Textfarbe.g = 0.9F;
			Textfarbe.b = 0.9F;
			Textfarbe.a = 1F;




			GUI.skin.button.normal.background = this.guiToken.IWButtonBG_sel_BG;
			GUI.skin.button.hover.background = this.guiToken.IWButtonBG_sel_BG_h;


			Textfarbe.r = 0.9F;
			Textfarbe.g = 0.9F;
			Textfarbe.b = 0.9F;
			Textfarbe.a = 1F;



			GUI.skin.button.active.background = guiToken.IWButtonBG_sel_BG_h;
		}




	}


}
