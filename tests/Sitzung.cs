using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Eine Sitzung des Wirts im Test: frische Einstellungen, der Ersatzserver als Proxy und die
/// Ausgabe des Spiels zum Nachlesen. Der Engine-Ersatz ist statisch, deshalb laufen die Tests
/// nacheinander.
/// </summary>
public class Sitzung : IDisposable
{
	public static readonly Spieleserver Server = new Spieleserver();
	public static readonly string ServerDatei = Path.GetTempFileName();
	static int serverPort;
	static bool serverLaeuft;

	public readonly Gastgeber Wirt;
	public readonly StringWriter Ausgabe = new StringWriter();
	public readonly string Einstellungen;

	static Sitzung()
	{
		File.Delete(ServerDatei);
		Server.Start(0, ServerDatei);
		serverPort = Server.Port;
		serverLaeuft = true;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + serverPort);
	}

	/// <summary>
	/// Startet die Szene. Einstellungen aus einer früheren Sitzung lassen sich weitergeben, um einen
	/// Neustart zu prüfen.
	/// </summary>
	public Sitzung(string szene = "G4_Ingame", string einstellungen = null)
	{
		Einstellungen = einstellungen ?? Path.GetTempFileName();
		if (einstellungen == null) { File.Delete(Einstellungen); }
		PlayerPrefs.Path = Einstellungen;
		Host.Reset();
		if (PhotonNetwork.connected) { PhotonNetwork.Disconnect(); }
		EtceteraAndroid.OpenDialog = null;
		UnityEngine.Random.InitState(7);
		Wirt = new Gastgeber(Ausgabe);
		Wirt.Starte(szene, 1280, 720);
	}

	/// <summary>
	/// Führt die Befehle aus und gibt zurück, was das Spiel dabei geschrieben hat.
	/// </summary>
	public string Befehle(params string[] zeilen)
	{
		int anfang = Ausgabe.GetStringBuilder().Length;
		foreach (string zeile in zeilen) { Wirt.Befehl(zeile); }
		return Ausgabe.ToString().Substring(anfang);
	}

	public string Bildschirm { get { return Wirt.Bildschirm(); } }

	/// <summary>
	/// Beantwortet die Namensabfrage des ersten Starts.
	/// </summary>
	public void Anmelden(string name)
	{
		Befehle("wait 1", "answer OK " + name);
	}

	public static T Komponente<T>(string objekt) where T : Component
	{
		return GameObject.Find(objekt).GetComponent<T>();
	}

	public static void ServerAus() { Server.Stop(); serverLaeuft = false; }

	public static void ServerAn() { Server.Start(serverPort, ServerDatei); serverLaeuft = true; }

	public void Dispose()
	{
		Wirt.Beende();
		if (!serverLaeuft) { ServerAn(); }
	}
}
