/*
 * When setdam is called, this spawns Number copies of OB_BIM here, each turned to a random angle
 * about Z, and passes each the same damage.
 */
using UnityEngine;

public class Bomb_Trigger_Moreshot : MonoBehaviour
{
	[HideInInspector]
	public int Damage;

	public GameObject OB_BIM;

	public int Number;

	public bool Zombie = true;

	private void Start()
	{
	}

	public void setdam(int setdam_)
	{
		Damage = setdam_;
		for (int i = 0; i < Number; i++)
		{
			Quaternion rotation = default(Quaternion);
			// Integer Range gives whole degrees from 0 to 359.
			rotation.eulerAngles = new Vector3(0f, 0f, Random.Range(0, 360));
			GameObject shot = Object.Instantiate(OB_BIM, transform.position, rotation) as GameObject;
			shot.SendMessage("setdam", Damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
