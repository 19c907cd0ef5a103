/*
 * Scene-wide sound player: Awake stores this object in the static instance. Both methods play one
 * clip by index through the attached AudioSource unless the effectoff setting is nonzero.
 */
using UnityEngine;

public class FxManager_GamePlay : MonoBehaviour
{
	public static FxManager_GamePlay instance;

	public AudioClip[] AudioSound_;

	public AudioClip[] SFX_ATTACK;

	private void Awake()
	{
		instance = this;
	}

	public void AudioPlay(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
		}
	}

	public void AudioPlay_ATTACK(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(SFX_ATTACK[AN]);
		}
	}
}
