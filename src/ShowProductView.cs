using UnityEngine;

public class ShowProductView : MonoBehaviour {

	public static void ShowStoreProductView(string myProductId)
	{
	}
}
