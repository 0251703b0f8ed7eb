/*
 * Static helpers for a Unity game: they convert 0–255 color channels to 0–1 floats, escape and
 * restore punctuation in save strings, and test whether the mouse or a touch point lies inside a
 * GUI rectangle. Others insert dot thousands separators into number strings, apply fog and quality
 * presets from a 0–5 level, and turn text into digit strings and back. The methods share no state.
 * Each works only on its arguments and on Unity's global Screen, Input, RenderSettings and
 * QualitySettings. prepareSaveText/readSaveText and Verschl/Entschl are inverse pairs, so a string
 * written with one must be read back with its partner.
 */
using UnityEngine;
using System;

/// <summary>
/// Declared static so its members, including the Right extension method, are called without an
/// instance, either as Hilfsfunktionen.X or as extension calls on strings.
/// </summary>
public static class Hilfsfunktionen
{
    /// <summary>
    /// Maps one 0–255 channel value to Unity's 0–1 color range by float division, e.g. 128 gives
    /// about 0.502. Values outside 0–255 are not clamped and give results below 0 or above 1.
    /// </summary>
    public static float RGBzuFarbe(int RGBWert)
    {
        float Rueckgabe;
        Rueckgabe = RGBWert / 255f;
        return Rueckgabe;
    }

    #region Verschlüsselung

    /// <summary>
    /// Swaps spaces and a fixed list of punctuation marks for letter-only tokens that begin and end
    /// with NET, so none of the listed characters remain. Characters not on the list, such as
    /// commas or quotes, pass unchanged. Because every token is made of letters, a later
    /// replacement never matches inside an earlier token. Null input throws, since Replace is
    /// called on it.
    /// </summary>
    public static string prepareSaveText(string saveText)
    {
        string prepareText = saveText;
        prepareText = prepareText.Replace(" ", "NETLEERNET");
        prepareText = prepareText.Replace("?", "NETFRAGEZEICHENNET");
        prepareText = prepareText.Replace("!", "NETAUSRUFEZEICHENNET");
        prepareText = prepareText.Replace(".", "NETPUNKTNET");
        prepareText = prepareText.Replace(":", "NETDOPPELPUNKTNET");
        prepareText = prepareText.Replace("(", "NETKLAMMERAUFNET");
        prepareText = prepareText.Replace(")", "NETKLAMMERZUNET");
        prepareText = prepareText.Replace("-", "NETBINDESTRICHNET");
        prepareText = prepareText.Replace("_", "NETUNTERSTRICHNET");
        prepareText = prepareText.Replace(":", "NETDOPPELPUNKTNET");
        prepareText = prepareText.Replace(";", "NETSEMIKOLONNET");
        prepareText = prepareText.Replace("#", "NETRAUTENET");
        prepareText = prepareText.Replace("<", "NETKLEINERNET");
        prepareText = prepareText.Replace(">", "NETGROESSERNET");
        prepareText = prepareText.Replace("*", "NETSTERNNET");
        prepareText = prepareText.Replace("$", "NETDOLLARNET");
        prepareText = prepareText.Replace("&", "NETUNDNET");
        prepareText = prepareText.Replace("|", "NETSTRICHNET");
        prepareText = prepareText.Replace("%", "NETPROZENTNET");
        prepareText = prepareText.Replace("/", "NETSLASHNET");

        return prepareText;
    }

    /// <summary>
    /// Reverses prepareSaveText by turning each token back into its character. Each Replace runs
    /// over the whole result of the previous one. Any NET...NET letter sequence that was already in
    /// the original text is also turned into punctuation, so such text does not come back
    /// unchanged.
    /// </summary>
    public static string readSaveText(string loadString)
    {
        string loadText = loadString;
        loadText = loadText.Replace("NETLEERNET", " ");
        loadText = loadText.Replace("NETFRAGEZEICHENNET", "?");
        loadText = loadText.Replace("NETAUSRUFEZEICHENNET", "!");
        loadText = loadText.Replace("NETPUNKTNET", ".");
        loadText = loadText.Replace("NETDOPPELPUNKTNET", ":");
        loadText = loadText.Replace("NETKLAMMERAUFNET", "(");
        loadText = loadText.Replace("NETKLAMMERZUNET", ")");
        loadText = loadText.Replace("NETBINDESTRICHNET", "-");
        loadText = loadText.Replace("NETUNTERSTRICHNET", "_");
        loadText = loadText.Replace("NETDOPPELPUNKTNET", ":");
        loadText = loadText.Replace("NETSEMIKOLONNET", ";");
        loadText = loadText.Replace("NETRAUTENET", "#");
        loadText = loadText.Replace("NETKLEINERNET", "<");
        loadText = loadText.Replace("NETGROESSERNET", ">");
        loadText = loadText.Replace("NETSTERNNET", "*");
        loadText = loadText.Replace("NETDOLLARNET", "$");
        loadText = loadText.Replace("NETUNDNET", "&");
        loadText = loadText.Replace("NETSTRICHNET", "|");
        loadText = loadText.Replace("NETPROZENTNET", "%");
        loadText = loadText.Replace("NETSLASHNET", "/");

        return loadText;
    }

    #endregion Verschlüsselung

    #region Mausrect und Fingerrect
    // Funktion zum Prüfen ob Maus auf Rechteck steht
    // Aufruf:      if( Hilfsfunktionen.MausRect( NEW Rect(15,50,35,46) ) ){}
    public static bool MausRect(Rect r)
    {
        // Scale factors from the GUIToken reference layout to the current screen. fBreitenFaktor
        // is built from heights and applied to y and height; fHoehenFaktor is built from widths
        // and applied to x and width. With an 800x480 reference on a 1600x960 screen both are 2,
        // so Rect(15,50,35,46) becomes (30,100,70,92).
        float fBreitenFaktor = Screen.height / GUIToken.native_height;
        float fHoehenFaktor = Screen.width / GUIToken.native_width;

        float fMausX = Input.mousePosition.x;
        // Input.mousePosition counts y upward from the bottom edge while GUI rects count downward
        // from the top, so y is flipped. On a 960-pixel screen, a mouse at y=900 gives 60.
        float fMausY = Mathf.Abs(Input.mousePosition.y - Screen.height);
        Rect rReal = new Rect();
        rReal.x = r.x * fHoehenFaktor;
        rReal.y = r.y * fBreitenFaktor;
        rReal.width = r.width * fHoehenFaktor;
        rReal.height = r.height * fBreitenFaktor;

        // Comparisons are strict, so a point exactly on an edge counts as outside.
        if (fMausX > rReal.x && fMausX < rReal.x + rReal.width)
            if (fMausY > rReal.y && fMausY < rReal.y + rReal.height)
                return true;

        return false;
    }

    /// <summary>
    /// Same hit test as MausRect but for a given touch position and without scaling. r must already
    /// be in screen pixels with a top-left origin; only the touch y is flipped.
    /// </summary>
    public static bool FingerRectohne(Vector2 FingerRect, Rect r)
    {
        Rect rReal = new Rect();

        float fFingerX = FingerRect.x;
        float fFingerY = Mathf.Abs(FingerRect.y - Screen.height);

        rReal.x = r.x;
        rReal.y = r.y;
        rReal.width = r.width;
        rReal.height = r.height;

        if (fFingerX > rReal.x && fFingerX < rReal.x + rReal.width)
            if (fFingerY > rReal.y && fFingerY < rReal.y + rReal.height)
                return true;

        return false;
    }

    /// <summary>
    /// Unscaled variant of MausRect: r is compared in raw screen pixels against the flipped mouse
    /// position, with the same strict edge rule.
    /// </summary>
    public static bool MausRectohne(Rect r)
    {
        Rect rReal = new Rect();

        float fMausX = Input.mousePosition.x;
        float fMausY = Mathf.Abs(Input.mousePosition.y - Screen.height);

        rReal.x = r.x;
        rReal.y = r.y;
        rReal.width = r.width;
        rReal.height = r.height;

        if (fMausX > rReal.x && fMausX < rReal.x + rReal.width)
            if (fMausY > rReal.y && fMausY < rReal.y + rReal.height)
                return true;

        return false;
    }
    #endregion Mausrect und Fingerrect

    #region Anpassung Zahl
    /// <summary>
    /// Integer overload: formats the decimal text of the number, so 1234567 becomes "1.234.567".
    /// </summary>
    public static string FormatGTZ(int Text, int zusatzzeichen = 0, bool Kommazahl = false)
    {
        string sGTZ = Text.ToString();
        string erg = FormatGTZ(sGTZ, zusatzzeichen, Kommazahl);

        return erg;
    }

    /// <summary>
    /// Keeps the last 3 + zusatzzeichen characters as one tail and puts a dot before it and between
    /// each earlier group of three digits, so zusatzzeichen covers trailing characters such as a
    /// comma and decimals. Each branch matches one exact length, 4 to 12 digits plus zusatzzeichen,
    /// one more with a leading minus. Any other length, including numbers under four digits,
    /// returns the text unchanged. An empty string throws at Substring(0, 1).
    /// </summary>
    public static string FormatGTZ(string Text, int zusatzzeichen = 0, bool Kommazahl = false)
    {
        string erg;
        if (!Kommazahl)
        {
            // Unsigned case. For example, "12345,67" with zusatzzeichen 3 has length 8 and becomes
            // "12" + "." + "345,67".
            if (Text.Substring(0, 1) != "-")
            {
                if (Text.Length == 4 + zusatzzeichen)
                    erg = Text.Substring(0, 1) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 5 + zusatzzeichen)
                    erg = Text.Substring(0, 2) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 6 + zusatzzeichen)
                    erg = Text.Substring(0, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 7 + zusatzzeichen)
                    erg = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 8 + zusatzzeichen)
                    erg = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 9 + zusatzzeichen)
                    erg = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 10 + zusatzzeichen)
                    erg = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 11 + zusatzzeichen)
                    erg = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 12 + zusatzzeichen)
                    erg = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else
                    erg = Text;
            }
            else
            {
                // With a leading minus every expected length is one greater. The sign is added
                // back and digits are read from index 1, so "-1234" gives "-1.234".
                if (Text.Length == 5 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 1) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 6 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 2) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 7 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 8 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 9 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 10 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 11 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 12 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else if (Text.Length == 13 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Text.Substring(7, 3) + "." + Right(Text, 3 + zusatzzeichen);
                else
                    erg = Text;
            }
        }
        else
        {
            // Decimal mode first turns the point into a comma, then expects three extra tail
            // characters, e.g. a comma and two decimals. "1234.56" becomes "1234,56" (length 7)
            // and is returned as "1.234,56".
            Text = Text.Replace(".", ",");
            // Writes the comma-converted text to the Unity console on every decimal-mode call.
            Debug.Log(Text);
            if (Text.Substring(0, 1) != "-")
            {
                if (Text.Length == 7 + zusatzzeichen)
                    erg = Text.Substring(0, 1) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 8 + zusatzzeichen)
                    erg = Text.Substring(0, 2) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 9 + zusatzzeichen)
                    erg = Text.Substring(0, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 10 + zusatzzeichen)
                    erg = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 11 + zusatzzeichen)
                    erg = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 12 + zusatzzeichen)
                    erg = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 13 + zusatzzeichen)
                    erg = Text.Substring(0, 1) + "." + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 14 + zusatzzeichen)
                    erg = Text.Substring(0, 2) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 15 + zusatzzeichen)
                    erg = Text.Substring(0, 3) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else
                    erg = Text;
            }
            else
            {
                // Negative decimal case, with lengths again one above the unsigned branch.
                // "-1234,56" (length 8) gives "-1.234,56".
                if (Text.Length == 8 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 1) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 9 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 2) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 10 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 11 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 12 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 13 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 14 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 1) + "." + Text.Substring(2, 3) + "." + Text.Substring(5, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 15 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 2) + "." + Text.Substring(3, 3) + "." + Text.Substring(6, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else if (Text.Length == 16 + zusatzzeichen)
                    erg = "-" + Text.Substring(1, 3) + "." + Text.Substring(4, 3) + "." + Text.Substring(7, 3) + "." + Right(Text, 3 + zusatzzeichen + 3);
                else
                    erg = Text;
            }
        }
        return erg;
    }

    /// <summary>
    /// Extension method returning the last length characters. It throws ArgumentOutOfRangeException
    /// if length is negative or longer than the string, which FormatGTZ avoids through its exact
    /// length checks.
    /// </summary>
    public static string Right(this string value, int length)
    {
        return value.Substring(value.Length - length);
    }

    #endregion Anpassung Zahl

    #region Spieleinstellungen
    /// <summary>
    /// Fog stays on for levels 0 to 4 and is switched off only at level 5. Any other value leaves
    /// RenderSettings.fog as it was.
    /// </summary>
    public static void Setze_Nebel(int akt_quali)
    {
        switch (akt_quali)
        {
            case 0:
                RenderSettings.fog = true;
                break;

            case 1:
                RenderSettings.fog = true;
                break;

            case 2:
                RenderSettings.fog = true;
                break;

            case 3:
                RenderSettings.fog = true;
                break;

            case 4:
                RenderSettings.fog = true;
                break;

            case 5:
                RenderSettings.fog = false;
                break;
        }
    }

    /// <summary>
    /// Maps levels 0–5 to Unity's named quality levels, from Fastest up to Fantastic. Values
    /// outside that range change nothing.
    /// </summary>
    public static void Setze_Quality(int akt_quali)
    {
        switch (akt_quali)
        {
            case 0:
                QualitySettings.currentLevel = QualityLevel.Fastest;
                break;

            case 1:
                QualitySettings.currentLevel = QualityLevel.Fast;
                break;

            case 2:
                QualitySettings.currentLevel = QualityLevel.Simple;
                break;

            case 3:
                QualitySettings.currentLevel = QualityLevel.Good;
                break;

            case 4:
                QualitySettings.currentLevel = QualityLevel.Beautiful;
                break;

            case 5:
                QualitySettings.currentLevel = QualityLevel.Fantastic;
                break;
        }
    }
    #endregion Spieleinstellungen

    #region Verschlüsselung

    /// <summary>
    /// Turns each character into three digits: its code plus 12 is padded to three digits, then the
    /// last digit moves to the front. 'A' (65) gives 77, padded "077", output "707". Groups stay
    /// three digits long only while the code plus 12 is below 1000, and Entschl reads fixed
    /// three-digit groups. Empty input returns an empty string.
    /// </summary>
    public static string Verschl(string was)
    {
        string erg = string.Empty;
        string tmp = string.Empty;
        string dtmp = string.Empty;
        int tch = 0;
        
        for (int i = 0; i < was.Length; i++)
        {
            // The implicit char-to-int conversion yields the character's UTF-16 code.
            tch = was[i];
            tch += 12;
            tmp = string.Format("{0:D3}", tch);
            dtmp = tmp.Substring(2, 1) + tmp.Substring(0, 1) + tmp.Substring(1, 1);
            erg += dtmp;
        }
        return erg;
    }

    /// <summary>
    /// Inverse of Verschl: reads the input in three-digit groups, restores their order by taking
    /// positions 1, 2 and 0, subtracts 12 and converts the code back to a character. "707" becomes
    /// "077", then 77, then 65, which is 'A'.
    /// </summary>
    public static string Entschl(string was)
    {
        string erg = string.Empty;
        string tmp = string.Empty;
        string dtmp = string.Empty;
        // was.Length / 3 is integer division, so one or two leftover characters at the end are
        // ignored.
        int max = (int)Mathf.Round(was.Length / 3);

        int pik = 0;

        for (int i = 0; i < max; i++)
        {
            tmp = was.Substring(i * 3 + 1, 1) + was.Substring(i * 3 + 2, 1) + was.Substring(i * 3, 1);
            // int.Parse throws FormatException when a group holds non-digits. Convert.ToChar then
            // throws for a negative code, as from a group that reverses to a value below 12.
            pik = int.Parse(tmp);
            pik -= 12;
            dtmp = Convert.ToChar(pik).ToString();
            erg += dtmp;
        }
        return erg;
    }

    #endregion
}
