/*
 * Enemy health starts at 100, and EnemyDamage subtracts each amount. At 0 or below, DieEnemy marks
 * the enemy dead and disables any NavMeshAgent: 60 then 40 kills.
 */
using UnityEngine;
using UnityEngine.AI;

public class MyEnemyAI : MonoBehaviour {

    public float health = 100f;
    public bool isDead;
    public bool CanHit = true;

    public void EnemyDamage (float amount) {
        health -= amount;
        if (health <= 0)
            DieEnemy();
    }

    public void DieEnemy () {
        isDead = true;
        if (GetComponent<NavMeshAgent>())
            GetComponent<NavMeshAgent>().enabled = false;
    }
}
