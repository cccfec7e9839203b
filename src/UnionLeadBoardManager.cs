/*
 * Sends a mini-game's score to its board (leaderboardId, set per game in the scene) and shows the
 * board, connecting to the games service first when not connected.
 */
using UnityEngine;
using UnionAssets.FLE;

public class UnionLeadBoardManager : MonoBehaviour {

	public string leaderboardId;

	public void InitializeLeaderBoardAndSubmitScore(int score) {
		if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
			GooglePlayConnection.Instance.Connect();
		Leaderboards.SubmitScore(leaderboardId, score);
		Leaderboards.ShowLeaderboard(leaderboardId);
	}
}
