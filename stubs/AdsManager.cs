// Stand-in for the ad service (not rebuilt here): a full-screen ad is a Debug.Log line, and counted.
using UnityEngine;

public class AdsManager {

	public static readonly AdsManager Instance = new AdsManager();

	public int counter;

	public void ShowFullScreenAds() {
		counter++;
		Debug.Log("Ad: full screen ad " + counter);
	}
}
