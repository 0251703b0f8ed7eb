// Stand-in for the Prime31 AdMob Android plug-in (the ad service; not rebuilt): a banner request is
// recorded and printed, no ad is loaded or shown.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd { smartBanner }

	public enum AdMobAdPlacement { BottomCenter }

	public static class AdMobAndroid
	{
		/// <summary>Each request as "unitId type placement".</summary>
		public static readonly List<string> BannerRequests = new List<string>();

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			string request = adUnitId + " " + type + " " + placement;
			BannerRequests.Add(request);
			Host.Print("admob banner " + request);
		}
	}
}
