/*
 * Draws a loading bar as a frame texture plus one prepared fill texture chosen by m_Ladestand.
 * While debugan is true, it also draws three text lines below the bar showing Unity cache usage
 * and whether m_neueVersion is set.
 */
using UnityEngine;

public class IWLadebalken
{
    public bool debugan;
    public Rect m_Groesse;
    public int m_Ladestand;
    public bool m_neueVersion;
    private GUIToken guiToken;

    /// <summary>
    /// debugan starts true, so the cache lines show unless a caller clears it.
    /// </summary>
    public IWLadebalken()
    {
        this.debugan = true;
        this.guiToken = (GUIToken) GameObject.Find("GUITokenObject").GetComponent("GUIToken");
    }

    public void Paint()
    {
        int ladestand = this.m_Ladestand;
        GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWLadebalkenLadeRahmen);
        if (ladestand > 0)
            GUI.DrawTexture(this.m_Groesse, (Texture) this.guiToken.IWLadebalkenLadeBalken[ladestand]);
        if (!this.debugan)
            return;
        // The text rows start 140 px below the bar's top edge and are 30 px high each.
        Rect position = this.m_Groesse;
        position.yMin += 140f;
        position.yMax = position.yMin + 30f;
        GUI.skin.label.font = this.guiToken.font20;
        Color color = new Color(1f, 1f, 1f, 1f);
        GUI.skin.label.normal.textColor = color;
        GUI.skin.label.hover.textColor = color;
        // Dividing bytes by 1,000,000 gives decimal megabytes with the remainder dropped; for
        // example 2,500,400,000 bytes shows as 2500.
        int num = (int) ((long) Caching.spaceFree / 1000000L);
        GUI.Label(position, "Cache frei:" + (object) num + "MB");
        position.yMin += 30f;
        position.yMax = position.yMin + 30f;
        int spaceOccupied = (int) ((long) Caching.spaceOccupied / 1000000L);
        GUI.Label(position, "Cache belegt:" + (object) spaceOccupied + "MB");
        position.yMin += 30f;
        position.yMax = position.yMin + 30f;
        if (this.m_neueVersion)
            GUI.Label(position, "Neue Version des Assets");
        else
            GUI.Label(position, "Alte Version des Assets");
    }
}
