/*
 * Holds the gameplay effect prefabs and the world and UI cameras, reached through the instance set
 * in Awake.
 */
using UnityEngine;

public class EffectManager_GamePlay : MonoBehaviour
{
	public static EffectManager_GamePlay instance;

	public GameObject[] EffectObject_;
	public GameObject[] EffectObject_2;
	public GameObject[] EffectObject_3_Blood;
	public GameObject[] Effect_GUI_Text;
	public Camera Worldcam;
	public Camera UIcam;

	void Awake()
	{
		instance = this;
	}
}
