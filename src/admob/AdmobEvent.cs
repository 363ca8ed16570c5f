/*
 * String constants for ad event names, covering load, failure, open, dismiss, close, leaving the
 * app and rewards, kept in one place so event names can be compared against them.
 */
using UnityEngine;

namespace admob {
	public class AdmobEvent {

		public static readonly string onAdLoaded= "onAdLoaded";
		public static readonly string onAdFailedToLoad= "onAdFailedToLoad";
		public static readonly string onAdOpened= "onAdOpened";
		public static readonly string adViewWillDismissScreen= "adViewWillDismissScreen";
		public static readonly string onAdClosed= "onAdClosed";
		public static readonly string onAdLeftApplication= "onAdLeftApplication";
		public static readonly string onRewardedVideoStarted= "onRewardedVideoStarted";
		public static readonly string onRewarded= "onRewarded";

	}
}
