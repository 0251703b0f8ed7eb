using UnityEngine;

/// <summary>
/// Page arrow of the partner page: "<" when m_links, otherwise ">". Paint must be called from
/// OnGUI every frame and returns true only in the event of the click.
/// </summary>
public class WerbeScroll
{
	public bool		m_links;
	public Rect		m_Groesse;
	
	GUIToken		guiToken;
	
	public bool Paint()
	{
		// Menue builds its arrows in Awake, before the GUI token exists, so it is looked up here.
		if(guiToken == null)
		{
			guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		}
		GUI.DrawTexture(m_Groesse, guiToken.IWButtonBG);
		
		return GUI.Button(m_Groesse, m_links ? "<" : ">");
	}
}
