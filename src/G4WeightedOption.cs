/*
 * Stores one four-cell pattern and its payoff; validateOption returns the payoff only when all
 * four cells match, else -1.
 */
using UnityEngine;

public class G4WeightedOption{
	private G4Raster.Feldtyp[] feldTypen=new G4Raster.Feldtyp[4];
	private int payOff;
	
	public void initWeightedOption(G4Raster.Feldtyp[] neueTypen,int newValue){
		for(int i=0;i<4;i++){
			feldTypen[i]=neueTypen[i]; 	
		}
		payOff = newValue;
	}
	public int validateOption (G4Raster.Feldtyp[] pruefRaster){
		bool match = true;
		for(int i=0;i<4;i++){
			if(pruefRaster[i]!=feldTypen[i])match =false;
		}
		
		if(!match)return -1;
		
		return payOff;
	}
}
