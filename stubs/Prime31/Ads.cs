// Stand-in for the plugin's AdMob ads: a banner shown or hidden, and an interstitial that is ready
// once requested and gone once displayed. No ad network is asked.
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd { AdSize320x50 }
	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid
	{
		public static bool bannerVisible { get; private set; }
		static bool interstitialLoaded;

		public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) { bannerVisible = true; }
		public static void hideBanner(bool shouldHide) { bannerVisible = !shouldHide; }
		public static void requestInterstital(string unitId) { interstitialLoaded = true; }
		public static bool isInterstitalReady() { return interstitialLoaded; }
		public static void displayInterstital()
		{
			if (!interstitialLoaded) return;
			interstitialLoaded = false;
			Debug.Log("AdMob: interstitial displayed");
		}
	}

	public class MonoBehaviourGUI : MonoBehaviour { }
}
