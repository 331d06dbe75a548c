using UnityEngine;

/// <summary>
/// Hides Android's navigation bar: the activity's decor view goes immersive sticky full screen.
/// </summary>
public static class disableSystemUI {

	// View.SYSTEM_UI_FLAG_* values
	const int gcLayoutStable 			= 0x100;
	const int gcHideNavigation 			= 0x2;
	const int gcFullscreen 				= 0x4;
	const int gcLayoutHideNavigation 	= 0x200;
	const int gcLayoutFullscreen 		= 0x400;
	const int gcImmersiveSticky 		= 0x1000;

	public static void DisableNavUI() {
		if (Application.platform != RuntimePlatform.Android) {
			return;
		}
		using (AndroidJavaClass lvUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			AndroidJavaObject lvActivity = lvUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			// The decor view may only be changed on the activity's UI thread.
			lvActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
				AndroidJavaObject lvDecorView = lvActivity.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
				lvDecorView.Call("setSystemUiVisibility", gcLayoutStable | gcHideNavigation | gcFullscreen
					| gcLayoutHideNavigation | gcLayoutFullscreen | gcImmersiveSticky);
			}));
		}
	}
}
