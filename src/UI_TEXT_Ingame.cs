/*
 * Floating label driven by SendMessage from Zombie_InGame: SetUI_Text sets its text and SetPOS
 * puts it over a world position.
 */
using UnityEngine;
using System.Collections;

public class UI_TEXT_Ingame : MonoBehaviour 
{
	public UILabel Label_TEXT; 
	public Vector3 PosThis;
	

	void SetUI_Text(string Data_Text)
	{
		Label_TEXT.text = string.Empty + Data_Text;
	}

	void SetTextData(int Damage)
	{
		SetUI_Text(string.Empty + Damage);
	}

	void SetPOS(Vector3 Pos)
	{

		Debug.Log ("position_ob : " + Pos);

		// Maps the world point through the gameplay world camera's viewport into the UI camera's
		// world space.
		Vector3 viewport_pos = EffectManager_GamePlay.instance.Worldcam.WorldToViewportPoint(Pos);
		transform.position = EffectManager_GamePlay.instance.UIcam.ViewportToWorldPoint(viewport_pos);

		PosThis = EffectManager_GamePlay.instance.UIcam.ViewportToWorldPoint(viewport_pos);

		StartCoroutine("WaitFrame");

		Debug.Log ("position_ui : " + viewport_pos);
	}

	IEnumerator  WaitFrame()
	{
		// Reapplies the stored position at end of frame, overwriting any change made during it.
		yield return new WaitForEndOfFrame();
		transform.position = PosThis;
	}


}
