/*
 * When the network is reachable, sets the OutFromAppForActions flag, starts the remove-ads
 * purchase on the OpenIABManager found by tag, then raises ButtonClickedEvent.
 */
using UnityEngine;

public class RestoreButtonScript : MonoBehaviour {
	public static event System.Action ButtonClickedEvent;
	public void ButtonClicked() {
		if(ReachabilityChecker.IsReachable())
		{
			SecurePlayerPrefs.SetInt ("OutFromAppForActions", 1, "SECRET_KEY");
			GameObject.FindGameObjectWithTag("OpenIABManager").GetComponent<OpenIABManager>().PurchaseRemoveAdds();

			if (ButtonClickedEvent != null)
			{
				ButtonClickedEvent();
			}
		}
	}
}
