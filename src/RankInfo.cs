/*
 * Holds the names, scores and rank strings of a ranking, set together through setInfo.
 */
using UnityEngine;

public class RankInfo {
	public string names;
	public string scores;
	public string rank;

	public void setInfo(string names, string scores, string rank) {
		this.names = names;
		this.scores = scores;
		this.rank = rank;
	}
}
