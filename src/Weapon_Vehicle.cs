/*
 * Vehicle weapon: Attack turns OB_VEHICLE toward a target, then fires one projectile with a muzzle
 * flash and shot sound from each POS_BIM point, each projectile told the damage read at Start.
 */
using UnityEngine;

public class Weapon_Vehicle : MonoBehaviour 
{

	public int NUM_WEAPON;
	public GameObject OB_VEHICLE;
	public GameObject BIM;
	public Transform[] POS_BIM;
	public GameObject FX_MUZZLE;
	public AudioClip SFX_SHOT;

	public int dam = 10;


	void Start()
	{
		// Replaces the default 10 with this weapon's entry in the game's damage table.
		dam = GameScript_InGame.instance.WeaponDamage [NUM_WEAPON];
	}

	void Update()
	{

	}

	public void Attack(Vector3 Target)
	{
		LookAt2D (Target);

		for (int i = 0; i < POS_BIM.Length; i++) 
		{

			Instantiate(FX_MUZZLE, POS_BIM[i].position, POS_BIM[i].rotation);

			// Projectiles use the vehicle's rotation, which LookAt2D has just set.
			GameObject ob_bim_ = Instantiate (BIM, POS_BIM[i].position, OB_VEHICLE.transform.rotation) as GameObject;

			ob_bim_.SendMessage ("setdam", dam, SendMessageOptions.RequireReceiver);

			GetComponent<AudioSource>().PlayOneShot(SFX_SHOT);
		}

	}



	private void LookAt2D (Vector3 _Target)
	{
		float Angle_part_X = transform.position.y -  _Target.y;
		
		float Angle_part_Y  = transform.position.x - _Target.x;
		
		// Angle of the target-to-self vector; adding 90 turns the vehicle's local up axis at the
		// target, e.g. a target to the right gives 180 + 90 = 270 degrees.
		float deadAngle_Rz = Mathf.Atan2(Angle_part_X , Angle_part_Y) * (180f / Mathf.PI) ;
		
		OB_VEHICLE.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f,deadAngle_Rz + 90f));

	}




}
