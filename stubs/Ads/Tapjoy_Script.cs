// Stand-in for the game's Tapjoy offer-wall wrapper: logs that the offer wall is set up.
using UnityEngine;

public class Tapjoy_Script : MonoBehaviour
{
	public static Tapjoy_Script instance;

	void Awake()
	{
		instance = this;
	}

	public void Set_Tapjoy()
	{
		Debug.Log("Tapjoy: offer wall set");
	}
}
