// Stand-in for the Prime31 AdMob Android plug-in (the ad service; not rebuilt): the banner request
// is printed, no ad is loaded or shown.
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd { smartBanner }

	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid
	{
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Host.Print("admob banner " + adUnitId + " " + type + " " + placement);
		}
	}
}
