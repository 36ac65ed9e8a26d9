// Stand-in for the game's ad manager over an ad network: a rewarded video is available when the network is
// reachable, and showing one raises its started, then its finished event.
using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static event Action<bool> RewardedVideoStartedEvent;
	public static event Action<bool> RewardedVideoFinishedEvent;

	public bool IsRewardedVideoAvailable()
	{
		return ReachabilityChecker.IsReachable();
	}

	public void ShowRewardedVideo()
	{
		if (RewardedVideoStartedEvent != null)
		{
			RewardedVideoStartedEvent(true);
		}
		Console.WriteLine("Ad: rewarded video played");
		if (RewardedVideoFinishedEvent != null)
		{
			RewardedVideoFinishedEvent(true);
		}
	}
}
