/*
 * Checks, through console commands and the Prefs accessors, that saved values persist, that the
 * rate-us prompt appears at set endgame counts and stops once declined or at its last count, and
 * that scheduled notification texts change once the last play is old enough. Each test gets a new
 * data folder, and Run returns only that command's output.
 */
using System;
using System.IO;
using Xunit;

public class SavedValuesTests : SceneTest
{
	[Fact]
	public void PrefsAreSavedEncryptedAndReadBack()
	{
		Run("highscore 321");
		Prefs.setAccessToken("token-abc");
		Prefs.setAccessTokenExpirationDate(635000000000000000);
		Prefs.SetHighScore(12.5f);

		// The token is missing from the saved file's text, yet the prefs command prints it.
		Assert.DoesNotContain("token-abc", File.ReadAllText(Path.Combine(dataPath, "SecurePlayerPrefs.txt")));
		Assert.Equal(12.5f, Prefs.getHighScore());
		string prefs = Run("prefs");
		Assert.Contains("high score in meters: 321", prefs);
		Assert.Contains("access token: token-abc, expires 635000000000000000", prefs);
	}

	[Fact]
	public void RateUsPromptsAtListedCountsUntilDeclined()
	{
		Assert.DoesNotContain("Rate us!", Run("endgame") + Run("endgame"));
		Assert.Contains("Rate us!", Run("endgame"));
		Run("rate later");
		Assert.Equal(3, Prefs.getRateUs());
		// Endgames four to nine stay silent and the tenth prompts again.
		for (int i = 4; i < 10; i++)
		{
			Assert.DoesNotContain("Rate us!", Run("endgame"));
		}
		Assert.Contains("Rate us!", Run("endgame"));
		Run("rate decline");
		Assert.DoesNotContain("Rate us!", Run("endgame"));
		Assert.Equal(-1, Prefs.getRateUs());
	}

	[Fact]
	public void RateUsTurnsOffAtTheLastCountAndRateOpensTheStore()
	{
		// From 24, the next endgame still prompts, then stores -1 so no later one does.
		Prefs.setRateUs(24);
		Assert.Contains("Rate us!", Run("endgame"));
		Assert.Equal(-1, Prefs.getRateUs());
		Assert.Contains("Opening " + Program.StoreUrl, Run("rate rate"));
	}

	[Fact]
	public void ScheduleRotatesTheMessagesWhoseDelayPassed()
	{
		Prefs.SetHighScoreInMeters(321);
		string first = Run("schedule");
		Assert.Contains("Notification in 86400 s", first);
		Assert.Contains("Your best is 321 meters. Can you beat it?", first);
		Assert.Contains("Come back and beat your 321 meters!", first);

		// Two days since the last play replaces the best-score message with the waiting-run one.
		Prefs.setTimeSincePlayed(DateTime.Now.AddDays(-2).ToString());
		string second = Run("schedule");
		Assert.Contains("Your next run is waiting for you!", second);
		Assert.DoesNotContain("Your best is", second);
		Assert.Contains("Come back and beat your 321 meters!", second);
		Assert.Contains("notifications canceled", Run("unschedule"));
	}
}
