/*
 * When the network is reachable, sets the OutFromAppForActions flag and opens the developer's
 * store page.
 */
using UnityEngine;

public class MoreGameButtonScript : MonoBehaviour {
	public void ButtonClicked() {
		if(ReachabilityChecker.IsReachable())
		{
			SecurePlayerPrefs.SetInt ("OutFromAppForActions", 1, "SECRET_KEY");

			Application.OpenURL("http://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		}
	}
}
