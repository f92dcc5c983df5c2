/*
 * Shows a standard banner named "defaultBanner" at the top left unless the "Ads Off" preference is
 * nonzero.
 */
using UnityEngine;
using admob;

public class AdsCarSelection : MonoBehaviour
{
	void Start()
	{	
		if (PlayerPrefs.GetInt("Ads Off") == 0)
		{
			Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");

		}

	}
}
