/*
 * Opens a Facebook page in the native app if its Android package is installed, and otherwise opens
 * the web address in the browser.
 */
using UnityEngine;

public class facebook_script : MonoBehaviour {
	
	public void goto_facebook() {
		if (checkPackageAppIsPresent("com.facebook.katana")) {
			Application.OpenURL("fb://page/000000000000000");
		} else {
			Application.OpenURL("https://www.facebook.com/ExampleStudio-000000000000000/");
			}// jePackage
		}// *** goto_facebook ***

	
	/// <summary>
	/// Uses Android Java calls through UnityPlayer's current activity, so it works only on Android.
	/// It asks the package manager for installed packages with flags 0, compares each name exactly
	/// and returns true on the first match.
	/// </summary>
	private bool checkPackageAppIsPresent(string package) {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject PackageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject appList = PackageManager.Call<AndroidJavaObject>("getInstalledPackages",new object[]{0});
		int num = appList.Call<int> ("size");
		for(int i = 0
		    ; i < num
		    ; i++){
			AndroidJavaObject appInfo = appList.Call<AndroidJavaObject> ("get", new object[]{i});
			string packageNew = appInfo.Get<string> ("packageName");
			if (packageNew.CompareTo(package) == 0){
				return true;
				}// if
			}// for
		return false;
		}// *** checkPackageAppIsPresent ***
	}// ** class ***
