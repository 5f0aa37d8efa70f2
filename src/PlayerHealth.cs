/*
 * Health starts at 100, and TakeDamage subtracts each amount. At 0 or below it sets Herodie and
 * the Animator's PersonDead, so an Animator must sit on this object.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {

    public float CurrentHealth = 100f;
    public bool Herodie;

    public void TakeDamage (float amount) {
        CurrentHealth -= amount;
        if (CurrentHealth <= 0)
        {
            Herodie = true;
            // AIEnemyHit reads PersonDead from the Player's animator.
            GetComponent<Animator>().SetBool("PersonDead", true);
        }
    }
}
