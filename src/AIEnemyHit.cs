/*
 * Drives an enemy's melee or shuriken attack timing. Update advances a timer toward a threshold
 * redrawn each frame between half of attackCoolDown and all of it. Attack fires only once the
 * timer has reached that threshold. When it fires, it sets the IsHittingScript flag, resets the
 * timer, plays an attack animation if the game state allows, and starts StopAttack to clear the
 * flag and the animation 0.8 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIEnemyHit : MonoBehaviour {

    private Animator anim;

    public float maxAttackCoolDown = 3;
    public float attackCoolDown = 4f;
    float currentAttackTime;
    float randomCooldown;

    public float healthDecValue = 10;

    public bool hasBat;

    MyGameManager GM;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();

        if (GameObject.Find("GameManager"))
            GM = GameObject.Find("GameManager").GetComponent<MyGameManager>();
    }
	
	// Update is called once per frame
	void Update () {
        // With attackCoolDown at 4, the threshold falls between 2 and 4 seconds; because it is
        // redrawn every frame, the timer stops growing once it passes the latest draw.
        randomCooldown = Random.Range(attackCoolDown / 2, attackCoolDown);
        if (currentAttackTime <= randomCooldown)
        {
            currentAttackTime += Time.deltaTime;
        }
	}
    public void Attack()
    {
        if (GameObject.Find("Player") && GameObject.Find("Player").GetComponent<Animator>().GetBool("PersonDead"))
        {
            return;
        }
        if (hasBat)
        {
        }
        else if (currentAttackTime >= randomCooldown)
        {
            GetComponent<IsHittingScript>().isHitting = true;
            // The reset happens before the state checks below, so an attack they block still uses
            // up the cooldown.
            currentAttackTime = 0;
            if (!GM.CarActivated && !GetComponent<NavAgentMove>().FollowObject.GetComponent<PlayerHealth>().Herodie && !GetComponent<MyEnemyAI>().isDead && GetComponent<MyEnemyAI>().CanHit)
            {
                if (gameObject.tag == "EnemyShuriken")
                {
                    anim.SetTrigger("Throw_Shuriken");

                    GetComponent<Shuriken_Enemy>().ThrowShuriken1();
                }
                else
                {
                    anim.SetBool("Attack1", true);
                }
            }
            StartCoroutine(StopAttack());
        }
    }
    IEnumerator StopAttack()
    {
        yield return new WaitForSeconds(0.8f);
        if(hasBat)
        {

        }
        else
        {
            GetComponent<IsHittingScript>().isHitting = false;
            anim.SetBool("Attack1", false);
        }
    }
}
