/*
 * Draws a horizontal progress bar from three GUIToken textures, using m_Stand as a whole-number
 * percentage of the rect width.
 */
using UnityEngine;

public class IWProgressbar
{
    public Rect m_Groesse;
    public int m_Stand;
    public int m_Typ;
    private GUIToken guiToken;
    public bool m_aufsteigend;
    public float currentValue;
    public float targetValue;

    public IWProgressbar()
    {
        this.m_Typ = 0;
        this.m_Stand = 0;
        this.m_aufsteigend = true;
        this.guiToken = (GUIToken) GameObject.Find("GUITokenObject").GetComponent("GUIToken");
    }

    /// <summary>
    /// With b set to true, the result is the remaining share, not the reached share: currentValue
    /// 25 of targetValue 100 gives 100 − 25 = 75, truncated to int.
    /// </summary>
    private void calculateProzent()
    {
        float num;
        bool b = true;

        if (b)
            num = 100f - this.currentValue / this.targetValue * 100f;
        else 
            num = this.currentValue / this.targetValue * 100f;

        this.m_Stand =  (int) num;
    }

    public void Paint()
    {
        int stand = this.m_Stand;
        // num is set to 2 just before the switch, so case 2 is the branch that draws.
        int num = 2;
        switch (num)
        {
            case 0:
                // Fills the left m_Stand percent of the rect, then draws the border on top.
                if (stand > 0)
                    GUI.DrawTexture(new Rect(this.m_Groesse.xMin, this.m_Groesse.yMin, (float) this.m_Stand * this.m_Groesse.width / 100f, this.m_Groesse.height), (Texture) this.guiToken.IWProgressBar);
                GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWProgressBar_Rand);
                break;
            case 1:
                if (stand > 0)
                {
                    GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWProgressBar);
                    // Covers the right m_Stand percent of the full bar with the background
                    // texture.
                    GUI.DrawTexture(new Rect(this.m_Groesse.xMax - (float) this.m_Stand * this.m_Groesse.width / 100f, this.m_Groesse.yMin, (float) this.m_Stand * this.m_Groesse.width / 100f, this.m_Groesse.height), (Texture) this.guiToken.IWProgressBar_BG);
                    GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWProgressBar_Rand);
                    break;
                }
                break;
            case 2:
                // An m_Stand of 0 or less draws nothing at all, not even the border.
                if (stand > 0)
                {
                    GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWProgressBar);
                    // The background covers everything right of the m_Stand mark. With width 200
                    // and m_Stand 30 it starts at xMin+60 with width 140, leaving 60 px of bar
                    // visible; m_Stand 100 gives it width 0.
                    GUI.DrawTexture(new Rect(this.m_Groesse.xMin + (float) this.m_Stand * this.m_Groesse.width / 100f, this.m_Groesse.yMin, (float) (100 - this.m_Stand) * this.m_Groesse.width / 100f, this.m_Groesse.height), (Texture) this.guiToken.IWProgressBar_BG);
                    GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWProgressBar_Rand);
                    break;
                }
                break;
        }
    }
}
