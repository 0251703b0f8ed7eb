/*
 * Draws a non-interactive text label and can show a delayed tooltip. Paint writes colour, font and
 * alignment into the shared GUI.skin.label through Configuration, then draws the text.
 * PaintTooltip positions an IWTooltip below the label and paints it once the mouse has stayed over
 * the label for TT_Verzoegerung seconds. The nested enums name the integer codes that
 * Configuration reads from m_Fontgr and m_Alligment.
 */
using UnityEngine;

public class IWLabel
{
    public Rect m_Groesse;
    public string m_Text;
    /// <summary>
    /// The constructor sets this to false, so new labels use the MausRectohne hover test unless a
    /// caller sets it back to true.
    /// </summary>
    public bool m_gestrecht = true;
    public int m_Alligment;
    public int m_Fontgr;
    public int m_Farbe;
    public bool m_Tooltip_an;
    public string m_Tooltip_Text;
    public IWTooltip m_iwtooltip;
    public int m_Tooltip_Typ;
    public float TT_Verzoegerung = 1f;
    private bool TT_aktiv;
    private float TT_Start;
    private GUIToken guiToken;

    /// <summary>
    /// Defaults to a 240 by 50 rect at (100,100) with empty text, font10, white text and centred
    /// alignment. It needs an active GUITokenObject with a GUIToken component.
    /// </summary>
    public IWLabel()
    {
        this.m_gestrecht = false;
        this.m_Groesse = new Rect(100f, 100f, 240f, 50f);
        this.m_Text = string.Empty;
        this.m_Alligment = 0;
        this.m_Fontgr = 1;
        this.m_Farbe = 0;
        this.m_Tooltip_an = false;
        this.m_iwtooltip = new IWTooltip();
        this.guiToken = (GUIToken) GameObject.Find("GUITokenObject").GetComponent("GUIToken");
    }

    public void Paint()
    {
        // Must run first, because GUI.Label draws with the current global label style.
        this.Configuration();
        GUI.Label(this.m_Groesse, this.m_Text);
    }

    public void PaintTooltip()
    {
        if (!this.m_Tooltip_an)
            return;
        this.m_iwtooltip.m_Groesse = this.m_Groesse;
        this.m_iwtooltip.m_Typ = this.m_Tooltip_Typ;
        // Uses the same offset as IWKlickLabel: a label at y 100 with height 30 gets a tooltip
        // spanning y 140 to 170.
        this.m_iwtooltip.m_Groesse.yMin += this.m_Groesse.height + this.m_Groesse.height / 3f;
        this.m_iwtooltip.m_Groesse.yMax += this.m_Groesse.height + this.m_Groesse.height / 3f;
        this.m_iwtooltip.m_Text = this.m_Tooltip_Text;
        // The timer logic is identical in both branches and only the hit test differs. The first
        // hovered frame sets TT_Start to now plus the delay, and leaving the rect clears TT_aktiv.
        if (this.m_gestrecht)
        {
            if (Hilfsfunktionen.MausRect(this.m_Groesse))
            {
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
        else if (Hilfsfunktionen.MausRectohne(this.m_Groesse))
        {
            if (!this.TT_aktiv)
            {
                this.TT_aktiv = true;
                this.TT_Start = Time.time + this.TT_Verzoegerung;
            }
            // Time.time must be strictly greater than TT_Start, so even with a delay of 0 the
            // tooltip first appears on the frame after the timer starts.
            if ((double) Time.time <= (double) this.TT_Start)
                return;
            this.m_iwtooltip.Paint();
        }
        else
            this.TT_aktiv = false;
    }

    /// <summary>
    /// The values written here stay in GUI.skin.label and apply to later labels that do not set
    /// them again.
    /// </summary>
    private void Configuration()
    {
        Color color = new Color(1f, 1f, 1f, 1f);
        // The colour starts white, so unknown colour codes render white; codes 2 to 6 build
        // components through Hilfsfunktionen.RGBzuFarbe.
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
            case 5:
                color.r = Hilfsfunktionen.RGBzuFarbe(byte.MaxValue);
                color.g = Hilfsfunktionen.RGBzuFarbe((byte) 0);
                color.b = Hilfsfunktionen.RGBzuFarbe((byte) 0);
                color.a = 1f;
                break;
            case 6:
                color.r = Hilfsfunktionen.RGBzuFarbe(byte.MaxValue);
                color.g = Hilfsfunktionen.RGBzuFarbe(byte.MaxValue);
                color.b = Hilfsfunktionen.RGBzuFarbe((byte) 0);
                color.a = 1f;
                break;
        }
        GUI.skin.label.normal.textColor = color;
        GUI.skin.label.hover.textColor = color;
        // Code 8 selects font14, so the codes are not in size order; codes 0 to 7 match those used
        // by IWIconButton and IWKlickLabel, and unknown codes keep the previous font.
        switch (this.m_Fontgr)
        {
            case 0:
                GUI.skin.label.font = this.guiToken.font8;
                break;
            case 1:
                GUI.skin.label.font = this.guiToken.font10;
                break;
            case 2:
                GUI.skin.label.font = this.guiToken.font12;
                break;
            case 3:
                GUI.skin.label.font = this.guiToken.font16;
                break;
            case 4:
                GUI.skin.label.font = this.guiToken.font20;
                break;
            case 5:
                GUI.skin.label.font = this.guiToken.font32;
                break;
            case 6:
                GUI.skin.label.font = this.guiToken.font40;
                break;
            case 7:
                GUI.skin.label.font = this.guiToken.font64;
                break;
            case 8:
                GUI.skin.label.font = this.guiToken.font14;
                break;
        }
        switch (this.m_Alligment)
        {
            case 0:
                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                break;
            case 1:
                GUI.skin.label.alignment = TextAnchor.UpperLeft;
                break;
            case 2:
                GUI.skin.label.alignment = TextAnchor.MiddleLeft;
                break;
            case 3:
                GUI.skin.label.alignment = TextAnchor.MiddleRight;
                break;
            case 4:
                GUI.skin.label.alignment = TextAnchor.UpperRight;
                break;
            case 5:
                GUI.skin.label.alignment = TextAnchor.UpperCenter;
                break;
            case 6:
                GUI.skin.label.alignment = TextAnchor.LowerCenter;
                break;
        }
    }

    /// <summary>
    /// The ordinals match the m_Fontgr cases in Configuration; for example (int)fontgr.font14 is 8.
    /// </summary>
    public enum fontgr
    {
        font8,
        font10,
        font12,
        font16,
        font20,
        font32,
        font40,
        font64,
        font14,
    }

    /// <summary>
    /// The ordinals match the m_Alligment cases in Configuration; for example
    /// (int)alligment.LowerCenter is 6.
    /// </summary>
    public enum alligment
    {
        MiddleCenter,
        UpperLeft,
        MiddleLeft,
        MiddleRight,
        UpperRight,
        UpperCenter,
        LowerCenter,
    }
}
