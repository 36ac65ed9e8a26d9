/*
 * Opens the Google Play details page for the product id, which is appended to the store address.
 */
using UnityEngine;

public class ShowProductView : MonoBehaviour {

	public static void ShowStoreProductView(string myProductId)
	{
		Application.OpenURL("http://play.google.com/store/apps/details?id=" + myProductId);
	}
}
