using UnityEngine;

public class BGM_MANAGER : MonoBehaviour
{
	public AudioSource thisaudio;
	public AudioClip[] BGM_Clip;
	public static BGM_MANAGER instance;
	
	void Start()
	{
		DontDestroyOnLoad(this);
		instance = this;
		// Resets the stored mode to 0 on every launch, so only "bgmoff" decides whether music is
		// heard at startup.
		PlayerPrefs.SetInt("bgm", 0);
		SetBgm();
	}
	
	public void SetBgm()
	{
		// Any mode other than 0 or 1 leaves the source unchanged.
		switch(PlayerPrefs.GetInt("bgm"))
		{
		case 0:
			if(PlayerPrefs.GetInt("bgmoff") == 0)
			{
		        thisaudio.Play();
		        thisaudio.mute = false;
			}
			else
			{
		        thisaudio.mute = true;
			}
		break;
		case 1:
			thisaudio.Play();
	        // Mode 1 restarts the clip but keeps it silent.
	        thisaudio.mute = true;
		break;
		}
	}

	// Writes the "bgm" mode (1: another scene's music plays, this one stays muted) and the track.
	public void Set_Bgm(int bgm_, int track_)
	{
		PlayerPrefs.SetInt("bgm", bgm_);
		thisaudio.clip = BGM_Clip[track_];
		SetBgm();
	}

	public void Off_Bgm()
	{
		// Mutes without stopping; On_Bgm then calls SetBgm, which restarts the clip from the
		// beginning.
		thisaudio.mute = true;
	}

	public void On_Bgm()
	{
		SetBgm();
	}
}
