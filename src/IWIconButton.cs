/*
 * Draws an icon button with Unity's immediate-mode GUI and reports clicks, and can also show a
 * delayed tooltip. Each Paint call first rewrites the shared GUI.skin button and label styles
 * through Configuration. It then picks the normal or hover icon from the GUIToken component and
 * draws the button. If the button was not clicked that frame, it also draws an optional avatar
 * overlay and a text label. PaintTooltip is a separate call that tracks how long the mouse has
 * stayed over the button and paints the IWTooltip only after TT_Verzoegerung seconds. Both use GUI
 * calls, which Unity allows only during OnGUI.
 */
using UnityEngine;

public class IWIconButton
{
    public Rect m_Groesse;
    public bool m_selektiert;
    /// <summary>
    /// Index into both guiToken.IWIcon and guiToken.IWIcon_hover, so it has to be in range for both
    /// arrays.
    /// </summary>
    public int m_Typ;
    public string m_Text;
    public int m_Text_Farbe;
    public int m_Fontgr = 2;
    public bool m_Tooltip_an;
    public string m_Tooltip_Text;
    public IWTooltip m_iwtooltip;
    public int m_Tooltip_Typ;
    /// <summary>
    /// Seconds the mouse must stay over the button before PaintTooltip draws; it is compared
    /// against Time.time, so it follows scaled game time.
    /// </summary>
    public float TT_Verzoegerung = 1f;
    /// <summary>
    /// TT_aktiv marks that the hover timer is running; TT_Start is the Time.time after which the
    /// tooltip shows.
    /// </summary>
    private bool TT_aktiv;
    private float TT_Start;
    public bool m_Repeat;
    /// <summary>
    /// Minimum seconds between two true results while a repeat button is held; measured with
    /// realtimeSinceStartup, so time scaling does not affect it.
    /// </summary>
    public float m_KlickIntervall;
    /// <summary>
    /// Earliest realtimeSinceStartup at which a held repeat button can report the next click.
    /// </summary>
    private float m_Klicktime;
    private GUIToken guiToken;
    public bool m_gestrecht = true;
    /// <summary>
    /// When false, the icon is drawn stretched over the rect with DrawTexture and the button itself
    /// gets no image.
    /// </summary>
    public bool m_exakt = true;
    /// <summary>
    /// -1 means no avatar; any value from 0 up indexes guiToken.IWAvatar, drawn over the button.
    /// </summary>
    public int m_AvatarTyp = -1;
    public int m_TextAlligment;

    /// <summary>
    /// The constructor also turns on repeat mode with a 0.1 s interval. It requires an active scene
    /// object named GUITokenObject with a GUIToken component; otherwise GameObject.Find returns
    /// null and the GetComponent call throws.
    /// </summary>
    public IWIconButton()
    {
        this.m_Repeat = true;
        this.m_KlickIntervall = 0.1f;
        this.m_Text_Farbe = 0;
        this.m_AvatarTyp = -1;
        this.m_gestrecht = true;
        this.m_exakt = true;
        this.m_Fontgr = 2;
        this.m_iwtooltip = new IWTooltip();
        this.guiToken = (GUIToken) GameObject.Find("GUITokenObject").GetComponent("GUIToken");
    }

    public bool Paint()
    {
        // Configuration writes to the global GUI.skin, so it has to run before any drawing here;
        // otherwise the button would use fonts and colours left by whichever control was drawn
        // last.
        this.Configuration();
        bool flag = false;
        // m_gestrecht only chooses which of the two Hilfsfunktionen hit tests decides hover.
        if (this.m_gestrecht)
        {
            if (Hilfsfunktionen.MausRect(this.m_Groesse))
                flag = true;
        }
        else if (Hilfsfunktionen.MausRectohne(this.m_Groesse))
            flag = true;
        Texture texture;
        if (flag)
            texture = (Texture) this.guiToken.IWIcon_hover[this.m_Typ];
        else
            texture = (Texture) this.guiToken.IWIcon[this.m_Typ];
        if (!this.m_exakt)
        {
            GUI.DrawTexture(this.m_Groesse, texture);
            texture = (Texture) null;
        }
        if (this.m_Repeat)
        {
            // RepeatButton is true on every frame the button is held, and the time gate turns a
            // hold into one click per m_KlickIntervall. A press at 5.00 s with the default 0.1 s
            // returns true; held frames before 5.10 s return false, and then the next one fires.
            if ((GUI.RepeatButton(this.m_Groesse, texture)) && (double) Time.realtimeSinceStartup > (double) this.m_Klicktime)
            {
                this.m_Klicktime = Time.realtimeSinceStartup + this.m_KlickIntervall;
                // Returning here skips the avatar and the text on the click frame.
                return true;
            }
        }
        else if (GUI.Button(this.m_Groesse, texture))
            return true;
        if (this.m_AvatarTyp >= 0)
            GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWAvatar[this.m_AvatarTyp]);
        // Empty or null text skips the label and the method ends with false.
        if (!(this.m_Text != string.Empty) || this.m_Text == null)
            return false;
        // The label rect is inset 5 px on the left and 10 px on the right: a button at x 0 with
        // width 100 gives a label from x 5 to 90.
        Rect position = this.m_Groesse;
        position.xMin += 5f;
        position.xMax -= 10f;
        GUI.Label(position, this.m_Text);
        return false;
    }

    public void PaintTooltip()
    {
        // When the tooltip is switched off, the hover timer is not touched, so TT_aktiv keeps
        // whatever state it last had.
        if (!this.m_Tooltip_an)
            return;
        this.m_iwtooltip.m_Groesse = this.m_Groesse;
        // The tooltip is anchored at the button's top-left corner with a fixed 200 by 40 size,
        // whatever the button size.
        this.m_iwtooltip.m_Groesse.xMax = this.m_iwtooltip.m_Groesse.xMin + 200f;
        this.m_iwtooltip.m_Groesse.yMax = this.m_iwtooltip.m_Groesse.yMin + 40f;
        this.m_iwtooltip.m_Typ = this.m_Tooltip_Typ;
        this.m_iwtooltip.m_Text = this.m_Tooltip_Text;
        // Both branches run the same timer logic with a different hit test. Leaving the rect
        // clears TT_aktiv, so every new hover waits the full delay again.
        if (this.m_gestrecht)
        {
            if (Hilfsfunktionen.MausRect(this.m_Groesse))
            {
                // The first hovered frame starts the timer: entering at Time.time 3.0 with the
                // default delay sets TT_Start to 4.0, and the tooltip paints on later frames.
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
            if ((double) Time.time <= (double) this.TT_Start)
                return;
            this.m_iwtooltip.Paint();
        }
        else
            this.TT_aktiv = false;
    }

    /// <summary>
    /// Gives the button style no background image in any state, with grey normal text, white hover
    /// text and lighter grey pressed text. It then copies font, label colour and alignment from the
    /// fields onto GUI.skin. These settings stay in the skin after Paint returns and affect later
    /// GUI calls that use the same styles.
    /// </summary>
    private void Configuration()
    {
        Color color = new Color();
        color.r = 0.2f;
        color.g = 0.2f;
        color.b = 0.2f;
        color.a = 1f;
        GUI.skin.button.normal.background = (Texture2D) null;
        GUI.skin.button.normal.textColor = color;
        GUI.skin.button.hover.background = (Texture2D) null;
        GUI.skin.button.hover.textColor = Color.white;
        color.r = 0.4f;
        color.g = 0.4f;
        color.b = 0.4f;
        color.a = 1f;
        GUI.skin.button.active.background = (Texture2D) null;
        GUI.skin.button.active.textColor = color;
        // m_Fontgr 0 to 7 selects font8 through font64; any other value leaves the font already in
        // the skin.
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
        // Only colour codes 0 (white) and 1 (black) are handled, and a selected button overrides
        // both with the same green-tinted colour; other codes keep the previous label colour.
        switch (this.m_Text_Farbe)
        {
            case 0:
                if (this.m_selektiert)
                {
                    color.r = 0.5f;
                    color.g = 1f;
                    color.b = 0.5f;
                    color.a = 1f;
                    GUI.skin.label.normal.textColor = color;
                    GUI.skin.label.hover.textColor = color;
                    break;
                }
                GUI.skin.label.normal.textColor = Color.white;
                GUI.skin.label.hover.textColor = Color.white;
                break;
            case 1:
                if (this.m_selektiert)
                {
                    color.r = 0.5f;
                    color.g = 1f;
                    color.b = 0.5f;
                    color.a = 1f;
                    GUI.skin.label.normal.textColor = color;
                    GUI.skin.label.hover.textColor = color;
                    break;
                }
                GUI.skin.label.normal.textColor = Color.black;
                GUI.skin.label.hover.textColor = Color.black;
                break;
        }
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
        }
        // Codes 0 to 6 map to the listed anchors; any other code keeps the previous label
        // alignment.
        switch (this.m_TextAlligment)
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
}
