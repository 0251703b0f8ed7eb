/*
 * Draws a clickable text label as a GUI button without a background and returns true on the frame
 * it is clicked. Paint restyles GUI.skin.button through Configuration and can draw a selection
 * background and a dot to the left before drawing the button. PaintTooltip places an IWTooltip
 * just below the label. It shows the tooltip once the mouse has stayed over the label for
 * TT_Verzoegerung seconds.
 */
using UnityEngine;

public class IWKlickLabel
{
    public Rect m_Groesse;
    public string m_Text;
    public int m_Alligment;
    public int m_Fontgr;
    public int m_Farbe;
    public bool m_selektiert;
    public bool mit_Punkt;
    /// <summary>
    /// These three textures are read from the GUIToken once in the constructor; replacing them
    /// afterwards changes what Paint draws.
    /// </summary>
    public Texture2D Hintergrund;
    public Texture2D punkt;
    public Texture2D punkt_h;
    public bool m_Tooltip_an;
    public string m_Tooltip_Text;
    private IWTooltip m_iwtooltip;
    public int m_Tooltip_Typ;
    public float TT_Verzoegerung = 1f;
    private bool TT_aktiv;
    private float TT_Start;
    private GUIToken guiToken;

    /// <summary>
    /// Starts as a 240 by 50 label at (100,100) with empty text, font10 and white text. It needs an
    /// active GUITokenObject carrying a GUIToken component.
    /// </summary>
    public IWKlickLabel()
    {
        this.mit_Punkt = false;
        this.m_selektiert = false;
        this.m_Groesse = new Rect(100f, 100f, 240f, 50f);
        this.m_Text = string.Empty;
        this.m_Alligment = 0;
        this.m_Fontgr = 1;
        this.m_Farbe = 0;
        this.m_Tooltip_an = false;
        this.m_iwtooltip = new IWTooltip();
        this.guiToken = (GUIToken) GameObject.Find("GUITokenObject").GetComponent("GUIToken");
        this.Hintergrund = this.guiToken.KlickLabelSel;
        this.punkt = this.guiToken.Punkt;
        this.punkt_h = this.guiToken.Punkt_h;
    }

    public bool Paint()
    {
        this.Configuration();
        // The selection background reaches 8 px further left than the label, covering the space
        // where the dot is drawn.
        if (this.m_selektiert)
            GUI.DrawTexture(new Rect(this.m_Groesse.xMin - 8f, this.m_Groesse.yMin, this.m_Groesse.width + 8f, this.m_Groesse.height), (Texture) this.Hintergrund);
        // The 12 by 12 dot starts 8 px left of the label, so 4 px of it overlap the label, and
        // sits 2 px below the top. The hover variant shows while the mouse is over the label rect.
        if (this.mit_Punkt)
        {
            if (Hilfsfunktionen.MausRectohne(new Rect(this.m_Groesse.xMin, this.m_Groesse.yMin, this.m_Groesse.width, this.m_Groesse.height)))
                GUI.DrawTexture(new Rect(this.m_Groesse.xMin - 8f, this.m_Groesse.yMin + 2f, 12f, 12f), (Texture) this.punkt_h);
            else
                GUI.DrawTexture(new Rect(this.m_Groesse.xMin - 8f, this.m_Groesse.yMin + 2f, 12f, 12f), (Texture) this.punkt);
        }
        // The button has no background image, so it lies over the selection background and the dot
        // drawn before it.
        if (GUI.Button(this.m_Groesse, this.m_Text))
            return true;
        return false;
    }

    public void PaintTooltip()
    {
        if (!this.m_Tooltip_an)
            return;
        this.m_iwtooltip.m_Groesse = this.m_Groesse;
        this.m_iwtooltip.m_Typ = this.m_Tooltip_Typ;
        // The tooltip keeps the label's size and is moved down by 4/3 of the label height. A label
        // at y 100 with height 30 gives a tooltip from y 140 to 170, 10 px below the label.
        this.m_iwtooltip.m_Groesse.yMin += this.m_Groesse.height + this.m_Groesse.height / 3f;
        this.m_iwtooltip.m_Groesse.yMax += this.m_Groesse.height + this.m_Groesse.height / 3f;
        this.m_iwtooltip.m_Text = this.m_Tooltip_Text;
        // Only the MausRect hit test is used here.
        if (Hilfsfunktionen.MausRect(this.m_Groesse))
        {
            // The delay starts on the first hovered frame and leaving the rect resets it, so each
            // new hover waits the full TT_Verzoegerung.
            if (!this.TT_aktiv)
            {
                this.TT_aktiv = true;
                this.TT_Start = Time.time + this.TT_Verzoegerung;
            }
            if ((double) Time.time <= (double) this.TT_Start)
                return;
            this.m_iwtooltip.Paint();
        }
        else
            this.TT_aktiv = false;
    }

    /// <summary>
    /// Sets the text colour for all three button states, the font and the alignment, and clears all
    /// three backgrounds so only text shows. These values remain in GUI.skin.button for later
    /// buttons.
    /// </summary>
    private void Configuration()
    {
        Color color = new Color(1f, 1f, 1f, 1f);
        // The colour starts white, so codes other than 0 to 4 give white text; codes 2 to 4 build
        // the colour from byte components through Hilfsfunktionen.RGBzuFarbe.
        switch (this.m_Farbe)
        {
            case 0:
                color.r = 1f;
                color.g = 1f;
                color.b = 1f;
                color.a = 1f;
                break;
            case 1:
                color.r = 0.0f;
                color.g = 0.0f;
                color.b = 0.0f;
                color.a = 1f;
                break;
            case 2:
                color.r = Hilfsfunktionen.RGBzuFarbe(119);
                color.g = Hilfsfunktionen.RGBzuFarbe(167);
                color.b = Hilfsfunktionen.RGBzuFarbe(80);
                color.a = 1f;
                break;
            case 3:
                color.r = Hilfsfunktionen.RGBzuFarbe(191);
                color.g = Hilfsfunktionen.RGBzuFarbe(191);
                color.b = Hilfsfunktionen.RGBzuFarbe(191);
                color.a = 1f;
                break;
            case 4:
                color.r = Hilfsfunktionen.RGBzuFarbe(168);
                color.g = Hilfsfunktionen.RGBzuFarbe(82);
                color.b = Hilfsfunktionen.RGBzuFarbe(82);
                color.a = 1f;
                break;
        }
        GUI.skin.button.normal.textColor = color;
        GUI.skin.button.active.textColor = color;
        GUI.skin.button.hover.textColor = color;
        // Codes outside 0 to 7 leave the font set by earlier code.
        switch (this.m_Fontgr)
        {
            case 0:
                GUI.skin.button.font = this.guiToken.font8;
                break;
            case 1:
                GUI.skin.button.font = this.guiToken.font10;
                break;
            case 2:
                GUI.skin.button.font = this.guiToken.font12;
                break;
            case 3:
                GUI.skin.button.font = this.guiToken.font16;
                break;
            case 4:
                GUI.skin.button.font = this.guiToken.font20;
                break;
            case 5:
                GUI.skin.button.font = this.guiToken.font32;
                break;
            case 6:
                GUI.skin.button.font = this.guiToken.font40;
                break;
            case 7:
                GUI.skin.button.font = this.guiToken.font64;
                break;
        }
        // Only codes 0 to 5 are mapped; any other code keeps the previous button alignment.
        switch (this.m_Alligment)
        {
            case 0:
                GUI.skin.button.alignment = TextAnchor.MiddleCenter;
                break;
            case 1:
                GUI.skin.button.alignment = TextAnchor.UpperLeft;
                break;
            case 2:
                GUI.skin.button.alignment = TextAnchor.MiddleLeft;
                break;
            case 3:
                GUI.skin.button.alignment = TextAnchor.MiddleRight;
                break;
            case 4:
                GUI.skin.button.alignment = TextAnchor.UpperRight;
                break;
            case 5:
                GUI.skin.button.alignment = TextAnchor.UpperCenter;
                break;
        }
        GUI.skin.button.normal.background = (Texture2D) null;
        GUI.skin.button.active.background = (Texture2D) null;
        GUI.skin.button.hover.background = (Texture2D) null;
    }
}
