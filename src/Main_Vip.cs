using UnityEngine;

// Holds the store page that the review buttons open.
public class Main_Vip : MonoBehaviour
{
	public static Main_Vip instance;

	public string URL_REVIEW_END = "http://play.google.com/store/apps/details?id=APP_ID";

	void Awake()
	{
		instance = this;
	}
}
