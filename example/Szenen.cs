using System;
using UnityEngine;

/// <summary>
/// Baut die Szenen so, wie der Unity-Player sie aus dem Projekt laden würde: die Objekte, die die
/// Skripte über ihren Namen suchen, mit den Werten aus dem Inspector. Grafik, Schrift und Ton sind
/// leere Platzhalter. Prefabs sind inaktive Objekte, die Instantiate kopiert; als Assets überleben
/// sie jeden Szenenwechsel.
/// </summary>
public static class Szenen
{
	// Abstand der Felder auf dem Brett in Welteinheiten. Ein Chip fällt 2,5 Einheiten pro Sekunde.
	public const float Feldabstand = 0.5f;

	static GameObject tokenPrefab;
	static GameObject datenpackPrefab;
	static GameObject ladePrefab;
	static GameObject highscorePrefab;
	static GameObject chipRot;
	static GameObject chipGelb;
	static GameObject chipBlau;
	static GameObject chipStern;

	public static void Anmelden()
	{
		Host.RegisterScene("G4_Ingame", BaueMenue);
		Host.RegisterScene("FourCoins", BaueSpiel);
		Host.RegisterScene("Verschluesseln", BaueVerschluesseln);
	}

	static Texture2D Bild(string name)
	{
		Texture2D bild = new Texture2D(1, 1);
		bild.name = name;
		return bild;
	}

	static Texture2D[] Bilder(string name, int anzahl)
	{
		Texture2D[] bilder = new Texture2D[anzahl];
		for (int i = 0; i < anzahl; i++) { bilder[i] = Bild(name + i); }
		return bilder;
	}

	static AudioClip Ton(string name, float laenge)
	{
		return AudioClip.Create(name, (int)(laenge * 44100), 1, 44100, false);
	}

	static GameObject Prefab(string name)
	{
		GameObject objekt = new GameObject(name);
		objekt.active = false;
		UnityEngine.Object.DontDestroyOnLoad(objekt);
		return objekt;
	}

	/// <summary>
	/// Legt die Prefabs einmal an, und nach Host.Reset, das auch sie zerstört, noch einmal.
	/// </summary>
	static void Prefabs()
	{
		if (tokenPrefab != null) { return; }

		ladePrefab = Prefab("LoadingBox");
		ladePrefab.AddComponent<Ladeelement>().LadeGrafik = Bild("Ladegrafik");

		highscorePrefab = Prefab("HighscoreBox");
		highscorePrefab.AddComponent<Highscoreelement>();

		tokenPrefab = Prefab("GUITokenObject");
		GUIToken token = tokenPrefab.AddComponent<GUIToken>();
		token.IWIcon = Bilder("IWIcon", 18);
		token.IWIcon_hover = Bilder("IWIcon_hover", 18);
		token.IWAvatar = Bilder("IWAvatar", 3);
		token.IWPopUp = Bilder("IWPopUp", 4);
		token.IWLadebalkenLadeBalken = Bilder("IWLadebalken", 11);
		token.Ladegrafik = Bilder("Ladegrafik", 4);
		foreach (System.Reflection.FieldInfo feld in typeof(GUIToken).GetFields())
		{
			if (feld.FieldType == typeof(Texture2D)) { feld.SetValue(token, Bild(feld.Name)); }
			if (feld.FieldType == typeof(Font)) { feld.SetValue(token, new Font(feld.Name)); }
		}
		token.loadingBox = ladePrefab;
		token.highscoreBox = highscorePrefab;

		datenpackPrefab = Prefab("Datenpack");
		datenpackPrefab.AddComponent<Datenpack>();
		datenpackPrefab.AddComponent<G4Sprache>();

		chipRot = ChipPrefab("ChipRot", "R").gameObject;
		chipGelb = ChipPrefab("ChipGelb", "Y").gameObject;
		chipBlau = Prefab("Chipblocker");
		chipBlau.AddComponent<Chipblocker>();
		chipBlau.AddComponent<Chipfarbe>().Zeichen = "#";
		chipStern = Prefab("SpeziallChip");
		chipStern.AddComponent<SpeziallChip>();
		chipStern.AddComponent<Chipfarbe>().Zeichen = "*";
	}

	static Chip ChipPrefab(string name, string zeichen)
	{
		GameObject objekt = Prefab(name);
		objekt.AddComponent<Chipfarbe>().Zeichen = zeichen;
		return objekt.AddComponent<Chip>();
	}

	/// <summary>
	/// Der Startton, der über Szenenwechsel hinweg weiterläuft: nur einmal anlegen.
	/// </summary>
	static void StartSound()
	{
		if (GameObject.Find("StartSoundNeu") != null) { return; }
		GameObject startSound = new GameObject("StartSoundNeu");
		AudioSource quelle = startSound.AddComponent<AudioSource>();
		quelle.clip = Ton("Titelmusik", 60f);
		quelle.volume = 0.4f;
		startSound.AddComponent<StartSoundScript>();
	}

	static void BaueMenue()
	{
		Prefabs();
		StartSound();

		GameObject werbeBox = new GameObject("WerbeBox");
		werbeBox.AddComponent<Werbung>();

		GameObject main = new GameObject("_Main");
		Menue menue = main.AddComponent<Menue>();
		menue.Datenpack = datenpackPrefab;
		menue.guiTokenPref = tokenPrefab;
		menue.Hilfe = Bild("Hilfe");
		// Highscoreliste sucht die Sprache auf "_Main".
		main.AddComponent<G4Sprache>();
	}

	static void BaueVerschluesseln()
	{
		Prefabs();
		if (GameObject.Find("GUITokenObject") == null)
		{
			GameObject token = (GameObject)UnityEngine.Object.Instantiate(tokenPrefab);
			token.name = "GUITokenObject";
		}
		new GameObject("Verschluesseln").AddComponent<Verschluesseln>();
	}

	static void BaueSpiel()
	{
		Prefabs();

		// Kamera von vorn auf das Brett, das in der x-y-Ebene steht (Spalten nach rechts, Zeilen
		// nach oben). Die neun Kamerapunkte liegen alle vor dem Brett.
		GameObject kamera = new GameObject("Main Camera");
		kamera.transform.position = new Vector3(0f, 1.9f, -10f);
		Camera cam = kamera.AddComponent<Camera>();
		cam.orthographicSize = 2.6f;
		CameraToggle toggle = kamera.AddComponent<CameraToggle>();
		for (int i = 0; i < 9; i++)
		{
			toggle.CameraPunkt[i] = new GameObject("CameraPunkt" + i);
			toggle.CameraPunkt[i].transform.position = new Vector3(0f, 1.9f, -10f);
		}

		GameObject netz = new GameObject("G4NetzwerkObjekt");
		PhotonView view = netz.AddComponent<PhotonView>();
		netz.AddComponent<GameLogicNet>();
		netz.AddComponent<G4RandomMatchmaker>();

		new GameObject("ChipSammeler");
		new GameObject("polySurface108");

		GameObject audio = new GameObject("Audio");
		audio.AddComponent<AudioSource>();

		// Die 72 Felder mit der Nummerierung, die Spielbrett.Raster liest: Spalte 0 ab 56, Spalte
		// 8 ab 64, die Spalten 1 bis 7 zeilenweise ab 0.
		GameObject feld = new GameObject("Feld");
		Spielbrett spielbrett = feld.AddComponent<Spielbrett>();
		for (int spalte = 0; spalte < 9; spalte++)
		{
			for (int zeile = 0; zeile < 8; zeile++)
			{
				int index;
				if (spalte == 0) { index = 56 + zeile; }
				else if (spalte == 8) { index = 64 + zeile; }
				else { index = (spalte - 1) + 7 * zeile; }
				GameObject zelle = new GameObject("Zelle" + index);
				zelle.transform.position = FeldPosition(zeile, spalte);
				zelle.transform.parent = feld.transform;
				BoxCollider box = zelle.AddComponent<BoxCollider>();
				box.size = new Vector3(Feldabstand, Feldabstand, 0.05f);
				Raster raster = zelle.AddComponent<Raster>();
				raster.ZeilenNummer = zeile;
				raster.SpaltenNummer = spalte;
				spielbrett.SpielfelderObjekt[index] = zelle;
			}
		}

		GameObject bot = new GameObject("Bot");
		bot.AddComponent<G4Bot>();
		G4KnowledgeBase wissen = bot.AddComponent<G4KnowledgeBase>();
		wissen.raster = bot.AddComponent<G4Raster>();
		for (int zeile = 0; zeile < 8; zeile++)
		{
			wissen.raster.raster[zeile] = bot.AddComponent<G4RasterRow>();
		}

		GameObject main = new GameObject("_Main");
		G4GameLogic logik = main.AddComponent<G4GameLogic>();
		G4Steuerung steuerung = main.AddComponent<G4Steuerung>();
		logik.ChipRot = chipRot;
		logik.ChipGelb = chipGelb;
		logik.ChipBlau = chipBlau;
		logik.SpeziallChip = chipStern;
		logik.Datenpack = datenpackPrefab;
		logik.GUITokenObject = tokenPrefab;
		logik.myPhotonView = view;
		steuerung.myPhotonView = view;
		steuerung.spielbrett = spielbrett;
		// Im Inspector gesetzt: ohne sie beginnt die erste Runde nie.
		logik.RandomChipErzeugen = true;
		logik.Hilfe = Bild("Hilfe");
		logik.headerTexture = Bild("Header");
		logik.bottomTexture = Bild("Bottom");
		logik.Sound_Fallen = Ton("Fallen", 0.4f);
		logik.Sound_auf = Ton("Auf", 0.6f);
		logik.Sound_VFallen = Ton("VFallen", 0.3f);
		logik.Sound_Zeit = Ton("Zeit", 0.5f);
		logik.Sound_Stern = Ton("Stern", 0.8f);
		logik.Sound_Start = Ton("Start", 1.0f);
		// Die Einwurfpunkte über den neun Spalten.
		for (int spalte = 0; spalte < 9; spalte++)
		{
			logik.Spaltenpunkte[spalte] = new GameObject("Spaltenpunkt" + spalte);
			logik.Spaltenpunkte[spalte].transform.position = FeldPosition(8, spalte);
		}
	}

	/// <summary>
	/// Weltposition einer Zelle: Spalte 4 in der Mitte, Zeile 0 unten auf Höhe 0.
	/// </summary>
	public static Vector3 FeldPosition(int zeile, int spalte)
	{
		return new Vector3((spalte - 4) * Feldabstand, zeile * Feldabstand, 0f);
	}
}

/// <summary>
/// Steht für das Material eines Chip-Prefabs: der Wirt zeigt den Chip mit diesem Zeichen an.
/// </summary>
public class Chipfarbe : MonoBehaviour
{
	public string Zeichen;
}
