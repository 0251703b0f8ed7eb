/*
 * Draws a small panel where text typed into one field is passed through Hilfsfunktionen.Verschl
 * each frame. The result appears in a second field, and a button copies it to the clipboard. Start
 * fixes the control positions from the screen width at that moment and sets ready, so OnGUI draws
 * nothing before then.
 */
using UnityEngine;

public class Verschluesseln : MonoBehaviour
{
	GUIToken 		guiToken;
	
	IWTextfeld 		normal;
	IWTextfeld 		verschl;
	
	IWLabel			oben;
	
	IWButton 		Clipb;
	
	bool ready = false;
	void Start()
	{
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
		oben	= new IWLabel();
		oben.m_Groesse			= new Rect(Screen.width / 2 - 200,40, 400, 30);
		oben.m_Fontgr			= 4;
		
		normal		= new IWTextfeld();
		normal.m_Groesse			= new Rect(Screen.width / 2 - 200,70, 400, 30);
		normal.m_Typ				= 1;
		verschl		= new IWTextfeld();
		verschl.m_Groesse			= new Rect(Screen.width / 2 - 200,110, 400, 30);
		verschl.m_Typ				= 1;
		
		Clipb	= new IWButton();
		Clipb.m_Fontgr			= 3;
		Clipb.m_Groesse			= new Rect(Screen.width / 2 - 150,150, 300, 40);
		ready = true;
	}
	
	void OnGUI()
	{
		if(ready)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2 - 250,30, 500, 200), guiToken.blank);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 250,30, 500, 200), guiToken.blank);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 250,30, 500, 200), guiToken.blank);
			GUI.DrawTexture(new Rect(Screen.width / 2 - 250,30, 500, 200), guiToken.blank);
			
			oben.m_Text				= "Verschluesseln";
			
			oben.Paint();
			
			normal.m_Text				= normal.Paint(normal.m_Text);
			
			// This field is refilled from the first field every frame, so any edits typed into it
			// are lost.
			verschl.m_Text				= verschl.Paint(Hilfsfunktionen.Verschl(normal.m_Text));
			
			Clipb.m_Text				= "Code in Zwischenablage";
			
			if(Clipb.Paint())
			{
				CopytoClipboard(verschl.m_Text);
			}
		}
		
	}
	
	
	void CopytoClipboard(string derText)
	{
		// TextEditor.Copy puts its selection on the system clipboard, so selecting everything
		// first copies the whole text.
		TextEditor te = new TextEditor ();
        te.content = new GUIContent (derText);         
        te.SelectAll ();
        te.Copy ();
	}
	
}
