using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DeviceTests : SceneTest
{
	[Fact]
	public void DeviceDataAnswersTheDeviceAndTheAppVersion()
	{
		string[] expected = { SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, SystemInfo.operatingSystem, Application.systemLanguage.ToString(), "Unknown", Assembly.GetEntryAssembly().GetName().Version.ToString(), "False" };
		Assert.Equal(expected, Run("devicedata").Trim().Split(Environment.NewLine));
	}

	[Fact]
	public void LifeCycleMessagesRaiseTheirEvents()
	{
		List<string> raised = new List<string>();
		EventListener.ApplicationDidBecomeActiveAfterBackgroundEvent += () => raised.Add("after background");
		EventListener.ApplicationDidBecomeActiveEvent += () => raised.Add("active");
		EventListener.ApplicationDidEnterBackgroundEvent += () => raised.Add("background");
		EventListener.ApplicationWillResignActiveEvent += () => raised.Add("resign");
		Run("active fromBackground");
		Run("active other");
		Run("background");
		Run("resign");
		Assert.Equal(new[] { "after background", "active", "background", "resign" }, raised);
	}

	[Fact]
	public void PlayerShowsOneBodyAndAnimatesOnlyIt()
	{
		Assert.Contains("Shown: Body1", Run("color 1"));
		string animation = Run("anim Run true");
		Assert.Equal("Body1: Run = True" + Environment.NewLine + "Shown: Body1" + Environment.NewLine, animation);
		Assert.Contains("Shown: Body0", Run("color 3"));
		// Beyond the printed names, exactly one body may stay active after the color changes.
		Assert.Single(Program.player.PlayerBodyGameObjects, body => body.activeSelf);
	}
}
