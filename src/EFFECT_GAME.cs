/*
 * Mutes this object's AudioSource whenever the saved "effectoff" preference is nonzero, checking
 * once in Awake and again on each enable when OnEnable_Bool is set.
 */
using UnityEngine;

public class EFFECT_GAME : MonoBehaviour 
{
	
	private AudioSource thisaudio;
	public bool OnEnable_Bool = false;
	
	
	void Awake () 
	{
		
		thisaudio = GetComponent<AudioSource> ();
		
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
			thisaudio.mute = false;
		}else 
		{
			thisaudio.mute = true;
		}
		
		
		
	}
	
	
	void OnEnable () 
	{

		if (OnEnable_Bool == true) 
		{

			thisaudio = GetComponent<AudioSource>();
			
			if (PlayerPrefs.GetInt ("effectoff") == 0) {
				thisaudio.mute = false;
			} else {
				thisaudio.mute = true;
			}
			

		}
		
	}
	
}
