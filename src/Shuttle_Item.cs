/*
 * Half a second after start, spawns a hit effect and one OB_ITEM prefab picked at random, then
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Shuttle_Item : MonoBehaviour
{
	public GameObject EF_HIT ;
	public GameObject[] OB_ITEM;
	private int Numb; 


	void Start () 
	{
		// Integer Random.Range excludes the upper bound, so Numb is always a valid index.
		Numb = Random.Range (0, OB_ITEM.Length);
		StartCoroutine ("WaitItemOut");
	
	}

	IEnumerator WaitItemOut()
	{
		yield return new WaitForSeconds (0.5f);
		Instantiate (EF_HIT, transform.position, transform.rotation);
		Instantiate (OB_ITEM[Numb], transform.position, transform.rotation);
		Destroy (this.gameObject);
	}



}
