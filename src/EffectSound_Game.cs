using UnityEngine;

public class EffectSound_Game : MonoBehaviour 
{
	public static EffectSound_Game instance;
	
	public AudioClip[] AudioSound_;
	
	void Awake()
	{
		instance = this;	
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Plays only when "effectoff" is 0. A missing key reads as 0, so sound is on by default.
	/// </summary>
	public void  AudioPlay(int AN)
	{  
		if(PlayerPrefs.GetInt("effectoff") == 0)
		{
		  GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
		}
	}
}
