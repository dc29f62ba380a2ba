using UnityEngine;

/// <summary>
/// Counts kept in PlayerPrefs.
/// </summary>
public class StorageMan {

	/// <summary>
	/// Counts its calls; 1 means the first launch ever.
	/// </summary>
	public static int GetFirstTimeInvoke() {
		int count = PlayerPrefs.GetInt("FirstTimeInvoke") + 1;
		PlayerPrefs.SetInt("FirstTimeInvoke", count);
		PlayerPrefs.Save();
		return count;
	}

	public static void IncreaseSmashRest(int count) {
		PlayerPrefs.SetInt("SmashRest", PlayerPrefs.GetInt("SmashRest") + count);
		PlayerPrefs.Save();
	}
}
