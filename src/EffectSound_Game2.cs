/*
 * Plays one clip from AudioSound_ on the attached AudioSource, unless effectoff is nonzero.
 */
using UnityEngine;

public class EffectSound_Game2 : MonoBehaviour 
{
	public static EffectSound_Game2 instance;
	
	public AudioClip[] AudioSound_;
	
	void Awake()
	{
		instance = this;	
	}
	
	public void  AudioPlay(int AN)
	{  
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
		  GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
		}
	}
}
