/*
 * Draws a submenu entry as a texture button that switches to its hover texture under the pointer,
 * reports clicks, and shows a delayed tooltip. Configuration rewrites GUI.skin.button before each
 * draw, removing its backgrounds and choosing light text for a selected entry and dark grey
 * otherwise. Those settings also apply to buttons drawn later with the same skin.
 */
using UnityEngine;

public class IWUntermenuepunkt
{
	public UnityEngine.Rect			m_Groesse;
	
	public bool						m_selektiert;
	
	public Texture2D				m_Grafik;
	public Texture2D				m_Grafik_hover;
	
	//Text entweder hier oder im Mouszenter
	public string					m_Text;
	
	//Tooltip
	public bool						m_gestrecht=true;
	/// <summary>
	/// Not set in the constructor, so tooltips stay off until a caller enables them.
	/// </summary>
	public bool						m_Tooltip_an;
	public string					m_Tooltip_Text;
	private float					TT_Verzoegerung=1.0f;
	
	private bool TT_aktiv;
	private float TT_Start;

	public	IWTooltip 				m_iwtooltip;	
	
	private Font font;
	private GUIToken						guiToken;
	
	public IWUntermenuepunkt()
	{
		m_gestrecht=true;
		
		m_selektiert=false;

		//iwtooltip		
		m_iwtooltip=new IWTooltip();
		
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
	}
	
	public bool Paint()
	{
	
		Configuration();
		
		bool mausklick=false;
		
		// Starts with the normal texture; the hover texture replaces it only while the hit test
		// chosen by m_gestrecht passes.
		Texture tex=m_Grafik;
		
		if(m_gestrecht)
		{
			if(Hilfsfunktionen.MausRect(m_Groesse))
			{
				tex=m_Grafik_hover;
				mausklick=true;
			}
		}
		else
		{
			if(Hilfsfunktionen.MausRectohne(m_Groesse))
			{
				tex=m_Grafik_hover;
				mausklick=true;
			}
		}
		
			
		// The result is whatever GUI.Button reports for the current event.
		if(GUI.Button(m_Groesse,tex))
		{
			return true;
		}
		return false;
	}
	

	public void PaintTooltip()
	{
		
					
		if(!m_Tooltip_an){return;}
		// The anchor is moved below the item with a gap of one twentieth of its height, 2 pixels
		// for a 40-high item, and made 150 wide and 30 high. While the tooltip's m_Height is 0,
		// IWTooltip.Paint still places the box at the pointer.
		m_iwtooltip.m_Groesse=m_Groesse;
		m_iwtooltip.m_Groesse.yMin+=m_Groesse.height+(m_Groesse.height/20);
		m_iwtooltip.m_Groesse.yMax=m_iwtooltip.m_Groesse.yMin+30;
		m_iwtooltip.m_Fontgr=1;
		
		m_iwtooltip.m_Groesse.xMax=m_iwtooltip.m_Groesse.xMin+150;
		
		m_iwtooltip.m_Text=m_Tooltip_Text;
		
		
		if(m_gestrecht)
		{
			if(Hilfsfunktionen.MausRect(m_Groesse))
			{
				// Entering sets the deadline TT_Verzoegerung seconds ahead. Leaving clears the
				// flag, so the next hover waits again.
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
		else
		{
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
		
	} //Ende Paint Tooltip
		
		
	private void Configuration()
	{
		Color c;
		
		// Unselected entries use dark grey text, white on hover and mid grey while pressed;
		// selected ones use near-white text in every state.
		if(!m_selektiert)
		{
			
			c.r=0.2f;
			c.g=0.2f;
			c.b=0.2f;
			c.a=1.0f;
			
			GUI.skin.button.normal.background=null;
			GUI.skin.button.normal.textColor=c;
			GUI.skin.button.font=guiToken.font32;
			
			GUI.skin.button.hover.background=null;
			GUI.skin.button.hover.textColor=Color.white;
			
			GUI.skin.button.active.background=null;
			c.r=0.4f;
			c.g=0.4f;
			c.b=0.4f;
			GUI.skin.button.active.textColor=c;
		}
		else
		{
			c.r=0.9f;
			c.g=0.9f;
			c.b=0.9f;
			c.a=1.0f;
			
			GUI.skin.button.normal.background=null;
			GUI.skin.button.normal.textColor=c;
			GUI.skin.button.font=guiToken.font32;
			
			GUI.skin.button.hover.background=null;
			c.r=0.9f;
			c.g=0.9f;
			c.b=0.9f;
			c.a=1.0f;
			GUI.skin.button.hover.textColor=c;
			
			GUI.skin.button.active.background=null;
			GUI.skin.button.active.textColor=c;
		}
		
	} //Ende Configuration

}
