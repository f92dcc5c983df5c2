// Stand-ins for the ad networks (AdMob's "admob" plugin, Heyzap, Unity Ads, StartApp, Vungle): nothing is
// ever shown. They keep plain state in AdState for the host to read: networks started, banners shown by
// name until removed, interstitials ready after a load or fetch until shown, and each show in order, logged.
using System.Collections.Generic;
using UnityEngine;

public static class AdState
{
	public static HashSet<string> started = new HashSet<string> ();
	public static HashSet<string> ready = new HashSet<string> ();
	public static Dictionary<string, string> banners = new Dictionary<string, string> ();
	public static List<string> shows = new List<string> ();

	public static void Reset ()
	{
		started.Clear ();
		ready.Clear ();
		banners.Clear ();
		shows.Clear ();
	}

	/// <summary>
	/// Shows a ready interstitial of the network once; false where none is ready.
	/// </summary>
	internal static bool Show (string network)
	{
		if (ready.Remove (network) == false)
		{
			return false;
		}
		shows.Add (network);
		Debug.Log (network + " ad shown");
		return true;
	}
}

public static class Vungle
{
	public static bool isAdvertAvailable (string placement)
	{
		return AdState.ready.Contains ("Vungle " + placement);
	}

	public static void playAd (string placement)
	{
		AdState.Show ("Vungle " + placement);
	}

	public static void loadAd (string placement)
	{
		AdState.ready.Add ("Vungle " + placement);
	}
}

namespace admob
{
	public enum AdSize
	{
		Banner, MediumRectangle, IABBanner
	}

	public enum AdPosition
	{
		TOP_LEFT, TOP_CENTER, TOP_RIGHT, MIDDLE_LEFT
	}

	public class Admob
	{
		static Admob instance = new Admob ();

		public static Admob Instance ()
		{
			return instance;
		}

		public void initAdmob (string bannerID, string interstitialID)
		{
			AdState.started.Add ("Admob");
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string name)
		{
			AdState.banners[name] = size + " " + position;
		}

		public void removeBanner (string name)
		{
			AdState.banners.Remove (name);
		}

		public void loadInterstitial ()
		{
			AdState.ready.Add ("Admob");
		}

		public bool isInterstitialReady ()
		{
			return AdState.ready.Contains ("Admob");
		}

		public void showInterstitial ()
		{
			AdState.Show ("Admob");
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherID, int options)
		{
			AdState.started.Add ("Heyzap");
		}
	}

	public static class HZInterstitialAd
	{
		public static void Fetch ()
		{
			AdState.ready.Add ("Heyzap");
		}

		public static bool IsAvailable ()
		{
			return AdState.ready.Contains ("Heyzap");
		}

		public static void Show ()
		{
			AdState.Show ("Heyzap");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameID)
		{
			AdState.started.Add ("UnityAds");
		}

		public static bool IsReady ()
		{
			return AdState.ready.Contains ("UnityAds");
		}

		public static void Show ()
		{
			AdState.Show ("UnityAds");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showSplash ()
		{
			AdState.shows.Add ("StartApp splash");
		}

		public static void init ()
		{
			AdState.started.Add ("StartApp");
		}

		public static void loadAd ()
		{
			AdState.ready.Add ("StartApp");
		}

		public static void showAd ()
		{
			AdState.Show ("StartApp");
		}
	}
}
