/*
 * Scores each of the nine board columns as a place for the next move, and caches the scores.
 * initKnowledgeBase must run first: it sets the board, fills the raster from it and creates the
 * shared G4OptionHolder. updateKnowledgeBase then copies the board into the raster again and
 * rebuilds the payoff array, which getPayoffAt only reads. For a column that isn't ruled out, the
 * target cell is that column's ZeilenSpeicher height. It is marked OPTION inside nine-slot lines
 * copied from the raster: its row, its column and up to two diagonals. Four-cell windows of each
 * line are scored, and the best score becomes the column's payoff.
 */
using UnityEngine;

public class G4KnowledgeBase : MonoBehaviour {
	
	/// <summary>
	/// Board handed in by initKnowledgeBase. It is read for ZeilenSpeicher heights and used to
	/// refresh the raster, so it must be set before any update.
	/// </summary>
	private Spielbrett spielbrett;
	/// <summary>
	/// Created once in initKnowledgeBase. The same instance is passed into every G4CheckGroup that
	/// evaluateOption sets up.
	/// </summary>
	private G4OptionHolder optionHolder;
	
	/// <summary>
	/// Public field that initKnowledgeBase calls initRaster on, so it must already hold a G4Raster
	/// by then. Cells are read as getFeldtypAt(column, row), with columns 0 to 8 and rows 0 to 7,
	/// or by row through raster.raster[row].getFeldtypAt(column).
	/// </summary>
	public G4Raster raster;
	
	/// <summary>
	/// One score per column, indexed 0 to 8. Each entry is -100 for a ruled-out column, otherwise
	/// at least -1, because evaluateOption starts its maximum at -1. Entries are only rewritten by
	/// updatePayoff.
	/// </summary>
	private int[] payoff = new int[9];
	
	private G4Raster.Feldtyp[] row = new G4Raster.Feldtyp[4];
	
	// Use this for initialization
	public void initKnowledgeBase (Spielbrett newSpielbrett) {
		// The board is stored before initRaster runs, so the raster and the later updates work on
		// the same Spielbrett. Calling this again replaces the option holder with a new one.
		spielbrett = newSpielbrett;
		raster.initRaster(spielbrett);
		
		optionHolder = new G4OptionHolder();
		optionHolder.initOptionHolder();
	}
	
	/// <summary>
	/// Copies the current board state into the raster. Every check method reads cells from the
	/// raster, not from the board directly.
	/// </summary>
	private void updateRaster(){
		raster.updateRaster(spielbrett);
	}
	/// <summary>
	/// The raster is refreshed before payoffs are computed, so the scores reflect the latest move.
	/// Callers should run this after each board change and before reading getPayoffAt.
	/// </summary>
	public void updateKnowledgeBase(){
		updateRaster();
		updatePayoff();
	}
	
	private void updatePayoff(){
		// All nine columns are rescored on every update. Nothing from the previous scores is kept.
		for (int i=0; i < 9; i++){
			payoff[i] = calculatePayoffAt(i);
		}
	}
	
	/// <summary>
	/// Ruled-out columns get -100, which is below any score a possible column can get (at least
	/// -1). A caller picking the maximum therefore prefers any open column.
	/// </summary>
	private int calculatePayoffAt(int targetOption){
		if (isOptionPossible(targetOption)){
			return checkOptionAt(targetOption);
		}else{
			return -100;
		}
			
	}
	
	/// <summary>
	/// Reads the cached value without computing anything. targetOption must be 0 to 8, or the array
	/// access throws. Before the first updateKnowledgeBase, every entry is 0.
	/// </summary>
	public int getPayoffAt(int targetOption){
		return payoff[targetOption];
	}
	
	/// <summary>
	/// Only the topmost row (index 7) of the column, plus rows 6 and 5 when the top is BLOCK,
	/// decides whether the column is still open. Lower cells are not looked at.
	/// </summary>
	private bool isOptionPossible(int targetOption){
		bool option = true;
		
		if (raster.raster[7].getFeldtypAt(targetOption) != G4Raster.Feldtyp.LEER){
			option = false;
			// A non-empty top cell rules the column out, unless that cell is BLOCK and row 6 or
			// row 5 of the same column is LEER.
			if (raster.raster[7].getFeldtypAt(targetOption) == G4Raster.Feldtyp.BLOCK){
				// Row 6 is checked before row 5, but either one being LEER is enough to reopen the
				// column, so the order does not change the result.
				if (raster.raster[6].getFeldtypAt(targetOption) == G4Raster.Feldtyp.LEER){
					option = true;
				}else if (raster.raster[5].getFeldtypAt(targetOption) == G4Raster.Feldtyp.LEER){
					option = true;
				}
			}
		}
		// true when the top cell is LEER. Otherwise it depends on the BLOCK exception described
		// above.
		return option;
	}
	
	/// <summary>
	/// The candidate cell is (targetField, targetHeight), where the height comes from the board's
	/// ZeilenSpeicher for this column. All three directions are scored on the same cell, and the
	/// largest wins. For example, scores of horizontal 2, vertical 5 and diagonal 3 give 5.
	/// </summary>
	private int checkOptionAt(int targetField){
		// targetHeight is used directly as a row index in all three checks. checkVertikal writes
		// it into a nine-slot array, and checkHorizontal and getDiagonale read it as a raster row,
		// so it must stay within the ranges they index.
		int targetHeight = spielbrett.ZeilenSpeicher[targetField];
		int horizontal = checkHorizontal(targetField,targetHeight);
		int vertical   = checkVertikal(targetField,targetHeight);
		int diagonal   = checkDiagonal(targetField,targetHeight);
		
		int result = 0;
		
		// Ties keep the earlier direction's value. Since only the number is returned, which
		// direction produced it does not matter.
		result = horizontal;
		if (vertical > result) result = vertical;
		if (diagonal > result) result = diagonal;
		
		
		return result;
	}
	
	/// <summary>
	/// pruefRaster must have at least nine entries, because the last window reads index 8. The six
	/// windows start at 0, 1, 2, 3, 4 and 5 and each spans four consecutive slots, for example
	/// slots 2 to 5 for i = 2. This covers every run of four in a nine-cell line. The result is the
	/// largest checkPayoff value over the windows.
	/// </summary>
	private int evaluateOption(G4Raster.Feldtyp[] pruefRaster){
		// Starting at -1 means the method never returns less than -1, even when every window
		// scores lower.
		int result = -1;
		int temp = -1;
		
		// One G4CheckGroup is reused for all six windows. initCheckGroup is called before each
		// checkPayoff, so each score is based only on the window just loaded.
		G4CheckGroup checkGroup = new G4CheckGroup();
		
		for (int i=0; i < 6; i++){
			switch (i){
				case 0:
					checkGroup.initCheckGroup (new G4Raster.Feldtyp[] {
						pruefRaster[0],
						pruefRaster[1],
						pruefRaster[2],
						pruefRaster[3]
					},optionHolder);
					break;
				case 1:
					checkGroup.initCheckGroup (new G4Raster.Feldtyp[] {
						pruefRaster[1],
						pruefRaster[2],
						pruefRaster[3],
						pruefRaster[4]
					},optionHolder);
					break;
				case 2:
					checkGroup.initCheckGroup (new G4Raster.Feldtyp[] {
						pruefRaster[2],
						pruefRaster[3],
						pruefRaster[4],
						pruefRaster[5]
					},optionHolder);
					break;
				case 3:
					checkGroup.initCheckGroup (new G4Raster.Feldtyp[] {
						pruefRaster[3],
						pruefRaster[4],
						pruefRaster[5],
						pruefRaster[6]
					},optionHolder);
					break;
				case 4:
					checkGroup.initCheckGroup (new G4Raster.Feldtyp[] {
						pruefRaster[4],
						pruefRaster[5],
						pruefRaster[6],
						pruefRaster[7]
					},optionHolder);
					break;
				case 5:
					checkGroup.initCheckGroup (new G4Raster.Feldtyp[] {
						pruefRaster[5],
						pruefRaster[6],
						pruefRaster[7],
						pruefRaster[8]
					},optionHolder);
					break;
			}
			// The score is taken right after the switch has loaded window i. Reading it before
			// initCheckGroup would score the previous window again.
			temp = checkGroup.checkPayoff();
			// Strict greater-than keeps the first of equal scores. Since only the value is
			// returned, ties make no difference.
			if (temp > result)	result = temp;
		}
		
		return result;
	}
	
	/// <summary>
	/// The column has only eight rows (0 to 7), but evaluateOption reads nine slots. So slot 8 is
	/// filled with BLOCK, and the last window (slots 5 to 8) always contains a BLOCK cell.
	/// </summary>
	private int checkVertikal(int targetField, int targetHeight){
		int result = 0;
		
		G4Raster.Feldtyp[] pruefRaster = new G4Raster.Feldtyp[9];
		
		// Copies rows 0 to 7 of the target column from the raster, bottom to top, so slot index
		// equals row index.
		for (int i=0; i<8; i++){
			pruefRaster[i] = raster.getFeldtypAt(targetField,i);
		}
		// The candidate cell is marked OPTION after copying, which overwrites whatever the raster
		// held at that height.
		pruefRaster[targetHeight] = G4Raster.Feldtyp.OPTION;
		// Set after the OPTION mark, so slot 8 always ends up BLOCK.
		pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
		
		result = evaluateOption(pruefRaster);
		return result;
	}
	
	/// <summary>
	/// A row has nine cells (columns 0 to 8), exactly the length evaluateOption needs, so no BLOCK
	/// padding is added.
	/// </summary>
	private int checkHorizontal(int targetField, int targetHeight){
		int result = 0;
		
		G4Raster.Feldtyp[] pruefRaster = new G4Raster.Feldtyp[9];
		
		// Slot index equals column index, so marking slot targetField below marks the candidate
		// cell.
		for (int i=0; i < 9; i++){
			pruefRaster[i] = raster.getFeldtypAt(i,targetHeight);
		}
		// For example, column 4 at height 2 reads row 2 across all nine columns, then sets slot 4
		// to OPTION.
		pruefRaster[targetField] = G4Raster.Feldtyp.OPTION;
		
		result = evaluateOption(pruefRaster);
		return result;
	}
	
	/// <summary>
	/// Collects the one or two diagonals of four or more cells that pass through the candidate
	/// cell, scores each with evaluateOption, and returns the larger score. Rising diagonals, where
	/// the column and row both grow, are coded 100 to 104 (start at column 0, row 0 to 4) and 110
	/// to 150 (start at row 0, column 1 to 5). Falling diagonals are coded 230 to 280 (start at row
	/// 0, column 3 to 8) and 281 to 284 (start at column 8, row 1 to 4).
	/// </summary>
	private int checkDiagonal(int targetField, int targetHeight){
		int result = 0;
		
		// Holds the diagonal arrays in the order they are added. getRasterAt(0) is the first one
		// added and getRasterAt(1) the second.
		G4DiagonalenHolder pruefRaster = new G4DiagonalenHolder();
		pruefRaster.initDiagonalenHolder();
		
		int temp = 0;
		
		// Packs the cell into one number: 100, plus column times 10, plus row. For example, column
		// 3 at row 2 gives 132 and column 8 at row 7 gives 187. Since both parts are single
		// digits, each cell gets a distinct value.
		int feldID = (100+targetField*10+targetHeight);
		
		// Each case lists the diagonals that contain the cell. The rising diagonal is added first
		// and the falling one second, where both exist. Cells near a corner lie on only one
		// diagonal that is four or more cells long, so they add just one array.
		switch (feldID){
			// Cells 100, 111 and 177 lie on the main rising diagonal only. Their falling diagonals
			// are shorter than four cells.
			case 100:
			case 111:
			case 177:
				pruefRaster.addRaster(getDiagonale(100, feldID));
				break;
			case 122:
				pruefRaster.addRaster(getDiagonale(100, feldID));
				pruefRaster.addRaster(getDiagonale(240, feldID));
				break;
			case 133:
				pruefRaster.addRaster(getDiagonale(100, feldID));
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 144:
				pruefRaster.addRaster(getDiagonale(100, feldID));
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 155:
				pruefRaster.addRaster(getDiagonale(100, feldID));
				pruefRaster.addRaster(getDiagonale(282, feldID));
				break;
			case 166:
				pruefRaster.addRaster(getDiagonale(100, feldID));
				pruefRaster.addRaster(getDiagonale(284, feldID));
				break;
			// The rising diagonal starting at column 1, row 0 reaches column 8 at row 7. So 110,
			// 176 and 187 are its ends and near-ends that have no usable falling diagonal.
			case 110:
			case 176:
			case 187:
				pruefRaster.addRaster(getDiagonale(110, feldID));
				break;
			case 121:
				pruefRaster.addRaster(getDiagonale(110, feldID));
				pruefRaster.addRaster(getDiagonale(230, feldID));
				break;
			case 132:
				pruefRaster.addRaster(getDiagonale(110, feldID));
				pruefRaster.addRaster(getDiagonale(250, feldID));
				break;
			case 143:
				pruefRaster.addRaster(getDiagonale(110, feldID));
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 154:
				pruefRaster.addRaster(getDiagonale(110, feldID));
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 165:
				pruefRaster.addRaster(getDiagonale(110, feldID));
				pruefRaster.addRaster(getDiagonale(283, feldID));
				break;
			// For example, 186 is column 8, row 6. Its rising diagonal starts at column 2, row 0,
			// and its falling diagonal would be too short, so only code 120 is added.
			case 120:
			case 186:
				pruefRaster.addRaster(getDiagonale(120, feldID));
				break;
			case 131:
				pruefRaster.addRaster(getDiagonale(120, feldID));
				pruefRaster.addRaster(getDiagonale(240, feldID));
				break;
			case 142:
				pruefRaster.addRaster(getDiagonale(120, feldID));
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 153:
				pruefRaster.addRaster(getDiagonale(120, feldID));
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 164:
				pruefRaster.addRaster(getDiagonale(120, feldID));
				pruefRaster.addRaster(getDiagonale(282, feldID));
				break;
			case 175:
				pruefRaster.addRaster(getDiagonale(120, feldID));
				pruefRaster.addRaster(getDiagonale(284, feldID));
				break;
			// From here on, each cell on a rising diagonal that starts further right is paired
			// with the falling diagonal through it. The exception is 185, at the right edge, which
			// gets only its rising diagonal.
			case 130:
				pruefRaster.addRaster(getDiagonale(130, feldID));
				pruefRaster.addRaster(getDiagonale(230, feldID));
				break;
			case 141:
				pruefRaster.addRaster(getDiagonale(130, feldID));
				pruefRaster.addRaster(getDiagonale(250, feldID));
				break;
			case 152:
				pruefRaster.addRaster(getDiagonale(130, feldID));
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 163:
				pruefRaster.addRaster(getDiagonale(130, feldID));
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 174:
				pruefRaster.addRaster(getDiagonale(130, feldID));
				pruefRaster.addRaster(getDiagonale(283, feldID));
				break;
			case 185:
				pruefRaster.addRaster(getDiagonale(130, feldID));
				break;
			case 140:
				pruefRaster.addRaster(getDiagonale(140, feldID));
				pruefRaster.addRaster(getDiagonale(240, feldID));
				break;
			case 151:
				pruefRaster.addRaster(getDiagonale(140, feldID));
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 162:
				pruefRaster.addRaster(getDiagonale(140, feldID));
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 173:
				pruefRaster.addRaster(getDiagonale(140, feldID));
				pruefRaster.addRaster(getDiagonale(282, feldID));
				break;
			case 184:
				pruefRaster.addRaster(getDiagonale(140, feldID));
				pruefRaster.addRaster(getDiagonale(284, feldID));
				break;
			case 150:
				pruefRaster.addRaster(getDiagonale(150, feldID));
				pruefRaster.addRaster(getDiagonale(250, feldID));
				break;
			case 161:
				pruefRaster.addRaster(getDiagonale(150, feldID));
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 172:
				pruefRaster.addRaster(getDiagonale(150, feldID));
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 183:
				pruefRaster.addRaster(getDiagonale(150, feldID));
				pruefRaster.addRaster(getDiagonale(283, feldID));
				break;
			// Codes 101 to 104 are rising diagonals that start on column 0 above row 0. The row
			// part of each code is the starting row.
			case 101:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				break;
			case 112:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				pruefRaster.addRaster(getDiagonale(230, feldID));
				break;
			case 123:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				pruefRaster.addRaster(getDiagonale(250, feldID));
				break;
			case 134:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 145:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 156:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				pruefRaster.addRaster(getDiagonale(283, feldID));
				break;
			case 167:
				pruefRaster.addRaster(getDiagonale(101, feldID));
				break;
			case 102:
				pruefRaster.addRaster(getDiagonale(102, feldID));
				break;
			case 113:
				pruefRaster.addRaster(getDiagonale(102, feldID));
				pruefRaster.addRaster(getDiagonale(240, feldID));
				break;
			case 124:
				pruefRaster.addRaster(getDiagonale(102, feldID));
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 135:
				pruefRaster.addRaster(getDiagonale(102, feldID));
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 146:
				pruefRaster.addRaster(getDiagonale(102, feldID));
				pruefRaster.addRaster(getDiagonale(282, feldID));
				break;
			case 157:
				pruefRaster.addRaster(getDiagonale(102, feldID));
				pruefRaster.addRaster(getDiagonale(284, feldID));
				break;
			case 103:
				pruefRaster.addRaster(getDiagonale(103, feldID));
				pruefRaster.addRaster(getDiagonale(230, feldID));
				break;
			case 114:
				pruefRaster.addRaster(getDiagonale(103, feldID));
				pruefRaster.addRaster(getDiagonale(250, feldID));
				break;
			case 125:
				pruefRaster.addRaster(getDiagonale(103, feldID));
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 136:
				pruefRaster.addRaster(getDiagonale(103, feldID));
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 147:
				pruefRaster.addRaster(getDiagonale(103, feldID));
				pruefRaster.addRaster(getDiagonale(283, feldID));
				break;
			case 104:
				pruefRaster.addRaster(getDiagonale(104, feldID));
				pruefRaster.addRaster(getDiagonale(240, feldID));
				break;
			case 115:
				pruefRaster.addRaster(getDiagonale(104, feldID));
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 126:
				pruefRaster.addRaster(getDiagonale(104, feldID));
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 137:
				pruefRaster.addRaster(getDiagonale(104, feldID));
				pruefRaster.addRaster(getDiagonale(282, feldID));
				break;
			// Cells from here on lie on no rising diagonal of four or more cells, so only their
			// falling diagonal is added. For example, 105 is column 0, row 5, which lies on
			// falling diagonal 250 that starts at column 5, row 0.
			case 105:
				pruefRaster.addRaster(getDiagonale(250, feldID));
				break;
			case 106:
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 107:
			case 116:
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 117:
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 127:
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 160:
				pruefRaster.addRaster(getDiagonale(260, feldID));
				break;
			case 170:
				pruefRaster.addRaster(getDiagonale(270, feldID));
				break;
			case 171:
			case 180:
				pruefRaster.addRaster(getDiagonale(280, feldID));
				break;
			case 181:
				pruefRaster.addRaster(getDiagonale(281, feldID));
				break;
			case 182:
				pruefRaster.addRaster(getDiagonale(282, feldID));
				break;
		}
		

		// The first added diagonal is always scored.
		int temp1 = evaluateOption(pruefRaster.getRasterAt(0));
		// For cells that added only one diagonal, this reads the holder's second slot. What it
		// holds then depends on G4DiagonalenHolder's state after initDiagonalenHolder.
		int temp2 = evaluateOption(pruefRaster.getRasterAt(1));

		// The larger of the two diagonal scores is returned, and ties keep the first.
		result = temp1;
		if (temp2 > result)	result = temp2;
		
		return result;
	}
	
	/// <summary>
	/// Builds a nine-slot array for the diagonal coded by diagonale. Slot 0 holds the diagonal's
	/// starting cell, and the slots follow it step by step. The cell whose feldID matches is marked
	/// OPTION. All slots past the diagonal's last cell are filled with BLOCK, because
	/// evaluateOption always reads nine slots.
	/// </summary>
	private G4Raster.Feldtyp[] getDiagonale(int diagonale, int feldID){
		// A new array is built on every call, so the copies stored in the diagonal holder do not
		// share storage.
		G4Raster.Feldtyp[] pruefRaster = new G4Raster.Feldtyp[9];
		
		// For each code, the inner switch on feldID lists exactly the cells of that diagonal. If
		// the cell is not on the diagonal, no slot is marked OPTION.
		switch (diagonale){
			// Main rising diagonal from (0,0) to (7,7). It has eight cells because the board has
			// eight rows, so only slot 8 is padded.
			case 100:
				pruefRaster[0] = raster.getFeldtypAt(0,0);
				pruefRaster[1] = raster.getFeldtypAt(1,1);
				pruefRaster[2] = raster.getFeldtypAt(2,2);
				pruefRaster[3] = raster.getFeldtypAt(3,3);
				pruefRaster[4] = raster.getFeldtypAt(4,4);
				pruefRaster[5] = raster.getFeldtypAt(5,5);
				pruefRaster[6] = raster.getFeldtypAt(6,6);
				pruefRaster[7] = raster.getFeldtypAt(7,7);
				
				// The slot index is the row of the cell. For example, 144 is column 4, row 4, so
				// slot 4 is marked.
				switch (feldID){
					case 100:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 111:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 122:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 133:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 144:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 155:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 166:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
					case 177:
						pruefRaster[7] = G4Raster.Feldtyp.OPTION;
						break;
				}
				// Padding after the OPTION mark. The last window (slots 5 to 8) includes this
				// BLOCK.
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			// Starting at row 1, the diagonal ends at (6,7) after seven cells, so slots 7 and 8
			// are padded. Diagonals 102 to 104 lose one more cell each time and pad one more slot.
			case 101:
				pruefRaster[0] = raster.getFeldtypAt(0,1);
				pruefRaster[1] = raster.getFeldtypAt(1,2);
				pruefRaster[2] = raster.getFeldtypAt(2,3);
				pruefRaster[3] = raster.getFeldtypAt(3,4);
				pruefRaster[4] = raster.getFeldtypAt(4,5);
				pruefRaster[5] = raster.getFeldtypAt(5,6);
				pruefRaster[6] = raster.getFeldtypAt(6,7);
				switch (feldID){
					case 101:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 112:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 123:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 134:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 145:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 156:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 167:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
				}
				// With five or fewer real cells, as in 103 and 104, several windows contain BLOCK.
				// A diagonal of exactly four cells, like 104, has only window 0 free of padding.
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 102:
				pruefRaster[0] = raster.getFeldtypAt(0,2);
				pruefRaster[1] = raster.getFeldtypAt(1,3);
				pruefRaster[2] = raster.getFeldtypAt(2,4);
				pruefRaster[3] = raster.getFeldtypAt(3,5);
				pruefRaster[4] = raster.getFeldtypAt(4,6);
				pruefRaster[5] = raster.getFeldtypAt(5,7);
				switch (feldID){
					case 102:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 113:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 124:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 135:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 146:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 157:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 103:
				pruefRaster[0] = raster.getFeldtypAt(0,3);
				pruefRaster[1] = raster.getFeldtypAt(1,4);
				pruefRaster[2] = raster.getFeldtypAt(2,5);
				pruefRaster[3] = raster.getFeldtypAt(3,6);
				pruefRaster[4] = raster.getFeldtypAt(4,7);
				switch (feldID){
					case 103:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 114:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 125:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 136:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 147:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 104:
				pruefRaster[0] = raster.getFeldtypAt(0,4);
				pruefRaster[1] = raster.getFeldtypAt(1,5);
				pruefRaster[2] = raster.getFeldtypAt(2,6);
				pruefRaster[3] = raster.getFeldtypAt(3,7);
				switch (feldID){
					case 104:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 115:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 126:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 137:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[4] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			
			// Rising diagonals that start on row 0 to the right of column 0. The slot index is the
			// row here too, so cell (column, row) sits in slot row. For example, 143 (column 4,
			// row 3) on diagonal 110 is slot 3.
			case 110:
				pruefRaster[0] = raster.getFeldtypAt(1,0);
				pruefRaster[1] = raster.getFeldtypAt(2,1);
				pruefRaster[2] = raster.getFeldtypAt(3,2);
				pruefRaster[3] = raster.getFeldtypAt(4,3);
				pruefRaster[4] = raster.getFeldtypAt(5,4);
				pruefRaster[5] = raster.getFeldtypAt(6,5);
				pruefRaster[6] = raster.getFeldtypAt(7,6);
				pruefRaster[7] = raster.getFeldtypAt(8,7);
				switch (feldID){
					case 110:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 121:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 132:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 143:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 154:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 165:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 176:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
					case 187:
						pruefRaster[7] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 120:
				pruefRaster[0] = raster.getFeldtypAt(2,0);
				pruefRaster[1] = raster.getFeldtypAt(3,1);
				pruefRaster[2] = raster.getFeldtypAt(4,2);
				pruefRaster[3] = raster.getFeldtypAt(5,3);
				pruefRaster[4] = raster.getFeldtypAt(6,4);
				pruefRaster[5] = raster.getFeldtypAt(7,5);
				pruefRaster[6] = raster.getFeldtypAt(8,6);
				switch (feldID){
					case 120:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 131:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 142:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 153:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 164:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 175:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 186:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 130:
				pruefRaster[0] = raster.getFeldtypAt(3,0);
				pruefRaster[1] = raster.getFeldtypAt(4,1);
				pruefRaster[2] = raster.getFeldtypAt(5,2);
				pruefRaster[3] = raster.getFeldtypAt(6,3);
				pruefRaster[4] = raster.getFeldtypAt(7,4);
				pruefRaster[5] = raster.getFeldtypAt(8,5);
				switch (feldID){
					case 130:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 141:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 152:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 163:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 174:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 185:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 140:
				pruefRaster[0] = raster.getFeldtypAt(4,0);
				pruefRaster[1] = raster.getFeldtypAt(5,1);
				pruefRaster[2] = raster.getFeldtypAt(6,2);
				pruefRaster[3] = raster.getFeldtypAt(7,3);
				pruefRaster[4] = raster.getFeldtypAt(8,4);
				switch (feldID){
					case 140:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 151:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 162:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 173:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 184:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 150:
				pruefRaster[0] = raster.getFeldtypAt(5,0);
				pruefRaster[1] = raster.getFeldtypAt(6,1);
				pruefRaster[2] = raster.getFeldtypAt(7,2);
				pruefRaster[3] = raster.getFeldtypAt(8,3);
				switch (feldID){
					case 150:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 161:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 172:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 183:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[4] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			
			// Falling diagonals start at row 0 and step one column left per row. Slot index equals
			// row: for diagonal 230, slot 0 is (3,0) and slot 3 is (0,3).
			case 230:
				pruefRaster[0] = raster.getFeldtypAt(3,0);
				pruefRaster[1] = raster.getFeldtypAt(2,1);
				pruefRaster[2] = raster.getFeldtypAt(1,2);
				pruefRaster[3] = raster.getFeldtypAt(0,3);
				// For example, 121 is column 2, row 1. That cell is the second cell of diagonal
				// 230, so slot 1 is marked.
				switch (feldID){
					case 130:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 121:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 112:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 103:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
				}
				// A four-cell diagonal pads slots 4 to 8. This leaves window 0 as the only window
				// without BLOCK.
				pruefRaster[4] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 240:
				pruefRaster[0] = raster.getFeldtypAt(4,0);
				pruefRaster[1] = raster.getFeldtypAt(3,1);
				pruefRaster[2] = raster.getFeldtypAt(2,2);
				pruefRaster[3] = raster.getFeldtypAt(1,3);
				pruefRaster[4] = raster.getFeldtypAt(0,4);
				switch (feldID){
					case 140:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 131:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 122:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 113:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 104:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 250:
				pruefRaster[0] = raster.getFeldtypAt(5,0);
				pruefRaster[1] = raster.getFeldtypAt(4,1);
				pruefRaster[2] = raster.getFeldtypAt(3,2);
				pruefRaster[3] = raster.getFeldtypAt(2,3);
				pruefRaster[4] = raster.getFeldtypAt(1,4);
				pruefRaster[5] = raster.getFeldtypAt(0,5);
				switch (feldID){
					case 150:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 141:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 132:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 123:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 114:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 105:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 260:
				pruefRaster[0] = raster.getFeldtypAt(6,0);
				pruefRaster[1] = raster.getFeldtypAt(5,1);
				pruefRaster[2] = raster.getFeldtypAt(4,2);
				pruefRaster[3] = raster.getFeldtypAt(3,3);
				pruefRaster[4] = raster.getFeldtypAt(2,4);
				pruefRaster[5] = raster.getFeldtypAt(1,5);
				pruefRaster[6] = raster.getFeldtypAt(0,6);
				switch (feldID){
					case 160:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 151:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 142:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 133:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 124:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 115:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 106:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 270:
				pruefRaster[0] = raster.getFeldtypAt(7,0);
				pruefRaster[1] = raster.getFeldtypAt(6,1);
				pruefRaster[2] = raster.getFeldtypAt(5,2);
				pruefRaster[3] = raster.getFeldtypAt(4,3);
				pruefRaster[4] = raster.getFeldtypAt(3,4);
				pruefRaster[5] = raster.getFeldtypAt(2,5);
				pruefRaster[6] = raster.getFeldtypAt(1,6);
				pruefRaster[7] = raster.getFeldtypAt(0,7);
				switch (feldID){
					case 170:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 161:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 152:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 143:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 134:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 125:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 116:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
					case 107:
						pruefRaster[7] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			// Longest falling diagonals: 270 runs from (7,0) to (0,7) and 280 from (8,0) to (1,7).
			// Each has eight cells and pads only slot 8.
			case 280:
				pruefRaster[0] = raster.getFeldtypAt(8,0);
				pruefRaster[1] = raster.getFeldtypAt(7,1);
				pruefRaster[2] = raster.getFeldtypAt(6,2);
				pruefRaster[3] = raster.getFeldtypAt(5,3);
				pruefRaster[4] = raster.getFeldtypAt(4,4);
				pruefRaster[5] = raster.getFeldtypAt(3,5);
				pruefRaster[6] = raster.getFeldtypAt(2,6);
				pruefRaster[7] = raster.getFeldtypAt(1,7);
				switch (feldID){
					case 180:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 171:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 162:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 153:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 144:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 135:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 126:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
					case 117:
						pruefRaster[7] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			// Falling diagonals 281 to 284 start on column 8 above row 0, at row 1 to 4. Slot 0 is
			// therefore that higher row, not row 0, and slot k is row (start + k). For example, on
			// 281, 163 (column 6, row 3) is slot 2.
			case 281:
				pruefRaster[0] = raster.getFeldtypAt(8,1);
				pruefRaster[1] = raster.getFeldtypAt(7,2);
				pruefRaster[2] = raster.getFeldtypAt(6,3);
				pruefRaster[3] = raster.getFeldtypAt(5,4);
				pruefRaster[4] = raster.getFeldtypAt(4,5);
				pruefRaster[5] = raster.getFeldtypAt(3,6);
				pruefRaster[6] = raster.getFeldtypAt(2,7);
				switch (feldID){
					case 181:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 172:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 163:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 154:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 145:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 136:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
					case 127:
						pruefRaster[6] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 282:
				pruefRaster[0] = raster.getFeldtypAt(8,2);
				pruefRaster[1] = raster.getFeldtypAt(7,3);
				pruefRaster[2] = raster.getFeldtypAt(6,4);
				pruefRaster[3] = raster.getFeldtypAt(5,5);
				pruefRaster[4] = raster.getFeldtypAt(4,6);
				pruefRaster[5] = raster.getFeldtypAt(3,7);
				switch (feldID){
					case 182:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 173:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 164:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 155:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 146:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
					case 137:
						pruefRaster[5] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			case 283:
				pruefRaster[0] = raster.getFeldtypAt(8,3);
				pruefRaster[1] = raster.getFeldtypAt(7,4);
				pruefRaster[2] = raster.getFeldtypAt(6,5);
				pruefRaster[3] = raster.getFeldtypAt(5,6);
				pruefRaster[4] = raster.getFeldtypAt(4,7);
				switch (feldID){
					case 183:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 174:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 165:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 156:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
					case 147:
						pruefRaster[4] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
			// Shortest falling diagonal from the right edge, running from (8,4) to (5,7). It has
			// four cells, so five padding slots.
			case 284:
				pruefRaster[0] = raster.getFeldtypAt(8,4);
				pruefRaster[1] = raster.getFeldtypAt(7,5);
				pruefRaster[2] = raster.getFeldtypAt(6,6);
				pruefRaster[3] = raster.getFeldtypAt(5,7);
				switch (feldID){
					case 184:
						pruefRaster[0] = G4Raster.Feldtyp.OPTION;
						break;
					case 175:
						pruefRaster[1] = G4Raster.Feldtyp.OPTION;
						break;
					case 166:
						pruefRaster[2] = G4Raster.Feldtyp.OPTION;
						break;
					case 157:
						pruefRaster[3] = G4Raster.Feldtyp.OPTION;
						break;
				}
				pruefRaster[4] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[5] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[6] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[7] = G4Raster.Feldtyp.BLOCK;
				pruefRaster[8] = G4Raster.Feldtyp.BLOCK;
				break;
		}

		// Codes not handled above return the array with every slot at Feldtyp's default value.
		return pruefRaster;

	}
}
