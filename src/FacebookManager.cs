using UnityEngine;
using Facebook.MiniJSON;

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
		int [] ar = new int[]{100, 200, 300, 400, 500, 600, 700};

		int lastScore = Prefs.getLastFacebookLoggedScore();

		if(score > lastScore)
		{
			for(int i = 0; i < ar.Length; i++)
			{
				if(lastScore < ar[i] && score >= ar[i])
				{
					FB.AppEvents.LogEvent("High Score " + ar[i]);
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
		string pictureToShare = this.pictureUrl;

		FB.Feed(
			linkCaption: this.caption,
			link: shareUrl,
			picture: pictureToShare,
			linkName: this.appName,
			linkDescription: this.message
			);
	}
	
}
