// Stand-in for the local-notification plug-in: it keeps the scheduled notifications and prints them.
using System;
using System.Collections.Generic;

public class NotificationManager
{
	public static readonly NotificationManager Instance = new NotificationManager();
	private List<string> scheduled = new List<string>();

	public void ScheduleNotification(string title, string text, int seconds)
	{
		scheduled.Add(title + ": " + text);
		Console.WriteLine("Notification in " + seconds + " s: " + title + ": " + text);
	}

	public void UnscheduleAll()
	{
		Console.WriteLine(scheduled.Count + " notifications canceled");
		scheduled.Clear();
	}
}
