/*
 * Stores itself statically on Awake and applies FrameRate on Start.
 */
using UnityEngine;
public class FPS60 : MonoBehaviour {
	public static FPS60 instance;
	public int FrameRate;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		SetFrame();
	}

	public void SetFrame () {
        // Unity ignores targetFrameRate while vSync is on.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = FrameRate;
    }
}
