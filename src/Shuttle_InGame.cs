/*
 * Moves the object left along its own x axis at Speed units per second and destroys it after 16
 * seconds; HitItem swaps its carried item for spawned hit and item prefabs.
 */
using UnityEngine;

public class Shuttle_InGame : MonoBehaviour 
{
	
	public GameObject OB_ITEM , EF_HIT , OB_ITEM_INTHIS;
	public Collider2D colliderthis;
	public float Speed;

	void Start()
	{
		Destroy (this.gameObject , 16f);
	}

	void Update()
	{
		transform.Translate(Vector2.left * Speed * Time.deltaTime);
	}

	void HitItem ()
	{
		colliderthis.enabled = false;
		OB_ITEM_INTHIS.SetActive (false);

		Instantiate (EF_HIT, transform.position, transform.rotation);
		Instantiate (OB_ITEM, transform.position, transform.rotation);
	}


}
