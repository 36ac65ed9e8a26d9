/*
 * Wraps the Facebook SDK: it initializes and activates the app on each enable, posts a feed story
 * after logging in when needed, and logs one app event per score milestone newly crossed.
 */
using UnityEngine;

public class FacebookManager : MonoBehaviour {

	private string message;
	public string pictureUrl = string.Empty;
	public string shareUrl = string.Empty;
	public string appName = string.Empty;
	public string caption = "Install NOW!";

	public void OnEnable()
	{
		FB.Init(OnInitComplete);
	}

	private void OnInitComplete()
	{
		FB.ActivateApp();
	}

	public void Share(string message)
	{
		// Stored before any login so that PostFeed, reached later through LoginCallback, still has
		// the text to post.
		this.message = message;

		if (!FB.IsLoggedIn)
		{
			FB.Login (string.Empty, LoginCallback);
		}
		else
		{
			PostFeed();
		}
	}

	public void PostHighScoreEvent(int score)
	{
		int [] scoreMilestones = new int[]{100, 200, 300, 400, 500, 600, 700};

		int lastScore = Prefs.getLastFacebookLoggedScore();

		if(score > lastScore)
		{
			for(int i = 0; i < scoreMilestones.Length; i++)
			{
				// Example: with 150 last logged and a score of 420, this logs 200, 300 and 400,
				// then stores 420, so a later 450 logs nothing.
				if(lastScore < scoreMilestones[i] && score >= scoreMilestones[i])
				{
					FB.AppEvents.LogEvent("High Score " + scoreMilestones[i]);
				}
			}

			Prefs.setFacebookLoggedScore(score);
		}

	}

	private void LoginCallback(FBResult result)
	{
		if (FB.IsLoggedIn)
		{
			PostFeed();
		}
	}

	private void PostFeed()
	{
		FB.Feed(
			linkCaption: this.caption,
			link: shareUrl,
			picture: this.pictureUrl,
			linkName: this.appName,
			linkDescription: this.message
			);
	}
	
}
