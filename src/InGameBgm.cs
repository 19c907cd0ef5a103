/*
 * Plays the battle music, muted when "bgmoff" is set, and toggles its mute on call.
 */
using UnityEngine;

public class InGameBgm : MonoBehaviour
{
	public AudioSource thisaudio;
	public static InGameBgm instance;
	
	void Start()
	{
		instance = this;
		SetBgm();
	}
	
	public void OFFBGM()
	{
		thisaudio.mute = true;
	}
	public void ONBGM()
	{
		thisaudio.mute = false;
	}
	
	public void SetBgm()
	{
		if(PlayerPrefs.GetInt("bgmoff") == 0)
		{
			thisaudio.Play();
	        thisaudio.mute = false;
		}
		else
		{
			// Play runs even when muted, so ONBGM needs no second Play.
			thisaudio.Play();
	        thisaudio.mute = true;
		}
	}
}
