using UnityEngine;
public class FPS60 : MonoBehaviour {
	public int FrameRate;
	void Start () {
        // Unity ignores targetFrameRate while vSyncCount is nonzero, so vsync is turned off first.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = FrameRate;
    }
}
