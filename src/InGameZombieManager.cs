/*
 * Holds shared zombie, sound and damage-text prefabs, reachable through instance once Awake runs.
 */
using UnityEngine;

public class InGameZombieManager : MonoBehaviour 
{
	public static InGameZombieManager instance;
	
	public GameObject[] OB_Zombie;
	public GameObject SFX_BUILD;
	public GameObject SFX_DUST;
	public GameObject[] TEXT_DAMAGE;
	
	void Awake()
	{
		instance = this;
	}	
}
