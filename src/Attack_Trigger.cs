/*
 * Projectile hit logic. Start gives the object one push along its local up axis and, for
 * zombie-side shots that are not weapons, rolls for a critical hit. setdam stores the base damage
 * and the boosted critical amount. On each trigger contact, the flags and the other collider's tag
 * pick one branch. That branch may spawn a hit effect, send GetDamage by SendMessage, hand damage
 * to a spawned blast through its setdam, show floating damage text, and destroy the projectile
 * unless Pass is set.
 */
using UnityEngine;

public class Attack_Trigger : MonoBehaviour
{
	public bool Both;

	public bool Weapons;

	public bool Target_Bim;

	public bool Pass;

	public bool Explosion;

	public GameObject FX_HIT;

	public int Damage;

	public float Speed;

	public bool Zombie = true;

	public Rigidbody2D rg;

	private bool Critical_Bool;

	private int Critical_Damage;

	private void Start()
	{
		// The push is applied once, at spawn, with the default force mode; nothing here adds force
		// later.
		GetComponent<Rigidbody2D>().AddForce(transform.up * Speed);
		if (Zombie && !Weapons)
		{
			// Random.Range with ints excludes the upper bound, so criticalRoll runs 0..99 and "<=" gives
			// Critical_Persent + 1 chances in 100. For example, 10 gives 11%.
			int criticalRoll = Random.Range(0, 100);
			if (criticalRoll <= GameScript_InGame.instance.Critical_Persent)
			{
				Critical_Bool = true;
			}
		}
	}

	/// <summary>
	/// This must run before any hit. Until it does, Critical_Damage stays 0, so a critical hit
	/// would send and show 0.
	/// </summary>
	public void setdam(int getdam_int_)
	{
		Damage = getdam_int_;
		// Integer math truncates. Damage 7 with Critical_Damage 50 gives 7 + 350 / 100 = 7 + 3 =
		// 10, and Damage 50 gives 75.
		Critical_Damage = Damage + Damage * GameScript_InGame.instance.Critical_Damage / 100;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		Vector3 criticalTextOffset = new Vector3(0f, 0.15f, 0f);
		Vector3 damageTextOffset = new Vector3(0f, 0.05f, 0f);
		// This flag is checked before every other one. Only a TARGET collider, and only when
		// FX_HIT is assigned, is destroyed along with the projectile; any other contact is ignored
		// and the projectile keeps flying.
		if (Target_Bim)
		{
			if (other.tag == "TARGET" && FX_HIT)
			{
				Object.Instantiate(FX_HIT, transform.position, transform.rotation);
				Object.Destroy(other.gameObject);
				Object.Destroy(gameObject);
			}
			return;
		}
		// Zombie-side shots react only to HUMAN, OBSTACLE and GORE; other tags reach the return
		// and are ignored.
		if (Zombie)
		{
			if (other.tag == "HUMAN")
			{
				if (Explosion)
				{
					GameObject blast = Object.Instantiate(FX_HIT, transform.position, transform.rotation) as GameObject;
					// The blast gets the base Damage even when this projectile rolled a critical.
					blast.SendMessage("setdam", Damage, SendMessageOptions.RequireReceiver);
					// PlayerPrefs.GetInt returns 0 for a missing key, so damage text is shown
					// until texton1 holds a nonzero value.
					if (PlayerPrefs.GetInt("texton1") == 0)
					{
						// The blast deals the damage with its own critical roll; this number shows
						// this projectile's roll.
						if (!Critical_Bool)
						{
							GameObject damageText = Object.Instantiate(InGameZombieManager.instance.TEXT_DAMAGE[0], other.transform.position + damageTextOffset, InGameZombieManager.instance.TEXT_DAMAGE[0].transform.rotation) as GameObject;
							damageText.SendMessage("SetTextData", Damage, SendMessageOptions.RequireReceiver);
						}
						else
						{
							GameObject criticalText = Object.Instantiate(InGameZombieManager.instance.TEXT_DAMAGE[4], other.transform.position + criticalTextOffset, InGameZombieManager.instance.TEXT_DAMAGE[0].transform.rotation) as GameObject;
							criticalText.SendMessage("SetTextData", Critical_Damage, SendMessageOptions.RequireReceiver);
						}
					}
				}
				else
				{
					if (FX_HIT)
					{
						Object.Instantiate(FX_HIT, transform.position, transform.rotation);
					}
					// DontRequireReceiver lets a HUMAN without a GetDamage handler be hit without
					// an error. The critical amount is sent only when Start's roll succeeded.
					other.gameObject.SendMessage("GetDamage", Critical_Bool ? Critical_Damage : Damage, SendMessageOptions.DontRequireReceiver);
					if (PlayerPrefs.GetInt("texton1") == 0)
					{
						if (!Critical_Bool)
						{
							GameObject damageText = Object.Instantiate(InGameZombieManager.instance.TEXT_DAMAGE[0], other.transform.position + damageTextOffset, InGameZombieManager.instance.TEXT_DAMAGE[0].transform.rotation) as GameObject;
							damageText.SendMessage("SetTextData", Damage, SendMessageOptions.RequireReceiver);
						}
						else
						{
							GameObject criticalText = Object.Instantiate(InGameZombieManager.instance.TEXT_DAMAGE[4], other.transform.position + criticalTextOffset, InGameZombieManager.instance.TEXT_DAMAGE[0].transform.rotation) as GameObject;
							criticalText.SendMessage("SetTextData", Critical_Damage, SendMessageOptions.RequireReceiver);
						}
					}
				}
				if (!Pass)
				{
					Object.Destroy(gameObject);
				}
				return;
			}
			if (other.tag == "OBSTACLE")
			{
				if (Explosion)
				{
					GameObject blast = Object.Instantiate(FX_HIT, transform.position, transform.rotation) as GameObject;
					blast.SendMessage("setdam", Damage, SendMessageOptions.RequireReceiver);
				}
				else
				{
					// Obstacles always take the base damage, never the critical amount, and show
					// the shared hit effect instead of FX_HIT.
					other.gameObject.SendMessage("GetDamage", Damage, SendMessageOptions.DontRequireReceiver);
					Object.Instantiate(EffectManager_GamePlay.instance.EffectObject_[0], transform.position, transform.rotation);
				}
				if (!Pass)
				{
					Object.Destroy(gameObject);
				}
				return;
			}
			if (other.tag == "GORE")
			{
				// GORE takes damage and shows blood even when Explosion is set, and no damage text
				// appears for it.
				other.gameObject.SendMessage("GetDamage", Damage, SendMessageOptions.DontRequireReceiver);
				Object.Instantiate(EffectManager_GamePlay.instance.EffectObject_3_Blood[2], transform.position, transform.rotation);
				if (Explosion)
				{
					GameObject blast = Object.Instantiate(FX_HIT, transform.position, transform.rotation) as GameObject;
					blast.SendMessage("setdam", Damage, SendMessageOptions.RequireReceiver);
				}
				if (!Pass)
				{
					Object.Destroy(gameObject);
				}
			}
			return;
		}
		// Both-mode shots only spawn FX_HIT and vanish on ZOMBIE or HUMAN; they send no damage
		// themselves.
		if (Both)
		{
			if (other.tag == "ZOMBIE" || other.tag == "HUMAN")
			{
				if (FX_HIT)
				{
					Object.Instantiate(FX_HIT, transform.position, transform.rotation);
				}
				if (!Pass)
				{
					Object.Destroy(gameObject);
				}
			}
		}
		else if (other.tag == "SHIELD")
		{
			// A shield absorbs the shot with no damage sent, and the projectile is destroyed even
			// when Pass is set.
			Object.Instantiate(EffectManager_GamePlay.instance.EffectObject_[0], transform.position, transform.rotation);
			Object.Destroy(gameObject);
		}
		else if (other.tag == "OBSTACLE")
		{
			// Outside zombie mode, an obstacle always ends the projectile regardless of Pass.
			other.gameObject.SendMessage("GetDamage", Damage, SendMessageOptions.DontRequireReceiver);
			Object.Instantiate(EffectManager_GamePlay.instance.EffectObject_[0], transform.position, transform.rotation);
			Object.Destroy(gameObject);
		}
		else if (other.tag == "ZOMBIE")
		{
			if (Explosion)
			{
				GameObject blast = Object.Instantiate(FX_HIT, transform.position, transform.rotation) as GameObject;
				blast.SendMessage("setdam", Damage, SendMessageOptions.RequireReceiver);
				// This side reads its own setting, texton2, uses the second text prefab, and shows
				// no critical text.
				if (PlayerPrefs.GetInt("texton2") == 0)
				{
					GameObject damageText = Object.Instantiate(InGameZombieManager.instance.TEXT_DAMAGE[1], other.transform.position + damageTextOffset, InGameZombieManager.instance.TEXT_DAMAGE[1].transform.rotation) as GameObject;
					damageText.SendMessage("SetTextData", Damage, SendMessageOptions.RequireReceiver);
				}
			}
			else
			{
				if (FX_HIT)
				{
					Object.Instantiate(FX_HIT, transform.position, transform.rotation);
				}
				other.gameObject.SendMessage("GetDamage", Damage, SendMessageOptions.DontRequireReceiver);
				if (PlayerPrefs.GetInt("texton2") == 0)
				{
					GameObject damageText = Object.Instantiate(InGameZombieManager.instance.TEXT_DAMAGE[1], other.transform.position + damageTextOffset, InGameZombieManager.instance.TEXT_DAMAGE[1].transform.rotation) as GameObject;
					damageText.SendMessage("SetTextData", Damage, SendMessageOptions.RequireReceiver);
				}
			}
			if (!Pass)
			{
				Object.Destroy(gameObject);
			}
		}
	}
}
