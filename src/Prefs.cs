/*
 * Wraps SecurePlayerPrefs with named keys for scores, a rate-us counter, access token data, game,
 * user and platform values, and per-table update stamps. Most reads return a fixed default when
 * the key is absent. The score getters differ: on a missing key they also write the given default,
 * so it becomes the stored value.
 */
using System;

/// <summary>
/// PlayerPrefs Key
/// </summary>
public class Prefs
{
	/// <summary>
	/// These strings are the keys used in storage; renaming one leaves values already saved under
	/// the old string unreachable.
	/// </summary>
	public const string KEY_ACCESS_TOKEN = "accessToken";
	public const string KEY_ACCESS_TOKEN_EXPIRATION_DATE = "accessTokenExp";
	public const string KEY_GAME_ID = "gameId";
	public const string KEY_USER_ID = "userId";
    public const string KEY_APP_ADDRESS = "appaddress";
    public const string KEY_APP_RATEUS_ENABLED = "rateusenabled";
    public const string KEY_TIME_SINCE_LAST_PLAYED = "timesincelastplayed";

	public const string KEY_HIGH_SCORE = "HighScore"; //Score
	public const string KEY_HIGH_SCORE_IN_METERS = "HighScoreInMeters"; //Score
    public const string KEY_LAST_SCORE = "LastScore"; //Score
	public const string KEY_PLATFORM = "Platform";

	public const string KEY_FACEBOOK_LOGGED_SCORE = "FacebookLoggedScore"; //Score

    /// <summary>
    /// Gets the last updated time by table name.
    /// </summary>
    /// <returns>The last updated by table name.</returns>
    /// <param name="strTableName">String table name.</param>
    public static string getLastUpdatedByTableName(string strTableName)
    {
        // The table name itself is the key, so a table named like one of the constants above would
        // share its value; an unknown table gives an empty string.
        return SecurePlayerPrefs.GetString(strTableName, string.Empty, "SECRET_KEY");
    }

    public static void setLastUpdatedByTableName(string strTableName, string strDateLastUpdated)
    {
        SecurePlayerPrefs.SetString(strTableName, strDateLastUpdated, "SECRET_KEY");
    }

	public static float getHighScore(float defaultScore = 0f)
	{
		// On the first call the default is written as well as returned. For example,
		// getHighScore(3f) with nothing stored saves 3, and a later getHighScore() returns 3, not
		// 0.
		if (SecurePlayerPrefs.HasKey(KEY_HIGH_SCORE)) {
			return SecurePlayerPrefs.GetFloat(KEY_HIGH_SCORE, 0f, "SECRET_KEY");
		} else {
			SecurePlayerPrefs.SetFloat(KEY_HIGH_SCORE, defaultScore, "SECRET_KEY");
			return defaultScore;
		}
	}
	public static void SetHighScore(float score)
	{
		SecurePlayerPrefs.SetFloat(KEY_HIGH_SCORE, score, "SECRET_KEY");
	}

	public static void SetHighScoreInMeters(int score)
	{
		SecurePlayerPrefs.SetInt(KEY_HIGH_SCORE_IN_METERS, score, "SECRET_KEY");
	}
	/// <summary>
	/// Follows the same write-on-first-read rule as getHighScore, for the integer score in meters.
	/// </summary>
	public static int getHighScoreInMeters(int defaultScore = 0)
	{
		if (SecurePlayerPrefs.HasKey(KEY_HIGH_SCORE_IN_METERS))
		{
			return SecurePlayerPrefs.GetInt(KEY_HIGH_SCORE_IN_METERS, 0, "SECRET_KEY");
		} else 
		{
			SecurePlayerPrefs.SetInt(KEY_HIGH_SCORE_IN_METERS, defaultScore, "SECRET_KEY");
			return defaultScore;
		}
	}


	/// <summary>
	/// Returns 0 by default before any score has been logged, so FacebookManager treats every
	/// milestone as not yet reached.
	/// </summary>
	public static int getLastFacebookLoggedScore(int defaultScore = 0)
	{
		if (SecurePlayerPrefs.HasKey(KEY_FACEBOOK_LOGGED_SCORE))
		{
			return SecurePlayerPrefs.GetInt(KEY_FACEBOOK_LOGGED_SCORE, 0, "SECRET_KEY");
		} else 
		{
			SecurePlayerPrefs.SetInt(KEY_FACEBOOK_LOGGED_SCORE, defaultScore, "SECRET_KEY");
			return defaultScore;
		}
	}
	
	public static void setFacebookLoggedScore(int score)
	{
		SecurePlayerPrefs.SetInt(KEY_FACEBOOK_LOGGED_SCORE, score, "SECRET_KEY");
	}

    public static string getTimeSincePlayed()
    {
		// Holds the text of a DateTime; an empty result means nothing has been saved yet.
		return SecurePlayerPrefs.GetString(KEY_TIME_SINCE_LAST_PLAYED, string.Empty, "SECRET_KEY");
    }

    public static void setTimeSincePlayed(string strTimeSincePlayed)
    {
        SecurePlayerPrefs.SetString(KEY_TIME_SINCE_LAST_PLAYED, strTimeSincePlayed, "SECRET_KEY");
    }

	public static string getAccessToken()
	{
		return SecurePlayerPrefs.GetString(KEY_ACCESS_TOKEN, string.Empty, "SECRET_KEY");
	}

    /// <summary>
    /// 0 means no game endings have been counted yet, and -1 means the prompt is turned off. Any
    /// positive number is the count of endings RateUs has recorded.
    /// </summary>
    public static int getRateUs()
    {
		return SecurePlayerPrefs.GetInt(KEY_APP_RATEUS_ENABLED, 0, "SECRET_KEY");
    }

    public static void setRateUsDisable()
    {
		// -1 is the value RateUs checks to stop counting and prompting.
		SecurePlayerPrefs.SetInt(KEY_APP_RATEUS_ENABLED, -1, "SECRET_KEY");
    }

    public static void setRateUs(int nGameCount)
    {
		SecurePlayerPrefs.SetInt(KEY_APP_RATEUS_ENABLED, nGameCount, "SECRET_KEY");
    }

	public static void setAccessToken(string accessToken)
	{
		SecurePlayerPrefs.SetString(KEY_ACCESS_TOKEN, accessToken, "SECRET_KEY");
	}

	public static long getAccessTokenExpirationDate()
	{
		// Stored as DateTime ticks; 0 is returned when no expiration has been saved.
		return SecurePlayerPrefs.GetLong(KEY_ACCESS_TOKEN_EXPIRATION_DATE, 0, "SECRET_KEY");
	}
	
	public static void setAccessTokenExpirationDate(long dateTimeTicks)
	{
		SecurePlayerPrefs.SetLong(KEY_ACCESS_TOKEN_EXPIRATION_DATE, dateTimeTicks, "SECRET_KEY");
	}

	public static int getGameId()
	{
		return SecurePlayerPrefs.GetInt(KEY_GAME_ID, 0, "SECRET_KEY");
	}
	
	public static void setGameId(int gameId)
	{
		SecurePlayerPrefs.SetInt(KEY_GAME_ID, gameId, "SECRET_KEY");
	}

	public static int getUserId()
	{
		return SecurePlayerPrefs.GetInt(KEY_USER_ID, 0, "SECRET_KEY");
	}

	public static void setUserId(int userId)
	{
		SecurePlayerPrefs.SetInt(KEY_USER_ID, userId, "SECRET_KEY");
	}

	public static string getPlatform()
	{
		return SecurePlayerPrefs.GetString(KEY_PLATFORM, string.Empty, "SECRET_KEY");
	}
	
	public static void setPlatform(string platform)
	{
		SecurePlayerPrefs.SetString(KEY_PLATFORM, platform, "SECRET_KEY");
	}

	public static bool hasKey(string key)
	{
		// Checks the key exactly as given, with no prefix or constant applied here.
		return SecurePlayerPrefs.HasKey(key);
	}	
	
	public static void setGameAddress(string strGameAddress)
	{
		SecurePlayerPrefs.SetString(KEY_APP_ADDRESS, strGameAddress, "SECRET_KEY");
	}
	
	public static string getGameAddress()
	{
		return SecurePlayerPrefs.GetString(KEY_APP_ADDRESS, string.Empty, "SECRET_KEY");
	}
}
