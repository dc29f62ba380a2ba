/*
 * Builds a fixed table of twelve Difficulty entries in the constructor and hands them out by
 * index; each entry's first argument is its own index.
 */
using UnityEngine;

public class DifficultyHolder {
	private Difficulty[] difficulty = new Difficulty[ DIFF_MAX ];
	public	static int		DIFF_MAX		= 12;

	public	DifficultyHolder() {
		Util.debugPrint( "AAAAA" );
		int no = 0;
		// The counter no is both the slot and the id; it rises after each entry, so the last call
		// fills slot 11.
		difficulty[no] = Difficulty.create( no, 0.008f, 0.6f, 5, 5, 0.10f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.008f, 0.65f, 10, 10, 0.20f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.008f, 0.68f, 15, 15, 0.20f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.008f, 0.70f, 20, 20, 0.20f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.020f, 0.75f, 30, 25, 0.20f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.020f, 0.60f, 40, 30, 0.20f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.020f, 0.60f, 50, 35, 0.225f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.040f, 0.60f, 60, 40, 0.25f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.040f, 0.60f, 70, 45, 0.275f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.040f, 0.60f, 80, 45, 0.275f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.040f, 0.60f, 90, 45, 0.275f );
		no ++;
		difficulty[no] = Difficulty.create( no, 0.040f, 2f, 100, 50, 0.30f );
		no ++;
	}
	
	/// <summary>
	/// Valid ids run from 0 to 11; any other id throws IndexOutOfRangeException.
	/// </summary>
	public Difficulty getDifficulty( int id ) {
		return difficulty[ id ];
	}
}
