/*
 * Draws an invisible click area over m_Groesse from OnGUI. Paint returns true on click, after
 * clearing the current skin's button backgrounds, which affects later buttons too.
 */
using UnityEngine;

public class Klickbereich
{
    public Rect m_Groesse;    
    public bool Paint ()
    {
        Configuration ();
        Texture2D _n_Texture = null;
        if (GUI.Button (m_Groesse, _n_Texture)) {
            return true;
        } else {
            return false;
        }
    }
    void Configuration ()
    {    
        GUI.skin.button.normal.background = null;
        GUI.skin.button.hover.background = null;
        GUI.skin.button.active.background = null;
    }
}
