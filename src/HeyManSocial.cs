/*
 * Passes scores and achievements to Unity's Social API and opens its achievement and leaderboard
 * screens. The static instance is set in Start, so GetInstance returns null until that runs.
 */
using UnityEngine;

/// <summary>
/// Sends scores and achievements to the platform's game service and opens its screens.
/// </summary>
public class HeyManSocial : MonoBehaviour {

	private static HeyManSocial instance = null;
	public string leaderBoardName;
	public string leaderBoardComboName;

	void Start () {
		instance = this;
	}

	public static HeyManSocial GetInstance()
	{
		return instance;
	}

	public void SendReportScore(int score, string leaderBoard)
	{
		// The success flag from the service is ignored, so a failed report passes without notice.
		Social.ReportScore(score, leaderBoard, success => {});
	}

	public void SendReportComboScore(int combo, string leaderBoard)
	{
		SendReportScore(combo, leaderBoard);
	}

	public void SendReportClearAchivement(string achievementID)
	{
		// 100.0 reports the achievement as fully complete.
		Social.ReportProgress(achievementID, 100.0, success => {});
	}

	public void ShowAchivementUI()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderBoardUI()
	{
		Social.ShowLeaderboardUI();
	}
}
