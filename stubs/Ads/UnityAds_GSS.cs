// Stand-in for the game's Unity Ads wrapper: a rewarded video "plays" for a frame, then its reward buff is given.
using System.Collections;
using UnityEngine;

public class UnityAds_GSS : MonoBehaviour
{
	public static UnityAds_GSS instance;

	void Awake()
	{
		instance = this;
	}

	public void ViewViedeo_buff1()
	{
		StartCoroutine(PlayVideo(1));
	}

	public void ViewViedeo_buff2()
	{
		StartCoroutine(PlayVideo(2));
	}

	IEnumerator PlayVideo(int buff)
	{
		Debug.Log("UnityAds: rewarded video for buff " + buff);
		yield return null;
		Debug.Log("UnityAds: video finished");
		if (buff == 1) Game_Script_GZ.instance.Buff_1();
		else Game_Script_GZ.instance.Buff_2();
	}
}
