// Stand-in for the Facebook SDK (a sign-in service): Login signs the player in, Feed prints the post it would publish,
// ActivateApp and LogEvent print what they log.
using System;

public class FBResult
{
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete)
	{
		onInitComplete();
	}

	public static void ActivateApp()
	{
		Console.WriteLine("Facebook: app activated");
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		Console.WriteLine("Facebook: signed in");
		callback(new FBResult());
	}

	public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "")
	{
		Console.WriteLine("Facebook feed: " + linkName + " | " + linkCaption + " | " + link + " | " + picture + " | " + linkDescription);
	}

	public static class AppEvents
	{
		public static void LogEvent(string logEvent)
		{
			Console.WriteLine("Facebook event: " + logEvent);
		}
	}
}
