/*
 * Copies the integer board Spielbrett.ChipPos into eight G4RasterRow objects as Feldtyp values and
 * builds a text picture of each row. The row objects are not created here and must be assigned
 * before initRaster or updateRaster runs.
 */
using UnityEngine;

public class G4Raster : MonoBehaviour {
	public G4RasterRow[] raster=new G4RasterRow[8];
	private string[] rasterString=new string[8];
	public enum Feldtyp : int{
		LEER	=	0,
		SPIELER	=	1,
		KI		=	2,
		STERN	=	3,
		BLOCK	=	4,
		OPTION	=	5
	}
	
	public void initRaster(Spielbrett spielbrett){
		updateRaster(spielbrett);
	}
	
	
	
	/// <summary>
	/// hoehe selects the row (0 to 7) and feld the column (0 to 8).
	/// </summary>
	public Feldtyp getFeldtypAt(int feld, int hoehe){
		
		return raster[hoehe].getFeldtypAt(feld);
	}
	
	public void updateRaster(Spielbrett spielbrett){
		for(int y=0;y<8;y++){
			
			rasterString[y]="|";
			for(int x=0;x<9;x++){
				// Code 3 maps to BLOCK and 4 to STERN, the reverse of their enum numbers. Any
				// other code keeps the cell's old type and adds no text. For example, codes 0, 1,
				// 2 start the row text as "|_|O|X|".
				switch(spielbrett.ChipPos[y,x]){
				case 0:
					raster[y].setFeldtypAt(x,Feldtyp.LEER);
					rasterString[y]=rasterString[y]+"_"+"|";
					break;
				case 1:
					raster[y].setFeldtypAt(x,Feldtyp.SPIELER);
					rasterString[y]=rasterString[y]+"O|";
					break;
				case 2:
					raster[y].setFeldtypAt(x,Feldtyp.KI);
					rasterString[y]=rasterString[y]+"X"+"|";
					break;
				case 3:
					raster[y].setFeldtypAt(x,Feldtyp.BLOCK);
					rasterString[y]=rasterString[y]+"B"+"|";
					break;
				case 4:
					raster[y].setFeldtypAt(x,Feldtyp.STERN);
					rasterString[y]=rasterString[y]+"S"+"|";
					break;
					
				}
			}
		}
	}
}
