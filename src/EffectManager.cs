/*
 * Plays one-shot lobby sounds and shows timed system messages from the arrays filled at boot. Both
 * audio methods stay silent while the effectoff pref is non-zero. Each message is a new copy of
 * the chosen template, destroyed after Message_Time seconds.
 */
using UnityEngine;

// Lobby sounds and system messages; lives on the boot scene's kept managers object.
public class EffectManager : MonoBehaviour
{
	public static EffectManager instance;

	public AudioClip[] AudioSound_;
	public AudioClip[] AudioSound_Click;
	public GameObject[] Message_Ob;
	public GameObject[] Message_Gem_Ob;
	public float Message_Time = 2f;

	void Awake()
	{
		// Keeps the managers object across LoadLevel, so instance stays valid in the lobby and the
		// battle.
		DontDestroyOnLoad(this);
		instance = this;
	}

	public void AudioPlay(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
		}
	}

	public void AudioPlay_Click(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(AudioSound_Click[AN]);
		}
	}

	public void SystemMessage(string text_, int numb_)
	{
		ShowMessage(Message_Ob[numb_], text_);
	}

	public void SystemMessage_Gem(string text_, int numb_)
	{
		ShowMessage(Message_Gem_Ob[numb_], text_);
	}

	void ShowMessage(GameObject prefab_, string text_)
	{
		GameObject message_ = (GameObject)Instantiate(prefab_);
		message_.GetComponent<Label_Message>().SetLabelMessage(text_);
		Destroy(message_, Message_Time);
	}
}
