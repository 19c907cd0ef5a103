/*
 * Holds effect prefabs and sound clips behind a static instance set in Awake; PlaySfx plays a clip
 * only while "effectoff" is 0.
 */
using UnityEngine;

public class InGameEFManager : MonoBehaviour
{
	public static InGameEFManager instance;

	public GameObject[] EF_HIT , EF_TEXT ,EF_ETC;

	public AudioClip[] SFX_EF;
	void Awake()
	{
		instance = this;
	}


	public void PlaySfx(int SFXNUM)
	{
		if (PlayerPrefs.GetInt ("effectoff") == 0) 
		{
		GetComponent<AudioSource>().PlayOneShot(SFX_EF[SFXNUM]);
		}
	}


	
}
