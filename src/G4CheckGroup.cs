using UnityEngine;

public class G4CheckGroup{
	// Vorhandene Payoffs
	private G4OptionHolder optionHolder;

	// Gefundene Gruppe
	public G4Raster.Feldtyp[] feldTypen = new G4Raster.Feldtyp[4];

	// Initialisiert die Checkgruppe. Ihr werden Feldtypen zugewiesen und das passende
	// OptionHolder-Object mit seinen Payoffs
	public void initCheckGroup (G4Raster.Feldtyp[] pruefTypen, G4OptionHolder newOptionHolder) {
		feldTypen = new G4Raster.Feldtyp[4];

		this.optionHolder = newOptionHolder;

		for (int i = 0; i < 4; i++) {
			feldTypen [i] = pruefTypen [i];
		}
	}

	// Prueft die CheckGroup und gibt den Payoff zurueck
	public int checkPayoff () {
		// Groups without an OPTION cell return -1 and skip the payoff lookup.
		bool hatOption = false;

		// Nur CheckGroup mit einer Option pruefen
		for (int i = 0; i < 4; i++) {
			if (feldTypen [i] == G4Raster.Feldtyp.OPTION) {
				hatOption = true;
			}
		}
		
		if (!hatOption) {
			return -1;
		}

		return optionHolder.getPayoff (feldTypen);
	}
}
