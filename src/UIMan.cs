/*
 * Holds accumulated and daily ranking data passed in as name and score strings, shows or hides the
 * NGUI disconnected and pause indicators, and opens the friends screen of the community GUI.
 */
using UnityEngine;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;
using Cyvanix.AppSteroid.Managers;


public class UIMan : MonoBehaviour {

	private GameObject labelDisconnected;
	public UITexture nguiTexDisconnected;
	public UITexture nguiTexPause;
	/// <summary>
	/// Written only through setScoreBoardActive; starts false and is cleared again by the reset
	/// button.
	/// </summary>
	private bool showScoreBoard;

	public RankInfo accum = new RankInfo ();
	public RankInfo daily = new RankInfo ();
	public string accumRankName;
	public string accumRankScore;
	public string accumRank;

	public string dailyRankName;
	public string dailyRankScore;
	public string dailyRank;

	public void setScoreBoardActive(bool flag) {
		print ("UGAAAAAA" + flag);
		showScoreBoard = flag;
	}

	// Use this for initialization
	void Start () {
		setScoreBoardActive (false);
	}
	
	/// <summary>
	/// Activating or deactivating the texture's GameObject shows or hides the indicator.
	/// </summary>
	public void ShowDisconnected(bool b) {
		nguiTexDisconnected.gameObject.SetActive(b);
	}

	public void ShowPause(bool b) {
		nguiTexPause.gameObject.SetActive(b);
	}	
	
	// Update is called once per frame
	void Update () {
	}

	public void setAccumInfo(string names, string scores) {
		Util.debugPrint ("set AccumInfo");
		accum.setInfo (names, scores, string.Empty);
	}


	public void setDailyInfo(string names, string scores) {
		Util.debugPrint ("set DailyInfo");
		daily.setInfo (names, scores, string.Empty);
	}

	public void onDailyRankClick() {
		Util.debugPrint ("onDailyRankClick");
	}
	
	public void onAccumRankClick() {
		Util.debugPrint ("onAccumRankClick");
	}
	
	public void onResetClick() {
		Util.debugPrint ("onResetClick");
		setScoreBoardActive (false);
	}

	public void showAccumInfo() {
	}

	public void setMyAccumRank(string rank) {
		// Only the accumulated ranking gets a personal rank; daily has no matching setter.
		accum.rank = rank;
	}

	public void showFrenbeeGUI() {
		FASGui.ShowGUI (FASGui.Mode.FRIEND, "test1", FASGui.Mode.CLOSE, false, null);
	}
}
