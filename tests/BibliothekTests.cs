/*
 * xUnit tests that check the game's helper functions and GUI widgets by running them on the
 * stubbed player loop. Each test works inside a using block of Sitzung, which is built either with
 * a scene name or, in two tests, without one and then signed in with Anmelden. Widgets are drawn
 * by handing a callback to a Zeichner on a new GameObject, whose OnGUI calls it. Mouse and key
 * input is queued on Host and takes effect in the next Host.Frame or Host.Run. Results are read
 * from Host.Drawn, which holds only the latest Repaint, and from the values and counters the
 * callbacks keep.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// Ruft in OnGUI, was der Test zeichnen lässt, wie ein Bildschirm des Spiels seine Steuerelemente.
/// </summary>
public class Zeichner : MonoBehaviour
{
	/// <summary>
	/// Runs on every OnGUI pass, which Host.Frame makes once per queued input event and once more
	/// for Repaint. A callback that counts or assigns can therefore run several times in one frame.
	/// </summary>
	public Action Malen;
	void OnGUI() { Malen(); }
}

public class BibliothekTests
{
	// Ein Feld, das gestreckt (1280x720 statt 1920x1080) wie ungestreckt den Punkt P enthält.
	static readonly Rect R = new Rect(30, 250, 300, 200);
	/// <summary>
	/// P lies in R at 1920x1080, where R spans x 30..330 and y 250..450. Scaled by 2/3 to 1280x720,
	/// R spans x 20..220 and y about 166.7..300, so P (100, 280) is inside both.
	/// </summary>
	const float Px = 100, Py = 280;

	/// <summary>
	/// Adds a new Testbild object on each call, then runs one frame. Host.Frame calls Start before
	/// it collects the behaviours that have OnGUI, so the first drawing is already in Host.Drawn
	/// when this returns.
	/// </summary>
	static void Malen(Action malen)
	{
		new GameObject("Testbild").AddComponent<Zeichner>().Malen = malen;
		Host.Frame();
	}

	/// <summary>
	/// Queues the move and runs a frame, so the Repaint in that frame shows any hover state at the
	/// new point.
	/// </summary>
	static void Zeige(float x, float y) { Host.MouseMove(x, y); Host.Frame(); }
	/// <summary>
	/// Down and up go into the same frame, and OnGUI runs for each in order. GUI.gehalten is true
	/// on the MouseDown pass and false again on the MouseUp pass.
	/// </summary>
	static void Klick(float x, float y) { Host.MouseDown(x, y); Host.MouseUp(x, y); Host.Frame(); }
	/// <summary>
	/// Find gives the first match or null. Host.Frame replaces Drawn each frame, so null means the
	/// item was not drawn in the latest Repaint.
	/// </summary>
	static DrawCommand Bild(string textur) { return Host.Drawn.Find(d => d.Texture == textur); }
	static DrawCommand Text(string text) { return Host.Drawn.Find(d => d.Text == text); }

	[Fact]
	public void FormatGTZ_setzt_Tausenderpunkte_auch_mit_Vorzeichen_Zusatz_und_Komma()
	{
		// With the default group size of 3, "#,0" turns 1234567 into 1.234.567 and -1234 into
		// -1.234.
		NumberFormatInfo punkte = new NumberFormatInfo { NumberGroupSeparator = ".", NegativeSign = "-" };
		for (int laenge = 1; laenge <= 12; laenge++)
		{
			// Prefixes of 1 to 12 digits cover every grouping position. Each is checked with and
			// without a minus sign, with a two-letter suffix kept as it is, and with a decimal
			// part whose point comes out as a comma.
			string ziffern = "123456789012".Substring(0, laenge);
			foreach (string vorzeichen in new string[] { "", "-" })
			{
				string soll = long.Parse(vorzeichen + ziffern).ToString("#,0", punkte);
				Assert.Equal(soll, Hilfsfunktionen.FormatGTZ(vorzeichen + ziffern));
				Assert.Equal(soll + "ab", Hilfsfunktionen.FormatGTZ(vorzeichen + ziffern + "ab", 2));
				Assert.Equal(soll + ",56", Hilfsfunktionen.FormatGTZ(vorzeichen + ziffern + ".56", 0, true));
			}
		}
		// int.MinValue has no positive int counterpart, so the int overload is checked at this
		// edge.
		Assert.Equal("-2.147.483.648", Hilfsfunktionen.FormatGTZ(int.MinValue));
	}

	[Fact]
	public void SaveText_macht_Sonderzeichen_zu_Buchstaben_und_wieder_zurueck()
	{
		// Has every kind of punctuation the round trip must survive. The stored form may contain
		// only ASCII letters and digits.
		string text = "Wer? Ich! (a-b_c): 1.5; #<>*$&|%/";
		string gespeichert = Hilfsfunktionen.prepareSaveText(text);
		Assert.Matches("^[A-Za-z0-9]+$", gespeichert);
		Assert.Equal(text, Hilfsfunktionen.readSaveText(gespeichert));
	}

	[Fact]
	public void MausRect_rechnet_von_1920x1080_auf_den_Bildschirm_um_MausRectohne_nicht()
	{
		using (new Sitzung("Verschluesseln"))
		{
			// Halbe Breite, volle Höhe: (400,400,200,200) liegt gestreckt bei x 200..300, y 400..600.
			Screen.SetResolution(960, 1080, false);
			Rect r = new Rect(400, 400, 200, 200);
			// At 960x1080 the x scale is 0.5 and the y scale is 1. The point (250, 420) is inside
			// the stretched span x 200..300 but not inside the plain span x 400..600.
			Zeige(250, 420);
			Assert.True(Hilfsfunktionen.MausRect(r));
			Assert.False(Hilfsfunktionen.MausRectohne(r));
			Zeige(500, 420);
			Assert.False(Hilfsfunktionen.MausRect(r));
			Assert.True(Hilfsfunktionen.MausRectohne(r));
			// y 650 lies outside 400..600 whether or not the rect is stretched.
			Zeige(500, 650);
			Assert.False(Hilfsfunktionen.MausRectohne(r));
		}
	}

	[Fact]
	public void KlickLabel_zeigt_Auswahl_und_Punkt_und_meldet_den_Klick()
	{
		using (new Sitzung("Verschluesseln"))
		{
			IWKlickLabel label = new IWKlickLabel { m_Groesse = R, m_Text = "Los", mit_Punkt = true, m_selektiert = true, m_Fontgr = 5 };
			int klicks = 0;
			Font schrift = null;
			// The font is read right after Paint, so it shows the skin state that Paint leaves
			// behind.
			Malen(() => { if (label.Paint()) { klicks++; } schrift = GUI.skin.button.font; });
			// Die Schriftgröße gilt dem Knopf, der den Text zeichnet, nicht den Labels danach.
			Assert.Equal("font32", schrift.name);
			Assert.NotEqual("font32", GUI.skin.label.font?.name);
			// The selection image reaches 8 px left of R (30 - 8 = 22) and is 8 px wider (300 + 8
			// = 308). The dot sits at that same left edge, 2 px below the top.
			Assert.Equal(new Rect(22, 250, 308, 200), Bild("KlickLabelSel").Rect);
			Assert.Equal(new Rect(22, 252, 12, 12), Bild("Punkt").Rect);
			Assert.Equal("Button", Text("Los").Kind);
			Zeige(Px, Py);
			Assert.NotNull(Bild("Punkt_h"));
			Klick(Px, Py);
			// (1000, 600) lies outside R, stretched or not, so only the first click may count.
			Klick(1000, 600);
			Assert.Equal(1, klicks);
		}
	}

	[Fact]
	public void BildButton_zeigt_sein_Bild_und_zaehlt_schon_das_Druecken()
	{
		using (new Sitzung("Verschluesseln"))
		{
			IWBildButton knopf = new IWBildButton { m_Groesse = R, m_Bild = new Texture2D(1, 1) { name = "Bild" }, m_selektiert = true };
			int klicks = 0;
			Malen(() => { if (knopf.Paint()) { klicks++; } });
			Assert.Equal("Button", Bild("Bild").Kind);
			// With m_selektiert set, the selected background is still on the shared button style
			// after the frame.
			Assert.Equal("IWButtonBG_sel_BG", GUI.skin.button.normal.background.name);
			// Only MouseDown is queued, with no MouseUp. The count still rises for the press
			// inside R, so the button reports on press.
			Host.MouseDown(1000, 600);
			Host.Frame();
			Assert.Equal(0, klicks);
			Host.MouseDown(Px, Py);
			Host.Frame();
			Assert.Equal(1, klicks);
		}
	}

	[Fact]
	public void Menuepunkte_zeigen_Text_oder_Bild_mit_Hover_und_Auswahl()
	{
		using (new Sitzung("Verschluesseln"))
		{
			IWBaumenuepunkt baum = new IWBaumenuepunkt { m_Groesse = new Rect(600, 500, 200, 40), m_Text = "Regeln" };
			IWUntermenuepunkt unter = new IWUntermenuepunkt { m_Groesse = R, m_Grafik = new Texture2D(1, 1) { name = "Grafik" }, m_Grafik_hover = new Texture2D(1, 1) { name = "Hover" } };
			int klicks = 0;
			Color farbe = Color.black;
			// The colour is read between the two Paints, so it is the tree item's text colour.
			Malen(() => { baum.Paint(); farbe = GUI.skin.button.normal.textColor; if (unter.Paint()) { klicks++; } });
			Assert.Equal("Button", Text("Regeln").Kind);
			Assert.Equal(0.2f, farbe.r);
			Assert.NotNull(Bild("Grafik"));
			baum.m_selektiert = true;
			Zeige(Px, Py);
			// P lies outside the tree item, at x 600..800 plain or 400..533 stretched, so the
			// change to 0.9 comes from m_selektiert and not from hover.
			Assert.Equal(0.9f, farbe.r);
			Assert.NotNull(Bild("Hover"));
			Klick(Px, Py);
			Assert.Equal(1, klicks);
		}
	}

	[Fact]
	public void Balken_zeigen_ihren_Stand()
	{
		using (new Sitzung("Verschluesseln"))
		{
			Rect r = new Rect(100, 400, 200, 20);
			IWProgressbar fortschritt = new IWProgressbar { m_Groesse = r, m_Stand = 30 };
			IWLadebalken laden = new IWLadebalken { m_Groesse = new Rect(400, 100, 200, 20), m_Ladestand = 3 };
			IWProzent prozent = new GameObject("Prozent").AddComponent<IWProzent>();
			prozent.initProzent(200, true);
			Malen(() => { fortschritt.Paint(); laden.Paint(); prozent.paint(new Vector3(700, 0, 300)); });
			Assert.Equal(r, Bild("IWProgressBar").Rect);
			// At 30 of 200 px the background starts 60 px in (100 + 60 = 160) and covers the
			// remaining 140 px.
			Assert.Equal(new Rect(160, 400, 140, 20), Bild("IWProgressBar_BG").Rect);
			Assert.NotNull(Bild("IWProgressBar_Rand"));
			Assert.NotNull(Bild("IWLadebalkenLadeRahmen"));
			Assert.NotNull(Bild("IWLadebalken3"));
			Assert.Equal(new Rect(400, 240, 200, 30), Host.Drawn.Find(d => d.Text != null && d.Text.StartsWith("Cache frei:")).Rect);
			Assert.NotNull(Text("Alte Version des Assets"));
			// The Vector3 gives x = 700 and z = 300, and these become the bar's left and top. Its
			// y is not used for the rect.
			Assert.Equal(new Rect(700, 300, 100, 20), Bild("gruenBalken").Rect);
			Assert.Equal(new Rect(700, 300, 100, 20), Bild("rotBalken").Rect);
			// Steigend: vom Ziel 200 ist noch 50 übrig, also 75 % grün; 999 ändert nichts.
			prozent.updateProzent(50);
			prozent.updateProzent(999);
			fortschritt.m_Stand = 0;
			laden.m_Ladestand = 0;
			// Only a frame is run here. The Testbild drawer from Malen still exists and paints the
			// changed values.
			Host.Frame();
			// The green part is 75 of 100 px, so the red part starts at 700 + 75 = 775 and is 25
			// px wide.
			Assert.Equal(new Rect(775, 300, 25, 20), Bild("rotBalken").Rect);
			// At zero the fill images are not drawn, but the loading frame still is.
			Assert.Null(Bild("IWProgressBar"));
			Assert.Null(Bild("IWLadebalken3"));
			Assert.NotNull(Bild("IWLadebalkenLadeRahmen"));
		}
	}

	[Fact]
	public void RohstoffButton_zeigt_Bild_Anzahl_Namen_und_Klick()
	{
		using (new Sitzung("Verschluesseln"))
		{
			// Twelve icons named Rohstoff0..11. Grafik type 2 shows Rohstoff3, and type 0 shows
			// DummyRohstoffIcon instead of any of these.
			Sitzung.Komponente<GUIToken>("GUITokenObject").IWRohstoffIcon = Enumerable.Range(0, 12).Select(i => new Texture2D(1, 1) { name = "Rohstoff" + i }).ToArray();
			IWRohstoffButton knopf = new IWRohstoffButton { m_Groesse = R, m_Stueck = 7 };
			knopf.setGrafikTyp(2);
			int klicks = 0;
			// The mouse is already over P before the button is drawn for the first time.
			Zeige(Px, Py);
			Malen(() => { if (knopf.Paint()) { klicks++; } knopf.PaintTooltip(); });
			Assert.Equal(R, Bild("Rohstoff3").Rect);
			// The count text is inset by 3 px on the left and 2 px at the top, and shrinks by the
			// same amounts.
			Assert.Equal(new Rect(33, 252, 297, 198), Text("7").Rect);
			// Der Name erscheint erst nach einer Sekunde über dem Bild.
			Host.Run(0.5f);
			Assert.Null(Text("Weichholz"));
			Host.Run(0.6f);
			Assert.NotNull(Text("Weichholz"));
			Klick(Px, Py);
			knopf.m_Klick = true;
			// Two clicks give a single count, and m_Klick is set only between them.
			Klick(Px, Py);
			Assert.Equal(1, klicks);
			knopf.setGrafikTyp(0);
			Host.Frame();
			Assert.NotNull(Bild("DummyRohstoffIcon"));
		}
	}

	[Fact]
	public void SelektFeld_rollt_nur_mit_Ueberrollen_ueber()
	{
		using (new Sitzung("Verschluesseln"))
		{
			// Hoch links bei (30,250), runter rechts bei (210,250), je 60x34.
			IWSelektFeld zahl = new IWSelektFeld { m_Groesse = new Rect(30, 250, 240, 50), m_MaxWert = 9, m_Wert = 9, m_Ueberrolllen = true };
			IWSelektFeld text = new IWSelektFeld { m_Groesse = new Rect(30, 350, 240, 50), m_Typ = 1, m_Ueberrolllen = true };
			text.FuellemitProdZeiten();
			Malen(() => { zahl.Paint(); text.Paint(); });
			// Going up from the maximum 9 wraps to 0 while m_Ueberrolllen is set, and going down
			// from 0 wraps back to 9. With it cleared, going up from 9 stays at 9.
			Klick(60, 267);
			Assert.Equal(0, zahl.m_Wert);
			Assert.NotNull(Text("0"));
			Klick(240, 267);
			Assert.Equal(9, zahl.m_Wert);
			zahl.m_Ueberrolllen = false;
			Klick(60, 267);
			Assert.Equal(9, zahl.m_Wert);
			Klick(240, 367);
			// Going down from the production-time list wraps to its last entry, 1 Tag. Going up
			// from there wraps to the first entry, 5 Min.
			Assert.NotNull(Text("1 Tag"));
			Klick(60, 367);
			Assert.NotNull(Text("5 Min."));
		}
	}

	[Fact]
	public void Textfeld_filtert_Sonderzeichen_und_kappt_die_Laenge()
	{
		using (new Sitzung("Verschluesseln"))
		{
			IWTextfeld knapp = new IWTextfeld { m_Groesse = new Rect(30, 250, 300, 30), m_MaxZeichen = 5 };
			IWTextfeld frei = new IWTextfeld { m_Groesse = new Rect(30, 300, 300, 30), m_mitSonderzeichen = true };
			string a = string.Empty, b = string.Empty;
			// Each pass feeds the returned text back in, so typed characters accumulate across
			// passes and frames.
			Malen(() => { a = knapp.Paint(a); b = frei.Paint(b); });
			// The click focuses the first field before typing. Each character of Type arrives as
			// its own KeyDown event in the next frame.
			Klick(100, 265);
			Host.Type("a.b,c*d<e>f:g;h#");
			Host.Frame();
			Klick(100, 315);
			Host.Type("1.5;#");
			Host.Frame();
			// The punctuation is dropped and the remaining letters are cut to m_MaxZeichen:
			// abcdefgh becomes abcde.
			Assert.Equal("abcde", a);
			Assert.Equal("1.5;#", b);
		}
	}

	[Fact]
	public void SoundScript_spielt_seine_Stuecke_nacheinander()
	{
		using (new Sitzung("Verschluesseln"))
		{
			GameObject objekt = new GameObject("Musik");
			SoundScript musik = objekt.AddComponent<SoundScript>();
			musik.asource = objekt.AddComponent<AudioSource>();
			// Clips of 4, 5 and 2 seconds at 44100 samples per second.
			musik.SoundArray = new float[] { 4f, 5f, 2f }.Select(s => AudioClip.Create("Stueck" + s, (int)(s * 44100), 1, 44100, false)).ToArray();
			List<float> anfaenge = new List<float>();
			List<AudioClip> stuecke = new List<AudioClip>();
			bool spielte = false;
			float beginn = Time.time;
			for (int i = 0; i < 2000; i++)
			{
				Host.Frame();
				// A start is recorded when playback begins or when the clip changes while it is
				// still playing.
				if (musik.asource.isPlaying && (!spielte || musik.asource.clip != stuecke.Last()))
				{
					anfaenge.Add(Time.time);
					stuecke.Add(musik.asource.clip);
				}
				spielte = musik.asource.isPlaying;
			}
			Assert.True(anfaenge.Count >= 5 && anfaenge[0] - beginn < 0.05f);
			for (int i = 1; i < anfaenge.Count; i++)
			{
				// Alle 3 s wird nachgesehen; ein neues Stück erst, wenn das letzte zu Ende ist.
				float abstand = anfaenge[i] - anfaenge[i - 1];
				// Each start comes no earlier than 0.01 s before the previous clip ends, and at
				// most 3 s after that end.
				Assert.InRange(abstand - stuecke[i - 1].length, -0.01f, 3f);
				Assert.InRange(Math.IEEERemainder(anfaenge[i] - anfaenge[0], 3), -0.01, 0.01);
			}
			// All three clips are played during the 2000 frames.
			Assert.Equal(3, stuecke.Distinct().Count());
		}
	}

	[Fact]
	public void CameraToggle_stellt_die_Kamera_nach_dem_Seitenverhaeltnis()
	{
		using (Sitzung sitzung = new Sitzung())
		{
			sitzung.Anmelden("Anna");
			sitzung.Befehle("click Zwei Spieler", "wait 1");
			Assert.Equal("FourCoins", Host.LoadedScene);
			CameraToggle kamera = Sitzung.Komponente<CameraToggle>("Main Camera");
			// Point i has x = i, so the camera's x after a frame gives the index of the point it
			// chose.
			for (int i = 0; i < 9; i++) { kamera.CameraPunktPos[i] = new Vector3(i, 1.9f, -10f); }
			// Breite, Höhe, Kamerapunkt: 0,9 -> Modus 7, 0,7 -> 8 ... 0,4 -> 11; quer und niedrig 12 und 13.
			int[,] faelle = { { 900, 1000, 2 }, { 700, 1000, 3 }, { 620, 1000, 4 }, { 550, 1000, 5 }, { 400, 1000, 6 }, { 800, 480, 7 }, { 480, 300, 8 }, { 1000, 1000, 1 }, { 1280, 720, 1 } };
			for (int i = 0; i < faelle.GetLength(0); i++)
			{
				// x is reset to -1 before each case, so a value left over from an earlier case
				// cannot pass.
				kamera.transform.position = new Vector3(-1f, 0f, 0f);
				Screen.SetResolution(faelle[i, 0], faelle[i, 1], false);
				Host.Frame();
				// For example, 900x1000 must choose point 2, and both 1000x1000 and 1280x720 must
				// choose point 1.
				Assert.Equal(faelle[i, 2], kamera.transform.position.x);
			}
		}
	}

	[Fact]
	public void Ladeelement_zeigt_und_schliesst_den_Ladedialog()
	{
		using (Sitzung sitzung = new Sitzung())
		{
			sitzung.Anmelden("Anna");
			Ladeelement laden = Sitzung.Komponente<Ladeelement>("LoadingBox");
			laden.Laden = true;
			string ausgabe = sitzung.Befehle("wait 1");
			// Split leaves one more piece than there are matches. The progress line must appear
			// exactly once during the second, so the dialog is opened once and not on every frame.
			Assert.Equal(1, ausgabe.Split("progress \"Laden\" \"Bitte warten ...\"").Length - 1);
			Assert.Equal("progress", EtceteraAndroid.OpenDialog.Kind);
			laden.Laden = false;
			Assert.Contains("progress hidden", sitzung.Befehle("wait 1"));
			Assert.Null(EtceteraAndroid.OpenDialog);
		}
	}

	[Fact]
	public void Mobclix_Test_zeigt_sein_Banner_unten_in_der_Mitte()
	{
		using (new Sitzung("Verschluesseln"))
		{
			Screen.SetResolution(1024, 600, false);
			new GameObject("Mobclix").AddComponent<Mobclix_Test>().Banner = new Texture2D(320, 50) { name = "Banner" };
			Host.Frame();
			Host.Frame();
			// Horizontally centred: (1024 - 320) / 2 = 352. Flush with the bottom: 600 - 50 = 550.
			Assert.Equal(new Rect(352, 550, 320, 50), Bild("Banner").Rect);
		}
	}
}
