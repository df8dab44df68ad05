// Stand-in for the AdColony plug-in (ad services are not rebuilt here): a configured zone always has a video,
// and playing it prints the zone.
using System;
using System.Linq;
using UnityEngine;

public static class AdColony {
	public static Action OnVideoStarted;
	public static Action<bool> OnVideoFinished;
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds) { zones = zoneIds; }

	public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }

	public static void ShowV4VC(bool popup) {
		OnVideoStarted();
		Debug.Log("ad video " + zones[0]);
		OnVideoFinished(true);
	}
}
