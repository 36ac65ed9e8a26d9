using System;
using OnePF;
using UnityEngine;
using Xunit;

public class OnlineServicesTests : SceneTest
{
	[Fact]
	public void ShareSignsInAndPostsTheFeed()
	{
		Assert.Contains("Facebook feed: YOUR_APP_NAME | Install NOW! | " + Program.StoreUrl + " | http://example.com/icon.png | my text", Run("share my text"));
	}

	[Fact]
	public void HighScoreEventsLogEachMilestoneOnce()
	{
		string first = Run("fbscore 250");
		Assert.Contains("High Score 200", first);
		Assert.DoesNotContain("High Score 300", first);
		Assert.DoesNotContain("High Score", Run("fbscore 250"));
		string next = Run("fbscore 320");
		Assert.Contains("High Score 300", next);
		Assert.DoesNotContain("High Score 200", next);
	}

	[Fact]
	public void LeaderboardRecordsAFailedPostAndRepostsAtAReturningStart()
	{
		// AddComponent on an active object runs Awake, OnEnable and Start at once, so each new
		// GameObject here replays a game start.
		new GameObject("Leaderboard").AddComponent<GameServiceManager>();
		Run("score 40");
		Assert.Equal(1, SecurePlayerPrefs.GetInt("FailedToPostHighScore", 0, "SECRET_KEY"));

		SecurePlayerPrefs.SetInt("DidLoginToPlay", 1, "SECRET_KEY");
		Prefs.SetHighScoreInMeters(40);
		new GameObject("Leaderboard").AddComponent<GameServiceManager>();
		Assert.Equal(0, SecurePlayerPrefs.GetInt("FailedToPostHighScore", 1, "SECRET_KEY"));
		Assert.Contains(Environment.UserName + " 40", Run("scores"));
	}

	[Fact]
	public void UnpaidPurchaseFailsAndAnOwnedProductIsFoundAtStart()
	{
		Assert.Contains("Event: purchase failed", Run("buy"));
		Assert.Contains("Event: purchase failed", Run("restore"));
		OpenIAB.SetOwned("bhremoveads", true);
		try
		{
			new GameObject("Billing").AddComponent<OpenIABManager>();
			Assert.Equal(1, SecurePlayerPrefs.GetInt("AdsFree", 0, "SECRET_KEY"));
			Assert.Contains("Event: ads removed", Run("restore"));
		}
		finally
		{
			OpenIAB.SetOwned("bhremoveads", false);
		}
	}

	[Fact]
	public void RestoreButtonAsksToBuyRemoveAds()
	{
		string output = Run("restorebutton");
		Assert.Contains("Billing: bhremoveads not paid", output);
		Assert.Contains("Event: restore button clicked", output);
		Assert.Equal(1, SecurePlayerPrefs.GetInt("OutFromAppForActions", 0, "SECRET_KEY"));
	}

	[Fact]
	public void MoreGamesButtonOpensTheDeveloperPage()
	{
		Assert.Contains("Opening http://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", Run("moregames"));
		Assert.Equal(1, SecurePlayerPrefs.GetInt("OutFromAppForActions", 0, "SECRET_KEY"));
	}

	[Fact]
	public void ProductViewOpensTheProductPage()
	{
		Assert.Contains("Opening http://play.google.com/store/apps/details?id=com.example.game", Run("product com.example.game"));
	}

	[Fact]
	public void RewardedVideoMutesThenRestoresTheSavedSound()
	{
		SecurePlayerPrefs.SetFloat("SoundOn", 0.5f, "SECRET_KEY");
		// -1 stays if the started event never fires; the handler records the volume while the
		// video plays.
		float volumeDuringVideo = -1;
		Action<bool> started = value => volumeDuringVideo = AudioListener.volume;
		AdsManager.RewardedVideoStartedEvent += started;
		string output = Run("video");
		// Removed at once because the event is static and would outlive this test.
		AdsManager.RewardedVideoStartedEvent -= started;

		Assert.True(Program.video.videoButton.activeSelf);
		Assert.Equal(0f, volumeDuringVideo);
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Contains("Video finish status: True", output);
	}
}
