/*
 * True for carrier or local-network reachability, false only with no network.
 */
using UnityEngine;

public class ReachabilityChecker
{
	public static bool IsReachable()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
