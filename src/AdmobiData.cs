/*
 * Holds two public static, writable ad identifier strings: one for a banner and one for an
 * interstitial.
 */
using UnityEngine;

public static class AdmobiData {
	public static string inmobiBannerID = "YOUR_INMOBI_BANNER_ID";
	public static string inmobiInterstialID = "YOUR_INMOBI_INTERSTITIAL_ID";
}
