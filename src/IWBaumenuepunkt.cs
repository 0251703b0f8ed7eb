/*
 * Draws one text-only menu entry with Unity's immediate-mode GUI and shows a delayed tooltip over
 * it. Paint restyles the shared GUI.skin.button for the selected or unselected state, then draws
 * the button. PaintTooltip is called separately and tracks across frames how long the mouse has
 * been over the entry. Both read m_Groesse, so the caller sets it before either call.
 */
using UnityEngine;

public class IWBaumenuepunkt 
{
	public Rect m_Groesse;
	private float TT_Verzoegerung = 1.0F;
	private float TT_Start = 0.0F;
	private bool TT_aktiv = false;
    public bool m_selektiert = false;
	public int m_Typ;
	public string m_Text = "";
	public bool m_Tooltip_an = false;
	public string m_Tooltip_Text = "";
	public IWTooltip m_iwtooltip;

    Font font;
    GUIToken guiToken;

	public IWBaumenuepunkt()
	{
		m_selektiert = false;
		m_iwtooltip = new IWTooltip();
        // GameObject.Find returns null when no object named GUITokenObject exists, so the entry
        // must be created after that object is in the scene, or this line throws.
        guiToken = (GUIToken)GameObject.Find("GUITokenObject").GetComponent("GUIToken");
		
	}

    public void Paint()
    {
        // Configuration runs before GUI.Button because the skin it edits is shared with every
        // other control drawn this frame.
        Configuration();
        

        if (GUI.Button(m_Groesse, m_Text))
        {
            return;
        }
        if  (Input.GetMouseButtonDown(0))
        {
            if  ((Event.current.type == EventType.MouseDown)&&(Event.current.button == 0))
            {

                if  (Hilfsfunktionen.MausRectohne(m_Groesse))
                {
                    return;
                }
            }
        }
    }
	
    public void PaintTooltip()
    {
        if (m_Tooltip_an == false)
        {
            return;
        }
        m_iwtooltip.m_Groesse = m_Groesse;
        m_iwtooltip.m_Text = m_Tooltip_Text;
        if  (Hilfsfunktionen.MausRectohne(m_Groesse))
        {
            if (TT_aktiv == false)
            {
                TT_aktiv = true;
                // Entering at Time.time 5.0 with the 1.0 delay sets TT_Start to 6.0, so the
                // tooltip first paints on a frame after 6.0; leaving the rect clears TT_aktiv, and
                // the next entry restarts the wait.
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



        // Unselected entries have no background and dark gray text, which turns white on hover and
        // mid gray while pressed; selected entries show light gray text in every state.
        if (m_selektiert == false)
        {


            Color Textfarbe;
            Textfarbe.r = 0.2F;
            Textfarbe.g = 0.2F;
            Textfarbe.b = 0.2F;
            Textfarbe.a = 1F;


            GUI.skin.button.normal.background = null;
            GUI.skin.button.normal.textColor = Textfarbe;

            GUI.skin.button.font = guiToken.font32;


            GUI.skin.button.hover.background = null;
            GUI.skin.button.hover.textColor = Color.white;



            Textfarbe.r = 0.4F;
            Textfarbe.g = 0.4F;
            Textfarbe.b = 0.4F;
            Textfarbe.a = 1F;

            GUI.skin.button.active.background = null;
            GUI.skin.button.active.textColor = Textfarbe;
        }

        if (m_selektiert == true)
        {

            Color Textfarbe;

            Textfarbe.r = 0.9F;
            Textfarbe.g = 0.9F;
            Textfarbe.b = 0.9F;
            Textfarbe.a = 1F;

            GUI.skin.button.normal.background = null;
            GUI.skin.button.normal.textColor = Textfarbe;

            GUI.skin.button.font = guiToken.font32;


            GUI.skin.button.hover.background = null;
            Textfarbe.r = 0.9F;
            Textfarbe.g = 0.9F;
            Textfarbe.b = 0.9F;
            Textfarbe.a = 1F;
            
            GUI.skin.button.hover.textColor = Textfarbe;



            GUI.skin.button.active.background = null;
            GUI.skin.button.active.textColor = Textfarbe;
        }


    }
	
	
}
