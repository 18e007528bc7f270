// Stand-in for the AdMob ad plug-in, not the plug-in: it contacts no ad service and shows nothing
// by itself. A requested interstitial counts as loaded at once; the host and tests read what was
// shown.
using System;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour {
	public enum AdSize { SMART_BANNER }

	public static event Action InterstitialLoaded;

	public bool bannerShown;
	public int interstitialsShown;
	private bool interstitialReady;

	// Both callers pass false for testMode and autoShow.
	public void CreateBanner (string adUnitId, AdSize adSize, bool testMode, string interstitialId, bool autoShow) { }

	public void RequestAd () { }

	public void ShowBanner () { bannerShown = true; }

	public void RequestInterstitial () {
		interstitialReady = true;
		if (InterstitialLoaded != null) InterstitialLoaded ();
	}

	public void ShowInterstitial () {
		if (!interstitialReady) return;
		interstitialReady = false;
		interstitialsShown++;
	}
}
