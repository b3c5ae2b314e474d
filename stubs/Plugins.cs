// Stand-ins for the ad and offer plugins, services that are not rebuilt: 5Rocks placements,
// Tapjoy's offer wall, InMobi's banner and interstitial, and Nend's banner. Each call is printed.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FiveRocksUnity
{
	public class FiveRocksActionRequest { }

	public delegate void PlacementContentDismiss(string placement, FiveRocksActionRequest actionRequest);

	// The content is shown, then dismissed at the end of the next frame.
	public static class FiveRocks
	{
		public static event PlacementContentDismiss OnPlacementContentDismiss;

		public static void ShowPlacementContent(string placement)
		{
			Debug.Log("5Rocks: " + placement + " shown");
			Engine.coroutines.Add(Dismiss(placement));
		}

		static IEnumerator Dismiss(string placement)
		{
			if (OnPlacementContentDismiss != null) OnPlacementContentDismiss(placement, null);
			yield break;
		}
	}
}

public static class TapjoyPlugin
{
	public static void ShowOffers() { Debug.Log("Tapjoy: offer wall shown"); }
	public static void GetTapPoints() { Debug.Log("Tapjoy: tap points asked"); }
}

public enum InMobiAdPosition { Bottom }
public enum InMobiAdSize { IAB_LEADERBOARD }

// A loaded interstitial shows once; asking with none loaded is printed.
public static class InMobiAndroid
{
	static bool loaded;

	public static void init(string appId, Dictionary<string, string> parameters) { }
	public static void createBanner(InMobiAdPosition position, string adUnitId, InMobiAdSize size, int refreshInterval) { Debug.Log("InMobi: banner shown"); }
	public static void destroyBanner() { Debug.Log("InMobi: banner removed"); }
	public static void loadInterstitial(string adUnitId) { loaded = true; }

	public static void showInterstitial()
	{
		if (!loaded) { Debug.Log("InMobi: no interstitial to show"); return; }
		loaded = false;
		Debug.Log("InMobi: interstitial shown");
	}
}

public class NendAdBanner : MonoBehaviour
{
	public void Show() { Debug.Log("Nend: banner shown"); }
	public void Hide() { Debug.Log("Nend: banner hidden"); }
}
