/*
 * Chooses a move for a computer opponent from nine board positions and carries the name and score
 * shown for it. initG4Bot must run first: it draws a random name and starting score, then
 * initialises the G4KnowledgeBase component on the same GameObject with the board. On each move,
 * checkOptions refreshes that knowledge base and reads one payoff per position. nextDecision
 * returns the position with the highest payoff, or a random one when no payoff beats the -50
 * floor.
 */
using UnityEngine;

public class G4Bot : MonoBehaviour {
	// Aktuelle Stufe des Bots beeinflusst Entscheidungsfindung
	private int botStage;

	// Entscheidung
	private int decision;

	// Name & Highscore des Bots
	private string botName = "Bot";
	private int botPoints;

	// Wissensdatenbank des Bots
	private G4KnowledgeBase knowledgeBase;


	// Initialisiert den Bot + seine Wissensdatenbank
	public void initG4Bot (int newStage, Spielbrett newSpielbrett) {
		botStage = newStage;

		randomizeName ();

		decision = 0;

		// The knowledge base must be a component on this same GameObject; if it is absent, the
		// cast yields null and the next call throws.
		this.knowledgeBase = (G4KnowledgeBase) this.gameObject.GetComponent ("G4KnowledgeBase");
		knowledgeBase.initKnowledgeBase (newSpielbrett);

	}

	// Name getter
	public string getBotName () {
		return botName;
	}

	// Highscore getter
	public int getBotPoints () {
		return botPoints;
	}

	// Highscore setter
	public void setBotPoints (int dif) {
		// Adds dif instead of replacing the score, so a negative dif lowers it.
		botPoints += dif;
	}


	// Generiert einen Pseudo-Zufallsnamen
	private void randomizeName () {
		string[] bNameListe = {"Admiral",  "Smutje", "Blackbeard", "FlyingDutchman", "Stoertebecker", "JamesCook", "Drake", "Hornblower", "Horatio",  "Forster", "Hook", "da Gama",  "Bering", "Erik", "Columbus", "Nelson", "Hanno",  "Thesues", "Achill", "Vespucci", "Peter", "Kalli", "Mathi",  "Fin", "Isun", "Udo", "Hansi",  "Tamara", "Anna", "Tante", "Will", "Simon", "Joe", "Bill", "Zico", "Ruth", "Wilma", "Elvi", "Rollo", "Iwan", "Tascha"};
		// Each entry is a base plus a random offset drawn once per call, e.g. 311 +
		// Random.Range(0, 25) gives 311 to 335 because the integer upper bound is excluded; score
		// and name are picked independently of each other.
		int[] bHighscoreListe = {311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 311 + Random.Range (0, 25), 225 + Random.Range (0, 25), 195 + Random.Range (0, 25), 83 + Random.Range (0, 15), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 45 + Random.Range (0, 12), 12 + Random.Range (0, 12), 195 + Random.Range (0, 25)};	
		botPoints = bHighscoreListe [Random.Range (0, bHighscoreListe.Length)];
		botName = bNameListe [Random.Range (0, bNameListe.Length)];
		Debug.Log (bHighscoreListe.Length + ":" + bNameListe.Length);
	}

	// Tippt einen Zug ab
	public int nextDecision () {
		decision = 0;
		decision = checkOptions ();

		// Bei Fehlern soll Zufallszug generiert werden
		if (decision == -1) {
			// checkOptions returns -1 only when no payoff exceeds -50; the integer Range here
			// yields 0 to 7.
			decision = Random.Range (0, 8);
		}
		
		return decision;
	}

	// Vergleicht den Payoff der Spalten
	private int checkOptions () {
		// Minimalster Payoff
		int highestPayoff = -50;
		// Aktueller Payoff
		int tmpPayoff = 0;
		// Bestimmt Position im Raster des Zuges
		int targetIndex = -1;

		// Update Wissensdatenbank
		knowledgeBase.updateKnowledgeBase ();

		for (int i = 0; i < 9; i++) {
			tmpPayoff = knowledgeBase.getPayoffAt (i);
			// The strict comparison keeps the lowest index on ties, e.g. payoff 5 at index 2 and
			// payoff 5 at index 6 picks 2.
			if (tmpPayoff > highestPayoff) {
				highestPayoff = tmpPayoff;
				targetIndex = i;
			}
		}

		return targetIndex;
	}

}
