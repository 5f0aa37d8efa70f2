using UnityEngine;

public class HeadShot : MonoBehaviour {

	public GameObject HeadShotText;
	private GameObject temp;
	private bool shot;

	// Use this for initialization.
	void Start () {
		shot = false;
	}

	public void EnemyDamage (float Damage) {
		// Only the first call does anything, so damage, death and the marker happen once per
		// enemy.
		if (!shot) {
			shot = true;
			print ("Head-Shot Called!");
			transform.root.GetComponent<MyEnemyAI> ().EnemyDamage (100f);
			transform.root.GetComponent<MyEnemyAI> ().DieEnemy ();

			//	Instantiate the Head-Shot Text above the enemy for identification for the player
			temp = Instantiate (HeadShotText, transform.position, transform.rotation);
			// The marker removes itself after 3 seconds.
			Destroy (temp, 3f);
		}
	}


}
