using UnityEngine;

public class HealthManager : MonoBehaviour {
    public int health = 350;

    public int maxHealth;
    // Use this for initialization
    void Start () {
        // Keeps the starting health as the maximum before any damage is taken.
        maxHealth = health;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
