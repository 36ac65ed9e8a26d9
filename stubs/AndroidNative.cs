// Stand-in for the Android native plug-in: its rate dialog and message box (a device's UI) and its package-info loader.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum AndroidDialogResult
{
	RATED,
	REMIND,
	DECLINED
}

public class AndroidRateUsPopUp
{
	// The dialog on screen until one of its buttons is pressed.
	public static AndroidRateUsPopUp open;
	public event Action<AndroidDialogResult> OnComplete;
	private string url;

	public static AndroidRateUsPopUp Create(string title, string message, string url, string rateText, string laterText, string declineText)
	{
		Console.WriteLine("Dialog \"" + title + "\": " + message + " [" + rateText + "] [" + laterText + "] [" + declineText + "]");
		open = new AndroidRateUsPopUp();
		open.url = url;
		return open;
	}

	public void Press(AndroidDialogResult result)
	{
		open = null;
		if (result == AndroidDialogResult.RATED)
		{
			Application.OpenURL(url);
		}
		if (OnComplete != null)
		{
			OnComplete(result);
		}
	}
}

public class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Console.WriteLine("Message \"" + title + "\": " + message);
	}
}

public class PackageAppInfo
{
	public string versionName;
}

public class AndroidAppInfoLoader
{
	public const string PACKAGE_INFO_LOADED = "package_info_loaded";
	public static readonly AndroidAppInfoLoader instance = new AndroidAppInfoLoader();
	public PackageAppInfo PacakgeInfo = new PackageAppInfo();
	private Dictionary<string, Action> listeners = new Dictionary<string, Action>();

	public void addEventListener(string eventName, Action handler)
	{
		Action current;
		listeners.TryGetValue(eventName, out current);
		listeners[eventName] = current + handler;
	}

	public void removeEventListener(string eventName, Action handler)
	{
		Action current;
		if (listeners.TryGetValue(eventName, out current))
		{
			listeners[eventName] = current - handler;
		}
	}

	public void LoadPackageInfo()
	{
		PacakgeInfo.versionName = Assembly.GetEntryAssembly().GetName().Version.ToString();
		Action handlers;
		if (listeners.TryGetValue(PACKAGE_INFO_LOADED, out handlers) && handlers != null)
		{
			handlers();
		}
	}
}
