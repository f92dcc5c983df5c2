/*
 * When ads are enabled, replaces the banner named "defaultBanner" with a medium rectangle at the
 * top right.
 */
using UnityEngine;
using admob;

public class AdsModeSelection : MonoBehaviour
{
	void Start()
	{	
		if (PlayerPrefs.GetInt("Ads Off") == 0) 
		{
			Admob.Instance().removeBanner("defaultBanner");
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0, "defaultBanner");

		}

	}
}
