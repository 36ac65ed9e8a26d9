/*
 * Drives the game's scripts from a console. BuildScene creates one GameObject per script, tags the
 * ones scripts look up by tag and fills in the fields they read, all before activating anything,
 * so no Awake, OnEnable or Start runs on a half-set object. The components stay in static fields
 * for Run. Main passes Run each line of standard input. Run calls a component method, sends a
 * message to the EventListener's object as the engine would, or calls a static helper, and prints
 * the command list for any line it cannot use.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the scene that the scripts expect, then hands each command of standard input on
/// as the engine or the rest of the game would.
/// </summary>
public static class Program
{
	/// <summary>
	/// Handed both to the Facebook manager as its share link and to RateUs.EndOfGameTriggerRateUs
	/// by the endgame command.
	/// </summary>
	public const string StoreUrl = "http://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME";
	public const string Commands = "commands: devicedata, active [fromBackground], background, resign, share TEXT, fbscore N, score N, scores, moregames, restorebutton, video, buy, restore, color N, anim NAME true|false, product ID, highscore N, prefs, endgame, rate rate|later|decline, schedule, unschedule, quit";

	/// <summary>
	/// All eight are set once by BuildScene and then read by Run and the tests, so Run only works
	/// after BuildScene.
	/// </summary>
	public static EventListener events;
	public static FacebookManager facebook;
	public static GameServiceManager gameService;
	public static OpenIABManager iab;
	public static PlayerAnimationController player;
	public static RewardedVideoScript video;
	public static MoreGameButtonScript moreGames;
	public static RestoreButtonScript restoreButton;

	public static void Main()
	{
		BuildScene();
		Console.WriteLine(Commands);
		string line;
		// Stops at end of input, where ReadLine gives null, or when Run answers false, which it
		// does only for quit.
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	private static T Create<T>(string name, string tag) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.tag = tag;
		gameObject.SetActive(false);
		return gameObject.AddComponent<T>();
	}

	public static void BuildScene()
	{
		// Subscribed before any object is active, so these events are printed even when a script
		// raises them during its own start.
		OpenIABManager.adsRemovedEvent += () => Console.WriteLine("Event: ads removed");
		OpenIABManager.purchaseFailedEvent += () => Console.WriteLine("Event: purchase failed");
		RestoreButtonScript.ButtonClickedEvent += () => Console.WriteLine("Event: restore button clicked");

		AdsManager ads = Create<AdsManager>("AdsManager", "AdsManager");
		iab = Create<OpenIABManager>("OpenIABManager", "OpenIABManager");
		events = Create<EventListener>("EventListener", "Untagged");
		facebook = Create<FacebookManager>("FacebookManager", "Untagged");
		facebook.shareUrl = StoreUrl;
		facebook.pictureUrl = "http://example.com/icon.png";
		facebook.appName = "YOUR_APP_NAME";
		gameService = Create<GameServiceManager>("GameServiceManager", "Untagged");
		player = Create<PlayerAnimationController>("Player", "Player");
		// Three bodies, each with an Animator; color picks the one shown (the tests see color 1
		// give Body1 and color 3 give Body0).
		player.PlayerBodyGameObjects = new GameObject[3];
		for (int i = 0; i < player.PlayerBodyGameObjects.Length; i++)
		{
			player.PlayerBodyGameObjects[i] = new GameObject("Body" + i);
			player.PlayerBodyGameObjects[i].AddComponent<Animator>();
		}
		video = Create<RewardedVideoScript>("RewardedVideo", "Untagged");
		video.videoButton = new GameObject("VideoButton");
		moreGames = Create<MoreGameButtonScript>("MoreGamesButton", "Untagged");
		restoreButton = Create<RestoreButtonScript>("RestoreButton", "Untagged");

		// Activated one at a time in this order, each finishing Awake, OnEnable and Start before
		// the next, so a script searching by tag at start finds only the tagged objects listed
		// before it.
		foreach (Component component in new Component[] { ads, iab, events, facebook, gameService, player, video, moreGames, restoreButton })
		{
			component.gameObject.SetActive(true);
		}
	}

	public static bool Run(string line)
	{
		// The first word is the command and the rest stays whole as its argument, so "share my
		// text" shares "my text"; an empty line gives the command "" and reaches the default.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : string.Empty;
		try
		{
			switch (words[0])
			{
				case "quit":
					return false;
				case "devicedata":
					DeviceDataRetriever.GetAndroidDeviceData((id, model, system, language, location, version, jailbroken) =>
						Console.WriteLine(string.Join(Environment.NewLine, id, model, system, language, location, version, jailbroken)));
					break;
				case "active":
					// fromBackground becomes didBecomeActiveFromBackground; any other argument,
					// empty included, goes on unchanged.
					events.gameObject.SendMessage("ApplicationDidBecomeActive", arg == "fromBackground" ? "didBecomeActiveFromBackground" : arg);
					break;
				case "background":
					events.gameObject.SendMessage("ApplicationDidEnterBackground", arg);
					break;
				case "resign":
					events.gameObject.SendMessage("ApplicationWillResignActive", arg);
					break;
				case "share":
					facebook.Share(arg);
					break;
				case "fbscore":
					facebook.PostHighScoreEvent(int.Parse(arg));
					break;
				case "score":
					gameService.PostHighScore(int.Parse(arg));
					break;
				case "scores":
					gameService.LoadHighScore();
					break;
				case "moregames":
					moreGames.ButtonClicked();
					break;
				case "restorebutton":
					restoreButton.ButtonClicked();
					break;
				case "video":
					video.ButtonClicked();
					break;
				case "buy":
					iab.PurchaseRemoveAdds();
					break;
				case "restore":
					iab.restorePurchases();
					break;
				case "color":
					player.SetColor(int.Parse(arg));
					PrintBody();
					break;
				case "anim":
					// For "anim Run true" the name is "Run" and the value "true"; with no space
					// IndexOf gives -1, so the whole argument goes to bool.Parse, whose
					// FormatException prints the list.
					player.SetBool(arg.Split(' ')[0], bool.Parse(arg.Substring(arg.IndexOf(' ') + 1)));
					PrintBody();
					break;
				case "product":
					ShowProductView.ShowStoreProductView(arg);
					break;
				case "highscore":
					Prefs.SetHighScoreInMeters(int.Parse(arg));
					break;
				case "prefs":
					PrintPrefs();
					break;
				case "endgame":
					RateUs.EndOfGameTriggerRateUs(StoreUrl);
					break;
				case "rate":
					Rate(arg);
					break;
				case "schedule":
					UnityLocalNotifications.GetInstance().Schedule();
					break;
				case "unschedule":
					UnityLocalNotifications.GetInstance().UnSchedule();
					break;
				default:
					Console.WriteLine(Commands);
					break;
			}
		}
		catch (FormatException)
		{
			Console.WriteLine(Commands);
		}
		return true;
	}

	private static void PrintBody()
	{
		int shown = Array.FindIndex(player.PlayerBodyGameObjects, body => body.activeSelf);
		Console.WriteLine("Shown: " + player.PlayerBodyGameObjects[shown].name);
	}

	private static void Rate(string button)
	{
		// open is set when a rate dialog is created and cleared when one of its buttons is
		// pressed, so rate needs a dialog shown since the last press.
		if (AndroidRateUsPopUp.open == null)
		{
			Console.WriteLine("No rate dialog is open.");
		}
		else if (button == "rate" || button == "later" || button == "decline")
		{
			AndroidRateUsPopUp.open.Press(button == "rate" ? AndroidDialogResult.RATED : button == "later" ? AndroidDialogResult.REMIND : AndroidDialogResult.DECLINED);
		}
		else
		{
			Console.WriteLine(Commands);
		}
	}

	private static void PrintPrefs()
	{
		Console.WriteLine("high score: " + Prefs.getHighScore());
		Console.WriteLine("high score in meters: " + Prefs.getHighScoreInMeters());
		Console.WriteLine("Facebook logged score: " + Prefs.getLastFacebookLoggedScore());
		Console.WriteLine("last played: " + Prefs.getTimeSincePlayed());
		Console.WriteLine("rate us: " + Prefs.getRateUs());
		Console.WriteLine("access token: " + Prefs.getAccessToken() + ", expires " + Prefs.getAccessTokenExpirationDate());
		Console.WriteLine("game id: " + Prefs.getGameId() + ", user id: " + Prefs.getUserId() + ", platform: " + Prefs.getPlatform());
		Console.WriteLine("game address: " + Prefs.getGameAddress());
		Console.WriteLine("last updated: RateUs " + Prefs.getLastUpdatedByTableName("RateUs") + ", LocalPush " + Prefs.getLastUpdatedByTableName("LocalPush"));
	}
}
