using UnityEngine;

public class GameServiceManager : MonoBehaviour {

	public string googlePlayGamesLeaderBoardID = "YOUR_GOOGLE_PLAY_LEADERBOARD_ID";
	public string gameCenterLeaderBoardID = "YOUR_GAME_CENTER_LEADERBOARD_ID";

	// Use this for initialization
	void Start () 
	{
		#if UNITY_ANDROID
		GooglePlayGames.PlayGamesPlatform.Activate();

		if(SecurePlayerPrefs.GetInt("DidLoginToPlay", 0, "SECRET_KEY") > 0)
		{
			SecurePlayerPrefs.SetInt ("OutFromAppForActions", 1, "SECRET_KEY");
			Social.localUser.Authenticate((bool success) => 
			                              {
				if (success) 
				{
					SecurePlayerPrefs.SetInt("DidLoginToPlay", 1, "SECRET_KEY");
					if(Prefs.getHighScoreInMeters() > 0 && SecurePlayerPrefs.GetInt("FailedToPostHighScore", 1, "SECRET_KEY") == 1)
					{
						Social.ReportScore(Prefs.getHighScoreInMeters(), googlePlayGamesLeaderBoardID, (bool success2) => 
						                   {
							if (!success2) 
							{
								SecurePlayerPrefs.SetInt("FailedToPostHighScore", 1, "SECRET_KEY");
							} 
							else
							{
								SecurePlayerPrefs.SetInt("FailedToPostHighScore", 0, "SECRET_KEY");
							}
						});
					}
				}
			});
		}
		#endif
	}

	public void PostHighScore(int score)
	{
		if(score > 0)
		{
			#if UNITY_ANDROID
			Social.ReportScore(score, googlePlayGamesLeaderBoardID, (bool success) => 
			                   {
				if (!success) 
				{
					SecurePlayerPrefs.SetInt("FailedToPostHighScore", 1, "SECRET_KEY");
				} 
				else
				{
					SecurePlayerPrefs.SetInt("FailedToPostHighScore", 0, "SECRET_KEY");
				}
			});
			#endif
		}
	}

	#if UNITY_ANDROID
	public void LoadHighScore()
	{
		string userId =  Social.localUser.id;

		Social.LoadScores (googlePlayGamesLeaderBoardID, scores => 
		                   {
			if (scores.Length > 0) 
			{
				foreach (UnityEngine.SocialPlatforms.IScore score in scores) 
				{
					if(score.userID.Equals(userId))
					{
						break;
					}
				}
			}
		});
	}
	#endif
}
