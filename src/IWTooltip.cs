/*
 * Draws a text label on the shared tooltip background, either beside the pointer or above or below
 * a given rect. Callers fill m_Groesse, m_Text and the sizing fields, then call Paint inside
 * OnGUI. Configuration prepares GUI.skin.label before drawing. Afterwards Paint clears the label
 * background and sets white text, so later labels do not inherit the tooltip background.
 */
using UnityEngine;

public class IWTooltip
{

	public	Rect m_Groesse;
	
	public	string m_Text;
	public int m_Typ=0;
	
	public	bool m_oben=false;
	
	public int m_Fontgr=1;
	
	/// <summary>
	/// A height of 0 makes the box follow the pointer, while a nonzero height anchors it to
	/// m_Groesse. A width of 0 keeps the computed width, while a nonzero width fixes it.
	/// </summary>
	public int m_Height=0;
	public int m_Width=0;
	
	public int m_Starthoehe;
	
	
	//Normaler Tooltip nich nmehr von der Groesse abhängig
	public int m_Art=0;
	
	
	private Font font;
	
	private GUIToken						guiToken;
	
	public IWTooltip()
	{
		m_Height=0;
		m_Width=0;
		
		m_Fontgr=1;
		m_oben=false;
		
		m_Art=0;
		
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
					
	}
	
	
	
	public void Paint()
	{
		Rect tr=m_Groesse;
		
		Configuration();
		
	
			if(m_Height==0)
			{
				//Rechts neben dem Button
				if(!m_oben)
				{
					// m_Art values 0, 1 and 2 give boxes of 150 by 20, 150 by 40 and 180 by 50 at
					// the pointer; any other value leaves the rect at m_Groesse.
					switch(m_Art)
					{
					//Bauelement
					case 0:
					// Input.mousePosition counts y from the bottom of the screen while GUI rects
					// count from the top, so the distance to Screen.height gives the GUI y.
					// Pointer y 700 on a 768-high screen yields 68.
					tr.yMin=Mathf.Abs(Input.mousePosition.y-Screen.height);
					tr.yMax=tr.yMin+20;
					
					tr.xMin=Input.mousePosition.x;
					tr.xMax=tr.xMin+150;
					break;
					
					//Bauelement2
					case 1:
					tr.yMin=Mathf.Abs(Input.mousePosition.y-Screen.height);
					tr.yMax=tr.yMin+40;
					
					tr.xMin=Input.mousePosition.x;
					tr.xMax=tr.xMin+150;
					break;
					
					//Bauelement3
					case 2:
					tr.yMin=Mathf.Abs(Input.mousePosition.y-Screen.height);
					tr.yMax=tr.yMin+50;
					
					tr.xMin=Input.mousePosition.x;
					tr.xMax=tr.xMin+180;
					break;
					}
				}
				else
				{
					// With m_oben set, the 150 by 20 box sits 30 pixels above the pointer.
					tr.yMin=Mathf.Abs(Input.mousePosition.y-Screen.height)-30;
					tr.yMax=tr.yMin+20;
				
					tr.xMin=Input.mousePosition.x;
					tr.xMax=tr.xMin+150;
				}
				
				
				//über dem Button
			}
			else
			{
				///ertseinmal mit Starthoehe
				if(m_oben)
				{
					if(m_Starthoehe==0)
					{
						// Without a start height, the box moves by 1.1 times the anchor's height,
						// above or below it; a 40-high anchor gives 44 pixels. A nonzero
						// m_Starthoehe sets the top edge directly.
						tr.yMin=(tr.yMin-(m_Groesse.height+(m_Groesse.height/10)));
					}
					else
					{
						tr.yMin=m_Starthoehe;
					}
					tr.yMax=tr.yMin+m_Height;
				}
				else
				{
					if(m_Starthoehe==0)
					{
						tr.yMin=tr.yMin=tr.yMin+m_Groesse.height+(m_Groesse.height/10);
					}
					else
					{
						tr.yMin=m_Starthoehe;
					}
					tr.yMax=tr.yMin+m_Height;
				}
			}
		
			if(m_Width==0)
			{
				//ruchts neben Button
				if(m_Typ==2)
				{
					// For type 2 with no width given, the box grows on both sides by the anchor
					// width divided by 1.2, so a 60-wide anchor adds 50 pixels each way.
					tr.xMin=(tr.xMin-m_Groesse.width/1.2f);
					tr.xMax=tr.xMax+m_Groesse.width/1.2f;
				}
				
				//unter Button Standart
			}
			else
			{
				tr.xMax=tr.xMin+m_Width;
			}
			
		
		GUI.Label(tr,m_Text);
		

		// Font and alignment set by Configuration are not restored here and remain in the label
		// skin.
		GUI.skin.label.normal.background=null;
		
		Color c;
		c.r=Hilfsfunktionen.RGBzuFarbe(255);
		c.g=Hilfsfunktionen.RGBzuFarbe(255);
		c.b=Hilfsfunktionen.RGBzuFarbe(255);
		c.a=1.0f;
		GUI.skin.label.normal.textColor=c;
		
			
	} //Ende paint
	
	
	
	private void Configuration()
	{
		Color c;
		c.r=Hilfsfunktionen.RGBzuFarbe(1);
		c.g=Hilfsfunktionen.RGBzuFarbe(1);
		c.b=Hilfsfunktionen.RGBzuFarbe(1);
		c.a=1.0f;
		
		GUI.skin.label.normal.background=guiToken.IWTooltipBG;
		GUI.skin.label.normal.textColor=Color.white;
		GUI.skin.label.alignment=TextAnchor.MiddleCenter;
		
		//Schriftart
		switch(m_Fontgr)
		{
		//8
		case 0:
			GUI.skin.label.font=guiToken.font8;
			break;

		//10
		case 1:
			GUI.skin.label.font=guiToken.font10;
			break;

		//12
		case 2:
			GUI.skin.label.font=guiToken.font12;
			break;
	
		//16
		case 3:
			GUI.skin.label.font=guiToken.font16;
			break;

		//20
		case 4:
			GUI.skin.label.font=guiToken.font20;
			break;

		//32
		case 5:
			GUI.skin.label.font=guiToken.font32;
			break;

		//40
		case 6:
			GUI.skin.label.font=guiToken.font40;
			break;

		//64
		case 7:
			GUI.skin.label.font=guiToken.font64;
			break;
		}
		
	}
}
