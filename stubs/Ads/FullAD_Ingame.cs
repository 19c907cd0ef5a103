// Stand-in for the game's full-screen and banner ad wrapper: logs the ad it would show.
using UnityEngine;

public class FullAD_Ingame : MonoBehaviour
{
	public static FullAD_Ingame instance;

	void Awake()
	{
		instance = this;
	}

	public void ShowAds()
	{
		Debug.Log("FullAD: interstitial ad");
	}

	public void BannerMake()
	{
		Debug.Log("FullAD: banner TYPE " + (PlayerPrefs.GetInt("ADS_BANNER") + 1));
	}
}
