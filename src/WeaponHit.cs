/*
 * Applies melee damage through a weapon's trigger collider. Start sets the damage once, from the
 * root object's tag and whether a bat is held. Each trigger contact with an object that has
 * PlayerHealth deals that damage while the root's IsHittingScript reports a swing. A hit starts a
 * 0.8-second cooldown and sets the target's GettingHit animator flag for 0.7 seconds. It also
 * spawns a random particle, a blood effect and a random sound from the shared ParticleList object.
 */
using UnityEngine;
using System.Collections;

public class WeaponHit : MonoBehaviour
{
	AIEnemyHit parentHit;
	public bool hasBat;
	bool CanHit=true;
	/// <summary>
	/// Stays 0 when the root tag is neither "Prisoner" nor "Player", so such a weapon deals no
	/// damage.
	/// </summary>
	float healthDecValue;
	GameObject _particleList;
	public GameObject[] particlesList;

	void Start ()
	{
		_particleList= GameObject.Find("ParticleList");
		if(transform.root.gameObject.tag == "Prisoner")
		{
			parentHit = GetComponentInParent<AIEnemyHit>();
			if(hasBat)
			{
				healthDecValue = 20;
			}
			else
			{
				healthDecValue = 10;
			}
		}
		else if(transform.root.gameObject.tag == "Player")
		{
			if(hasBat)
			{
				healthDecValue = 40;
			}
			else
			{
				healthDecValue = 30;
			}
		}
	}
	
	void OnTriggerEnter (Collider CollisionObject)
	{
		print ("Trigger Enter Weapon Hit Name"+CollisionObject.name);
		if(CollisionObject.GetComponent<PlayerHealth>() && transform.root.gameObject.GetComponent<IsHittingScript>().isHitting && CanHit)
		{
			CollisionObject.GetComponent<PlayerHealth>().TakeDamage (healthDecValue);
			// Blocks further hits until HittingWait sets this back 0.8 seconds later.
			CanHit = false;
			StartCoroutine(HittingWait());
			if (CollisionObject.GetComponent<Animator>())
				CollisionObject.GetComponent<Animator>().SetBool ("GettingHit", true);
			StartCoroutine(StopHit(CollisionObject.gameObject));
			GettingHitEffect(CollisionObject);
			if(CollisionObject.GetComponent<PlayerHealth>().CurrentHealth == 0)
			{
				// Stops the attacker's AI once the target's health reads exactly 0.
				transform.root.gameObject.GetComponent<AIEnemyHit>().enabled = false;
				print("Enemy Stop Hit");
			}
		}
	}

	IEnumerator HittingWait()
	{
		yield return new WaitForSeconds(.8f);
		CanHit = true;
	}

	IEnumerator StopHit (GameObject GO)
	{
		yield return new WaitForSeconds (.7f);
		if (GO.GetComponent<Animator>()) 
			GO.GetComponent<Animator>().SetBool ("GettingHit", false);
	}

	void GettingHitEffect (Collider col)
	{
		// Effects spawn 2 units above the target's position.
		Vector3 v= new Vector3(col.transform.position.x, col.transform.position.y+2, col.transform.position.z);
		// Integer Random.Range excludes its upper bound, so this picks index 0 to 8 and the sound
		// below picks index 0 to 2.
		GameObject tempParticle = _particleList.GetComponent<AssignPArticleList>().particlesList[Random.Range(0,9)];
		GameObject tempBlood    = _particleList.GetComponent<AssignPArticleList>().bloodParticle;
		GameObject particleEffect1 = Instantiate(tempParticle,v,col.transform.rotation);
		GameObject particleEffect2 = Instantiate(tempBlood,v,col.transform.rotation);
		_particleList.GetComponent<AssignPArticleList>().HitSound.clip = _particleList.GetComponent<AssignPArticleList>().soundList[Random.Range(0,3)];
		_particleList.GetComponent<AssignPArticleList>().HitSound.Play();
		Destroy(particleEffect1, 3);
		Destroy(particleEffect2, 3);
	}


}
