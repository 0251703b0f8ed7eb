/*
 * Holds the nine field types of one board row, addressed by column index 0 to 8.
 */
using UnityEngine;

public class G4RasterRow : MonoBehaviour{
	private G4Raster.Feldtyp[] felder=new G4Raster.Feldtyp[9];
	public  void setFeldtypAt (int typPos, G4Raster.Feldtyp newFeldtyp){
		felder[typPos]=newFeldtyp;
	}
	
	public G4Raster.Feldtyp getFeldtypAt (int typPos){
		return felder[typPos];
	}
}
