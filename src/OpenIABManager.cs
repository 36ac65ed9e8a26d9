/*
 * Drives the remove-ads in-app purchase through OpenIAB. Awake subscribes to the billing events
 * before Start maps the product id and calls init, so no reply to init is missed. A
 * billing-supported reply queries the inventory. An owned product, a successful purchase or a
 * restored transaction all end in removeAds, which stores the ad-free flag and raises
 * adsRemovedEvent. Failed purchases and failed restores raise purchaseFailedEvent instead.
 */
using UnityEngine;
using OnePF;

public class OpenIABManager : MonoBehaviour {
	public static event System.Action adsRemovedEvent;
	public static event System.Action purchaseFailedEvent;

	private Options options;

	public  string googlePlayStoreKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	public  string removeAdsProductId = "bhremoveads";

	private void Awake() {
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += OnBillingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent +=OnBillingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumeSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumeFailedEvent;
		OpenIABEventManager.transactionRestoredEvent += OnTransactionRestoredEvent;
		OpenIABEventManager.restoreFailedEvent += OnTransactionRestoreFailedEvent;

	}
	
	private void Start() {
		// The same id serves as the SKU in both stores, so removeAdsProductId must match the
		// product id set up in each store.
		OpenIAB.mapSku(this.removeAdsProductId, OpenIAB_iOS.STORE,   this.removeAdsProductId);
		OpenIAB.mapSku(this.removeAdsProductId, OpenIAB_Android.STORE_GOOGLE, this.removeAdsProductId);
		
		options = new Options();
		options.prefferedStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE, OpenIAB_iOS.STORE};
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		
		// Transaction verification key (base64-encoded RSA key)
		// Get this key from Google Play Developer Console
		options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, googlePlayStoreKey);
		
		// Starts billing setup; the outcome arrives as billingSupportedEvent or
		// billingNotSupportedEvent.
		OpenIAB.init(options);
	}

	private void OnBillingSupportedEvent() {
		OpenIAB.queryInventory();
	}

	private void OnBillingNotSupportedEvent(string error) 
	{
		Debug.Log(error);
	}

	public void restorePurchases()
	{
		OpenIAB.restoreTransactions();
	}

	private void OnTransactionRestoreFailedEvent(string item) {
		NotPurchased();
	}

	private void OnTransactionRestoredEvent(string item) {

		// A restored item with any other id is ignored.
		if(item.Equals(removeAdsProductId))
		{
			removeAds();
		}
	}

	private void OnQueryInventorySucceededEvent(Inventory inventory) {
		if(inventory.HasPurchase(this.removeAdsProductId))
		{
			removeAds();
		}
	}

	public void PurchaseRemoveAdds()
	{
		// The second argument is the developer payload, passed empty.
		OpenIAB.purchaseProduct(removeAdsProductId, string.Empty);
	}

	private void OnQueryInventoryFailedEvent(string error) {
	}

	private void OnPurchaseSucceededEvent(Purchase purchase) {
		if(purchase.Sku.Equals(removeAdsProductId))
		{
			removeAds();
		}
	}

	private void OnPurchaseFailedEvent(int errorCode, string error) {
		NotPurchased();
	}

	private void OnConsumeSucceededEvent(Purchase purchase) {
	}
	
	private void OnConsumeFailedEvent(string error) {
	}

	private void removeAds()
	{
		// Persists the ad-free state so it holds across launches, and does so before the listeners
		// are told.
		SecurePlayerPrefs.SetInt("AdsFree", 1, "SECRET_KEY");

		if (adsRemovedEvent != null)
		{
			adsRemovedEvent();
		}
	}

	/// <summary>
	/// Shared by the restore-failure and purchase-failure handlers; the error details are dropped.
	/// </summary>
	private void NotPurchased()
	{
		if (purchaseFailedEvent != null)
		{
			purchaseFailedEvent();
		}
	}
}
