using UnityEngine;

/// <summary>
/// Holds up to two diagonals of 9 cells each.
/// </summary>
public class G4DiagonalenHolder {
	// Anzahl der Rasterr (0, 1 oder 2)
	private int rasterCount;

	// Rasterdaten (links-unten -> rechts-oben)
	private G4Raster.Feldtyp[] raster = new G4Raster.Feldtyp[9];
	// Rasterdaten (rechts-oben -> links-unten)
	private G4Raster.Feldtyp[] zweitRaster = new G4Raster.Feldtyp[9];
	
	// Raster initialisieren
	public void initDiagonalenHolder () {
		// Unused cells read as BLOCK.
		for (int i = 0; i < 9; i++) {
			raster [i] = G4Raster.Feldtyp.BLOCK;
			zweitRaster [i] = G4Raster.Feldtyp.BLOCK;
		}
	}
	
	// Raster hinzufuegen
	public void addRaster (G4Raster.Feldtyp[] newRaster) {
		// Only the first two calls copy data; later calls copy nothing but still raise the count.
		switch (rasterCount) {
			case 0: for (int i = 0; i < 9; i++) {raster [i] = newRaster [i];} break;
			case 1: for (int i = 0; i < 9; i++) {zweitRaster [i] = newRaster [i];} break;
		}

		this.rasterCount++;
	}
	
	// RasterCount Getter
	public int getRasterCount () {
		return rasterCount;
	}

	// Raster Getter
	public G4Raster.Feldtyp[] getRasterAt (int targetRaster) {
		// Raster 0 oder 1 
		if (targetRaster == 0) {
			return raster;
		} else {
			return zweitRaster;
		}
	}
}
