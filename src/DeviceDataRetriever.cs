/*
 * Gathers Android device details asynchronously: the request stores the callback statically,
 * subscribes to the package-info event and starts loading, then the handler reads Unity's system
 * values plus the loaded version name and passes them to that callback.
 */
using UnityEngine;

public class DeviceDataRetriever
{
	public static OnAndroidDeviceDataRetrieved androidCallback;
	
	public static void GetAndroidDeviceData(OnAndroidDeviceDataRetrieved callback) {
		// Only one callback is kept, so a second request before the event fires replaces the
		// first.
		androidCallback = callback;
		AndroidAppInfoLoader.instance.addEventListener (AndroidAppInfoLoader.PACKAGE_INFO_LOADED,OnAndroidPackageInfoLoaded);
		AndroidAppInfoLoader.instance.LoadPackageInfo ();
	}
	
	public static void OnAndroidPackageInfoLoaded() {
		// Unsubscribing first stops later package-info events from re-invoking the callback.
		AndroidAppInfoLoader.instance.removeEventListener (AndroidAppInfoLoader.PACKAGE_INFO_LOADED,OnAndroidPackageInfoLoaded);
		string deviceIdentifier = SystemInfo.deviceUniqueIdentifier;
		string deviceModel = SystemInfo.deviceModel;
		string systemVersion = SystemInfo.operatingSystem;
		string language = Application.systemLanguage.ToString();
		// Location and jailbreak status are fixed values, not read from the device.
		string location = "Unknown";
		string gameVersion = AndroidAppInfoLoader.instance.PacakgeInfo.versionName;
		bool deviceJailbroken = false;
		
		androidCallback(deviceIdentifier,deviceModel,systemVersion,language,location,gameVersion,deviceJailbroken);
	}
		
	public delegate void OnAndroidDeviceDataRetrieved(string deviceIdentifier, string deviceModel, string systemVersion, string language, string location, string gameVersion, bool deviceJailbroken);
}
