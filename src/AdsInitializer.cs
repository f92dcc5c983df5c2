/*
 * Sets itself as the static instance in Awake if none is set yet. Then, only while the "Ads Off"
 * preference reads 0, it starts each ad network with its serialized ID and fetches an
 * interstitial.
 */
using UnityEngine;
using admob;
using Heyzap;
using UnityEngine.Advertisements;

public class AdsInitializer : MonoBehaviour
{
	[SerializeField]
	string BannerID;
	[SerializeField]
	string InterstitialID;
	[SerializeField]
	string UnityID;
	[SerializeField]
	string HeyzapID;
	[SerializeField]
	string ApplovinID;

	public string Native_Large_ID;

	public static AdsInitializer instance;

	void Awake()
	{
		// A second copy leaves the first as instance but still runs the network setup below.
		if (instance == null) 
		{
			instance = this;
		}

		if (PlayerPrefs.GetInt("Ads Off") == 0)
		{
			StartApp.StartAppWrapper.showSplash ();

			Advertisement.Initialize (UnityID);

			Admob.Instance ().initAdmob (BannerID, InterstitialID);

			HeyzapAds.Start (HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.Fetch ();

			StartApp.StartAppWrapper.init ();
			StartApp.StartAppWrapper.loadAd ();

		}	
	}
}
