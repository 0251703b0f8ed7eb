using System;
using System.IO;

/// <summary>
/// Der Start: "dotnet run --project example [-- [SZENE] [BEFEHLSDATEI]]". Ohne Szene startet das
/// Menü "G4_Ingame"; "Verschluesseln" startet das Verschlüsselungswerkzeug. Die Befehle kommen aus
/// der Datei oder von der Standardeingabe.
/// </summary>
public static class Programm
{
	public static int Main(string[] args)
	{
		string szene = "G4_Ingame";
		TextReader eingabe = Console.In;
		foreach (string arg in args)
		{
			if (File.Exists(arg)) { eingabe = new StreamReader(arg); }
			else { szene = arg; }
		}
		Gastgeber gastgeber = new Gastgeber(Console.Out);
		gastgeber.Starte(szene, 1280, 720);
		string zeile;
		while ((zeile = eingabe.ReadLine()) != null)
		{
			if (!gastgeber.Befehl(zeile)) { break; }
		}
		gastgeber.Beende();
		return 0;
	}
}
