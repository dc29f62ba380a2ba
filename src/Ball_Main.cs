/*
 * Publishes the instance statically and saves gameStat to PlayerPrefs on request.
 */
using UnityEngine;

public class Ball_Main : MonoBehaviour {
	public static Ball_Main instance;
	public int gameStat;

	void Awake () {
		// The last one to wake replaces any earlier one.
		instance = this;
	}

	public void saveState() {
		PlayerPrefs.SetInt("gameStat", gameStat);
		PlayerPrefs.Save();
	}
}
