/*
 * Types text into the upper field of the Verschluesseln scene, checks the code shown, copies it
 * with the button and decodes the clipboard with Hilfsfunktionen.Entschl.
 */
using UnityEngine;
using Xunit;

public class VerschluesselnTests
{
	[Fact]
	public void Getippter_Text_gibt_seinen_Code_der_Knopf_kopiert_ihn_und_Entschl_gibt_den_Text_zurueck()
	{
		using (Sitzung sitzung = new Sitzung("Verschluesseln"))
		{
			// Das obere Feld antippen und tippen: H 72+12 -> 084 -> 408, i -> 711, Leerzeichen -> 404,
			// ä 228+12 -> 240 -> 024, ? -> 507.
			sitzung.Befehle("tap 640 85", "type Hi ä?");
			Assert.Contains("textfield \"408711404024507\" @ 440,110", sitzung.Bildschirm);

			string ausgabe = sitzung.Befehle("click Code in Zwischenablage");
			Assert.Contains("clipboard: 408711404024507", ausgabe);
			Assert.Equal("408711404024507", Host.Clipboard);
			// The round trip restores the umlaut, the space and the question mark, so for these
			// characters the code decodes back to the typed text.
			Assert.Equal("Hi ä?", Hilfsfunktionen.Entschl(Host.Clipboard));
		}
	}
}
