/*
 * Damage receiver that accepts GetDamage calls and does nothing with them.
 */
using UnityEngine;

public class Target_InGame : MonoBehaviour
{
	void Start () 
	{
	}
	void GetDamage(int Damage_)
	{
	}
}
