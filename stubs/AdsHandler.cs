// Stand-in for the ad networks (interstitial, Chartboost and video ads): it shows no ad and only prints which
// kind was asked for.
using UnityEngine;

public class AdsHandler {
	public static readonly AdsHandler Instance = new AdsHandler();

	public void ShowIntestitial() => Debug.Log("ad interstitial");

	public void ShowChartbost() => Debug.Log("ad chartboost");

	public void ShowUnityAd() => Debug.Log("ad video");
}
