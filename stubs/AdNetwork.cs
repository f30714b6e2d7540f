// Stand-in for the ad network that GameMaster calls: a rewarded video that is always ready and, when
// shown, finishes at once and calls back; a banner; an interstitial; a more-games page. No ad is
// fetched; each call prints one line.
using System;

namespace Ads
{
	public static class AdNetwork
	{
		public static bool bannerShown;

		public static bool IsVideoReady () { return true; }

		public static void ShowRewardedVideo (Action finished)
		{
			Console.WriteLine ("ad: rewarded video");
			finished ();
		}

		public static void ShowBanner () { bannerShown = true; Console.WriteLine ("ad: banner shown"); }

		public static void HideBanner () { bannerShown = false; Console.WriteLine ("ad: banner removed"); }

		public static void ShowInterstitial () { Console.WriteLine ("ad: interstitial"); }

		public static void ShowMoreGames () { Console.WriteLine ("ad: more games"); }
	}
}
