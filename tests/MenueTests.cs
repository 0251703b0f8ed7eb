/*
 * Starts a default session and checks the main menu: the version label, the six named buttons,
 * exactly six Button draw commands and one admob banner line in the output.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenueTests
{
	[Fact]
	public void Hauptmenue_zeigt_sechs_Knoepfe_und_die_Version()
	{
		using (Sitzung sitzung = new Sitzung())
		{
			string bild = sitzung.Bildschirm;
			Assert.Contains("label \"ver 1.8.2 D\"", bild);
			foreach (string knopf in new string[] { "Zwei Spieler", "Online spielen", "Optionen/Hilfe", "Bestenliste", "Mehr Spiele", "Beenden" })
			{
				Assert.Contains("button \"" + knopf + "\"", bild);
			}
			Assert.Equal(6, Host.Drawn.FindAll(d => d.Kind == "Button").Count);
			Assert.Single(sitzung.Ausgabe.ToString().Split('\n'), zeile => zeile.StartsWith("admob banner "));
			sitzung.Befehle("wait 1");
			// The prompt appears only after a wait; Sitzung.Anmelden answers this same prompt with
			// wait 1 followed by answer OK.
			Assert.Equal("prompt", EtceteraAndroid.OpenDialog.Kind);
		}
	}
}
