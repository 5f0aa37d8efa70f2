/*
 * Disables its own box collider when a Player-tagged collider enters it, so the trigger fires
 * once.
 */
using UnityEngine;

public class ActivateWeapons : MonoBehaviour {
    public MyGameManager GM;
	// Use this for initialization
	void Start () {
		
	}
    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            GetComponent<BoxCollider>().enabled = false;
        }
    }
}
