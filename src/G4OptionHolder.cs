/*
 * Scores a four-cell window of the board for the computer player by matching it against a fixed
 * table of 36 patterns. Each pattern has exactly one OPTION cell and a payoff. initOptionHolder
 * fills the table once and must run before getPayoff, which returns the payoff of the pattern
 * equal to the window in all four cells. Completing four KI cells scores highest (100), then
 * blocking three SPIELER cells (90, or 85 and 83 for split ones), then two KI cells with a gap
 * (80), then one KI cell with two gaps (60 or 65). A window that matches no pattern gets a random
 * score instead.
 */
using UnityEngine;

public class G4OptionHolder{
	/// <summary>
	/// Pattern table indexed 0 to 35. The slots are filled out of numeric order below, but every
	/// index gets exactly one pattern. Until initWeightedOptions runs, every slot is null.
	/// </summary>
	private G4WeightedOption[] weightedOptions =new G4WeightedOption[36];

	public G4OptionHolder(){
	}
	
	/// <summary>
	/// Must be called before getPayoff, or the table holds only nulls and the first validateOption
	/// call throws.
	/// </summary>
	public void initOptionHolder(){
		initWeightedOptions();
	}
	
	private void initWeightedOptions(){
		//makes new WeightedOptions
		//Gewicht 100
		for(int i=0;i<36;i++){

			// The array starts as 36 null references, so each slot needs its own object before
			// initWeightedOption can configure it.
			weightedOptions[i]=new G4WeightedOption();
		}
		// Three KI cells with the OPTION cell in each of the four positions. Taking OPTION here
		// fills all four cells with KI, so these carry the top payoff, 100.
		weightedOptions[0].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI},100);
		weightedOptions[1].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI},100);
		weightedOptions[2].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI},100);
		weightedOptions[3].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION},100);
		
		// The same four arrangements with SPIELER cells score 90, so finishing KI's own line ranks
		// above blocking one.
		weightedOptions[4].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER},90);
		weightedOptions[5].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER},90);
		weightedOptions[6].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.SPIELER},90);
		weightedOptions[7].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.OPTION},90);
		
		
		// Indices 32 to 35 cover four arrangements of two SPIELER cells, one LEER cell and the
		// OPTION cell. The two with the SPIELER cells side by side score 85, and the split ones
		// score 83.
		weightedOptions[32].initWeightedOption (
			new G4Raster.Feldtyp[]{ G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.OPTION},85);
		weightedOptions[33].initWeightedOption (
			new G4Raster.Feldtyp[]{ G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.LEER},85);
		weightedOptions[34].initWeightedOption (
			new G4Raster.Feldtyp[]{ G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.SPIELER},83);
		weightedOptions[35].initWeightedOption (
			new G4Raster.Feldtyp[]{ G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.SPIELER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.SPIELER},83);
		//Gewicht 80		
		weightedOptions[8].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER},80);
		// Indices 8 to 19 list all twelve ways to place two KI cells, one LEER cell and the OPTION
		// cell in four slots, each worth 80.
		weightedOptions[9].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI},80);
		weightedOptions[10].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI},80);
		weightedOptions[11].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER},80);
		weightedOptions[12].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI},80);
		weightedOptions[13].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI},80);
		weightedOptions[14].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER},80);
		weightedOptions[15].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI},80);
		weightedOptions[16].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI},80);
		weightedOptions[17].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION},80);
		weightedOptions[18].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION},80);
		weightedOptions[19].initWeightedOption (
			new G4Raster.Feldtyp[]{	G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION},80);
		
		//Gewicht 60		
		weightedOptions[20].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.LEER},60);
		// Indices 20 to 31 list all twelve ways to place one KI cell, two LEER cells and the
		// OPTION cell. Most score 60, but 24 and 27, with OPTION and KI both in the middle slots,
		// score 65.
		weightedOptions[21].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER},60);
		weightedOptions[22].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI},60);
		weightedOptions[23].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.LEER},60);
		
		//Gewicht 65		
		weightedOptions[24].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER},65);
		weightedOptions[25].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI},60);
		weightedOptions[26].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.KI},60);
		weightedOptions[27].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER},65);
		
		//Gewicht 60		
		weightedOptions[28].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION,
				G4Raster.Feldtyp.LEER},60);
		weightedOptions[29].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.OPTION},60);
		weightedOptions[30].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION},60);
		weightedOptions[31].initWeightedOption (
			new G4Raster.Feldtyp[]{G4Raster.Feldtyp.KI,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.LEER,
				G4Raster.Feldtyp.OPTION},60);

	}
	
	/// <summary>
	/// pruefTypen must hold at least four entries, with the candidate cell given as OPTION. All 36
	/// patterns differ and a match needs all four cells equal, so at most one pattern can match and
	/// the search order never changes the result. Example: {KI, KI, OPTION, LEER} equals index 14
	/// and returns 80.
	/// </summary>
	public int getPayoff(G4Raster.Feldtyp[] pruefTypen){
		// untersucht die möglichen optionen nach nach einer richtigen
		for(int i=0;i<36;i++){
			int tempPayoff = weightedOptions[i].validateOption(pruefTypen);
			if(tempPayoff!=-1)return tempPayoff;
		}
		
		// Random.Range with int arguments excludes the upper bound, so an unmatched window scores
		// from -1 to 9, below every table payoff. The value -1 is also what validateOption returns
		// for no match.
		return Random.Range(-1,10);
	}
	
	
}
