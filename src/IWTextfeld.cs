/*
 * Draws a single-line or password text input in one of two skins, strips a fixed set of
 * punctuation unless it is allowed, and cuts the result to a maximum length. Configuration writes
 * straight into GUI.skin.textField, so its backgrounds, colors and font remain in effect for later
 * text fields that use the same skin. Paint must be called inside OnGUI, with the previous result
 * passed back in each frame.
 */
using UnityEngine;

public class IWTextfeld
{
	public	int m_Typ=0;  //0->Normalo   1->Chat
		
	public Rect		m_Groesse;
	public int		m_MaxZeichen=255;
	public bool		m_mitSonderzeichen=false;  //wenn Sonderzeichen nicht erlaubt sind, z.B. fuer IPEingabe
	public bool		m_Passwort=false;
	public string	m_Text;
	
	public int		m_Fontgr=1;
	
	private GUIToken						guiToken;
	
	public IWTextfeld()
	{
		m_Text=string.Empty;
		
		//Groesse
		m_Groesse=new Rect(100,100,250,50);
		
		guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
	}

	
	public string Paint(string Text)
	{
		string re=Text;
		
		Configuration();
		if(m_Passwort)
		{
			// Every character is displayed as an asterisk.
			re=GUI.PasswordField(m_Groesse,re,'*');
		}
		else
		{
			re=GUI.TextField(m_Groesse,re);
		}
		
		
		//Sonderzeichen wenn nciht erlaubt ausfiltern
		if(!m_mitSonderzeichen)
		{
			re=re.Replace(":",string.Empty);
			re=re.Replace(".",string.Empty);
			re=re.Replace(";",string.Empty);
			re=re.Replace("#",string.Empty);
			re=re.Replace("<",string.Empty);
			re=re.Replace(">",string.Empty);
			re=re.Replace("*",string.Empty);
			re=re.Replace(",",string.Empty);
		}
		//Überschreitung der MaxZeichen abfangen
		if(re.Length>m_MaxZeichen&!(m_MaxZeichen==0))
		{
			re=re.Substring(0,m_MaxZeichen);
		}

		m_Text=re;
		return re;
	}

	private void Configuration()
	{
		Color f;
		f.r=0.40f;
		f.g=0.40f;
		f.b=0.40f;
		f.a=1.0f;
		
		GUI.skin.textField.margin.left=8;
		GUI.skin.textField.padding.left=8;
		
		//Schriftart
		GUI.skin.textField.font=guiToken.font20;
		

		
		switch(m_Typ)
		{
		
		//Normalo
		case 0:	
			// Type 0 uses light grey text and type 1 uses white. Any other m_Typ leaves the skin
			// states as earlier calls set them.
			f.r=0.7f;
			f.g=0.7f;
			f.b=0.7f;
			f.a=1.0f;
			
			GUI.skin.textField.normal.background=guiToken.IWTextfield;
			GUI.skin.textField.normal.textColor=f;

			GUI.skin.textField.hover.background=guiToken.IWTextfield_h;
			GUI.skin.textField.hover.textColor=f;
		
			GUI.skin.textField.active.background=guiToken.IWTextfield_h;
			GUI.skin.textField.active.textColor=f;

			GUI.skin.textField.focused.background=guiToken.IWTextfield_f;
			break;
		
		//Chat
		case 1:
			f.r=1.0f;
			f.g=1.0f;
			f.b=1.0f;
			f.a=1.0f;
			
			GUI.skin.textField.normal.background=guiToken.ChatEingabe;
			GUI.skin.textField.normal.textColor=f;

			GUI.skin.textField.hover.background=guiToken.ChatEingabe_h;
			GUI.skin.textField.hover.textColor=f;
		
			GUI.skin.textField.active.background=guiToken.ChatEingabe;
			GUI.skin.textField.active.textColor=f;

			GUI.skin.textField.focused.background=guiToken.ChatEingabe_a;
			GUI.skin.textField.focused.textColor=f;
			break;	
		}
		
		//Schriftgroesse
		switch(m_Fontgr)
		{
		//8
		case 0:
			GUI.skin.textField.font=guiToken.font8;
			break;

		//10
		case 1:
			GUI.skin.textField.font=guiToken.font10;
			break;

		//12
		case 2:
			GUI.skin.textField.font=guiToken.font12;
			break;
	
		//16
		case 3:
			GUI.skin.textField.font=guiToken.font16;
			break;

		//20
		case 4:
			GUI.skin.textField.font=guiToken.font20;
			break;

		//32
		case 5:
			GUI.skin.textField.font=guiToken.font32;
			break;

		//40
		case 6:
			GUI.skin.textField.font=guiToken.font40;
			break;

		//64
		case 7:
			GUI.skin.textField.font=guiToken.font64;
			break;
		}
		
		
	}
	
	
}
