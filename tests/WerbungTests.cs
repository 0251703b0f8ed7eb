/*
 * Drives the Mehr Spiele page through the host's draw list. Zeigt looks for a drawn texture by
 * name, and Tippe taps the centre of a draw command. One test loads the page, opens links, changes
 * page and switches language. The other stops the test server to check that the loading box stays
 * open and the menu still works.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// Die Seite der Partnerspiele (Menü "Mehr Spiele").
/// </summary>
public class WerbungTests
{
	/// <summary>
	/// Tapping the centre of the rect lands inside the drawn element whatever its size.
	/// </summary>
	static void Tippe(Sitzung s, DrawCommand ziel)
	{
		s.Wirt.Tippe(ziel.Rect.center.x, ziel.Rect.center.y);
	}

	/// <summary>
	/// Only draw commands of kind Texture count, so text that merely equals the name does not
	/// match.
	/// </summary>
	static bool Zeigt(string bild)
	{
		return Host.Drawn.Any(d => d.Kind == "Texture" && d.Texture == bild);
	}

	[Fact]
	public void Mehr_Spiele_laedt_Banner_oeffnet_Links_blaettert_und_folgt_der_Sprache()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			s.Befehle("wait 1", "click Mehr Spiele");
			Assert.Equal("progress", EtceteraAndroid.OpenDialog.Kind);
			Assert.False(Zeigt("top.png"));

			s.Befehle("wait 1");
			Assert.Null(EtceteraAndroid.OpenDialog);
			Assert.True(Zeigt("top.png"));
			// 12 Spiele, 9 auf der ersten Seite
			Assert.Equal(9, Host.Drawn.Count(d => d.Kind == "Texture" && d.Texture.EndsWith(".png") && d.Texture != "top.png"));
			Assert.False(Zeigt("turmbau.png"));
			Tippe(s, Host.Drawn.Last(d => d.Texture == "pirateninsel.png"));
			Tippe(s, Host.Drawn.Last(d => d.Texture == "top.png"));
			// The links carry the language segment de, which is later compared with en after the
			// language switch.
			Assert.Contains("url: http://www.gamestudio.example/HandySpiele/Spiele/de/pirateninsel.html", s.Ausgabe.ToString());
			Assert.Contains("url: http://www.gamestudio.example/HandySpiele/Spiele/de/index.html", s.Ausgabe.ToString());

			s.Befehle("click >");
			Assert.True(Zeigt("turmbau.png"));
			Assert.False(Zeigt("pirateninsel.png"));
			// After one step forward the > button is gone, so the second page is the last.
			Assert.Null(s.Wirt.Finde(">"));
			s.Befehle("click <");
			Assert.True(Zeigt("pirateninsel.png"));

			// Sprache auf Englisch: die Liste kommt neu, mit den englischen Links
			s.Befehle("click Hauptmenü", "click Optionen/Hilfe", "click Spieleinstellungen");
			DrawCommand sprache = s.Wirt.Finde("Sprache: Deutsch");
			// Matching the rect's y with the language label picks the icon in that row.
			Tippe(s, Host.Drawn.Last(d => d.Texture == "IWIcon16" && d.Rect.y == sprache.Rect.y));
			// Zurück is clicked while the menu is still German; after that the menus use English
			// labels.
			s.Befehle("wait 0.5", "click Zurück", "click Back", "click More games", "wait 1");
			Assert.True(Zeigt("top.png"));
			Tippe(s, Host.Drawn.Last(d => d.Texture == "top.png"));
			Assert.Contains("url: http://www.gamestudio.example/HandySpiele/Spiele/en/index.html", s.Ausgabe.ToString());

			s.Befehle("click Main menu");
			Assert.Contains("button \"Two players\"", s.Bildschirm);
		}
	}

	[Fact]
	public void Ohne_Server_bleibt_die_Ladebox_und_nichts_bricht()
	{
		using (Sitzung s = new Sitzung())
		{
			s.Anmelden("Anna");
			// Die letzte Prüfung sah den Server noch, also öffnet die Seite
			s.Befehle("wait 1");
			// The server is stopped only after the page check, so the page opens but its load
			// fails. Dispose turns the server back on if it stays off.
			Sitzung.ServerAus();
			string aus = s.Befehle("click Mehr Spiele", "wait 3");
			Assert.Contains("log: Werbung nicht geladen", aus);
			Assert.DoesNotContain("error:", aus);
			Assert.Equal("progress", EtceteraAndroid.OpenDialog.Kind);
			Assert.False(Zeigt("top.png"));
			Assert.False(Sitzung.Komponente<Werbung>("WerbeBox").fertig);

			// Escape führt wie Zurück ins Menü und schließt die Ladebox
			s.Befehle("key Escape");
			Assert.Null(EtceteraAndroid.OpenDialog);
			Assert.Contains("button \"Zwei Spieler\"", s.Bildschirm);

			// Zurück geht auch, und mit dem Server lädt der nächste Besuch
			s.Befehle("click Mehr Spiele", "click Hauptmenü");
			Assert.Null(EtceteraAndroid.OpenDialog);
			Sitzung.ServerAn();
			s.Befehle("wait 10", "click Mehr Spiele", "wait 1");
			Assert.True(Zeigt("top.png"));
		}
	}
}
