using UnityEngine;

/// <summary>
/// Requests a smart banner and an interstitial at start, but shows neither; something else must
/// call the show methods.
/// </summary>
public class AdvertisementScript : MonoBehaviour
{	
	const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
	const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/1111111111";
	
	private AdMobPlugin admob;

	// Use this for initialization
	void Start () 
	{
		admob = GetComponent<AdMobPlugin>();
		
		// create our smart banner (no test mode) with interstitial Id
		// banner/interstitial will NOT show automatically.
		admob.CreateBanner( AD_UNIT_ID, AdMobPlugin.AdSize.SMART_BANNER, false, INTERSTITIAL_ID, false );
		// loads Banner
		admob.RequestAd();		
        // loads Interstitial
        admob.RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
