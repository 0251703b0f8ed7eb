using UnityEngine;

/// <summary>
/// All texts of the game in German (Sprach_ID 0) and English (Sprach_ID 1). It sits on the
/// Datenpack prefab and on the menu's "_Main". The choice is one for all of them and is kept in
/// PlayerPrefs, so every copy shows the same language, also after a restart.
/// </summary>
public class G4Sprache : MonoBehaviour {
	
	static int aktuelleSprache;
	
	/// <summary>
	/// 0 Deutsch, 1 English. The same for every G4Sprache.
	/// </summary>
	public int Sprach_ID
	{
		get { return aktuelleSprache; }
	}
	
	void Awake()
	{
		// Ohne gespeicherte Wahl ist die Sprache Deutsch
		aktuelleSprache = PlayerPrefs.GetInt("Sprache", 0);
	}
	
	/// <summary>
	/// Switches every G4Sprache to the language and stores the choice.
	/// </summary>
	public void Sprache_Aendern(int ID)
	{
		aktuelleSprache = ID;
		PlayerPrefs.SetInt("Sprache", ID);
	}
	
	/// <summary>
	/// Text number Nummer in the current language. Texts that follow or precede a name carry
	/// their own spaces, e.g. 25: "Rot" + " ist am Zug". Unknown numbers give an empty text.
	/// </summary>
	public string Ausgabe_Text(int Nummer)
	{
		switch(Nummer)
		{
			// Hauptmenü
			case 1: return Text("Zwei Spieler", "Two players");
			case 2: return Text("Online spielen", "Play online");
			case 3: return Text("Optionen", "Options");
			case 4: return Text("Beenden", "Quit");
			case 43: return Text("Hilfe", "Help");
			case 44: return Text("Bestenliste", "Highscores");
			case 49: return Text("Mehr Spiele", "More games");
			case 5: return Text("Zurück", "Back");
			case 40: return Text("Zurück", "Back");
			
			// Einstellungen
			case 75: return Text("Name ändern", "Change name");
			case 76: return Text("Spieleinstellungen", "Game settings");
			case 102: return Text("Feedback senden", "Send feedback");
			case 103: return Text("Hallo,\n\nmein Feedback zu 4 Coins:\n\n", "Hello,\n\nmy feedback on 4 Coins:\n\n");
			
			// Spieleinstellungen: "Zeit: 15 s", "Blocker 4", "Sternchip: An", "Ton: Aus"
			case 9: return Text("Zeit", "Time");
			case 10: return Text("Blocker", "Blockers");
			case 11: return Text("Sternchip", "Star chip");
			case 113: return Text("Ton", "Sound");
			case 14: return Text("Sprache", "Language");
			// Die Sprachen stehen in ihrer eigenen Sprache, damit jeder seine findet
			case 45: return "Deutsch";
			case 15: return "English";
			case 16: return "15 s";
			case 17: return "30 s";
			// Zeit 99 ist ohne Zeitlimit
			case 18: return Text("Aus", "Off");
			case 19: return Text("An", "On");
			// Ton 2: nur das Startsignal des Spiels gegen den Computer
			case 118: return Text("Nur Signal", "Signal only");
			
			// Spielregeln
			case 107: return Text("Bringe vier Chips deiner Farbe in eine Reihe: waagerecht, senkrecht oder diagonal.", "Get four chips of your colour in a row: across, up or diagonally.");
			case 108: return Text("Tippe auf eine Spalte, und dein Chip fällt hinein. Blaue Blocker gehören niemandem und unterbrechen jede Reihe.", "Tap a column to drop your chip into it. Blue blockers belong to nobody and break any row.");
			case 109: return Text("Landet dein Chip auf einem Stern, nimmst du einen Chip des Gegners heraus. Die Chips darüber rutschen nach.", "If your chip lands on a star, take out one of your opponent's chips. The chips above it slide down.");
			case 110: return Text("Läuft die Zeit ab, fällt dein Chip von selbst. Online bringt jeder Sieg Punkte, eine Niederlage kostet welche. Mit den Punkten steigt dein Level.", "When the time runs out, your chip drops by itself. Online, every win earns points and every loss costs some. Your level rises with your points.");
			case 119: return Text("Setze dein Gold ein: Wer vier Chips seiner Farbe in eine Reihe bringt, gewinnt den Einsatz.", "Place your gold: whoever gets four chips of their colour in a row wins the stake.");
			
			// Online
			case 80: return Text("Zufälliger Gegner", "Random opponent");
			case 81: return Text("Spieler suchen", "Find a player");
			case 82: return Text("Name des Gegners", "Opponent's name");
			case 83: return Text("Gib den Namen des Spielers ein, gegen den du spielen möchtest. Das Spiel wartet, bis er kommt.", "Enter the name of the player you want to play against. The game waits until they join.");
			case 84: return Text("Suchen", "Search");
			
			// Bestenliste und Statistik
			case 85: return Text("Online-Bestenliste", "Online highscores");
			case 86: return Text("Statistik", "Statistics");
			case 94: return Text("Bestenliste", "Highscores");
			case 88: return Text("Platz", "Rank");
			case 89: return "Name";
			case 90: return Text("Quote", "Win %");
			case 91: return Text("Punkte", "Points");
			case 92: return Text("Seite zurück", "Previous page");
			case 93: return Text("Seite weiter", "Next page");
			case 95: return Text("Siege", "Wins");
			case 96: return Text("Niederlagen", "Losses");
			// Auch das Ergebnis einer Runde: "Unentschieden!"
			case 97: return Text("Unentschieden", "Draw");
			case 98: return Text("Level / Punkte", "Level / Points");
			case 99: return Text("Siegquote / Rekord", "Win rate / Best");
			
			// Native Dialoge
			case 50: return Text("Spielmenü", "Game menu");
			case 51: return Text("Möchtest du das Spielmenü öffnen?", "Do you want to open the game menu?");
			case 52: return Text("Öffnen", "Open");
			case 53: return Text("Abbrechen", "Cancel");
			case 54: return Text("Möchtest du das Spiel wirklich beenden?", "Do you really want to quit the game?");
			case 55: return Text("Beenden", "Quit");
			case 56: return Text("Spiel beenden", "Quit game");
			case 57: return Text("Laden", "Loading");
			case 58: return Text("Bitte warten ...", "Please wait ...");
			case 70: return Text("Dein Name", "Your name");
			case 71: return Text("Unter diesem Namen spielst du online und stehst in der Bestenliste.", "This is the name you play online with and that the highscores show.");
			case 72: return "Name";
			case 73: return "OK";
			case 74: return Text("Abbrechen", "Cancel");
			case 77: return Text("Gefällt dir das Spiel?", "Enjoying the game?");
			case 78: return Text("Dann nimm dir einen Moment und bewerte es. Danke!", "Please take a moment to rate it. Thank you!");
			case 104: return Text("Keine Verbindung", "No connection");
			case 105: return Text("Dafür brauchst du eine Internetverbindung. Bitte versuche es später noch einmal.", "This needs an internet connection. Please try again later.");
			case 106: return "OK";
			
			// Im Spiel
			case 20: return Text("Weiter", "Continue");
			case 21: return Text("Neues Spiel", "New game");
			case 22: return Text("Hauptmenü", "Main menu");
			case 26: return Text("Revanche", "Rematch");
			case 68: return Text("Gelb", "Yellow");
			case 69: return Text("Rot", "Red");
			case 23: return Text("Warte auf einen Gegner ...", "Waiting for an opponent ...");
			// 101 + Name
			case 101: return Text("Warte auf ", "Waiting for ");
			case 117: return Text("Verbinde mit dem Server ...", "Connecting to the server ...");
			case 24: return Text("Du bist am Zug", "Your turn");
			// Name + 25
			case 25: return Text(" ist am Zug", "'s turn");
			// Name + 29
			case 29: return Text(" hat gewonnen!", " wins!");
			// 35 + Gegner + 27 oder 28
			case 35: return Text("Du hast gegen ", "Against ");
			case 27: return Text(" gewonnen!", ": you won!");
			case 28: return Text(" verloren!", ": you lost!");
			// 30 + Gegner + 31: du nimmst einen Chip heraus
			case 30: return Text("Nimm ", "Take one of ");
			case 31: return Text(" einen Chip weg!", "'s chips!");
			// Gegner + 32: der Gegner nimmt einen Chip heraus
			case 32: return Text(" nimmt dir einen Chip weg ...", " is taking one of your chips ...");
			// Spieler + 33 + Gegner + "!"
			case 33: return Text(", nimm einen Chip von ", ", take a chip from ");
			// Name + 34, oder 8 + 34
			case 8: return Text("Dein Gegner", "Your opponent");
			case 34: return Text(" hat das Spiel verlassen.", " has left the game.");
			case 79: return Text("Dein Gegner hat das Spiel beendet. Du gewinnst!", "Your opponent ended the game. You win!");
			// Eine Revanche über das Limit ohne Premium beendet die Verbindung
			case 114: return Text("Ohne Premium ist das Limit der Online-Spiele erreicht.", "Without Premium, the limit of online games is reached.");
			case 116: return Text("Die Verbindung zum Gegner ist abgebrochen.", "The connection to your opponent was lost.");
			// "Level 6 (120 Punkte)"
			case 111: return "Level";
			case 112: return Text("Punkte", "points");
		}
		return string.Empty;
	}
	
	string Text(string Deutsch, string Englisch)
	{
		if (aktuelleSprache == 1) { return Englisch; }
		return Deutsch;
	}
}
