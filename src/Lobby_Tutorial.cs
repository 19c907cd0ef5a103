/*
 * Shows at most one lobby overlay, chosen by State_ALL_UI, from Awake on; totutorial opens the
 * tutorial, and toend closes every overlay and calls EffectManager's AudioPlay(0).
 */
using UnityEngine;

// Lobby overlays: State_ALL_UI 0 none, 1 the tutorial, 2 waiting for the cloud.
public class Lobby_Tutorial : MonoBehaviour
{
	public static Lobby_Tutorial instance;

	public int State_ALL_UI;
	public GameObject UI_TUTORIAL;
	public GameObject UI_WAIT_CLOUD;

	void Awake()
	{
		instance = this;
		SetUI();
	}

	public void SetUI()
	{
		UI_TUTORIAL.SetActive(State_ALL_UI == 1);
		UI_WAIT_CLOUD.SetActive(State_ALL_UI == 2);
	}

	public void totutorial()
	{
		State_ALL_UI = 1;
		SetUI();
	}

	public void toend()
	{
		State_ALL_UI = 0;
		SetUI();
		EffectManager.instance.AudioPlay(0);
	}
}
