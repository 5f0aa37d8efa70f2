/*
 * Spawns a copy of the Shuriken prefab at Origin's position and rotation half a second after
 * ThrowShuriken1 is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shuriken_Enemy : MonoBehaviour {
	public GameObject Shuriken;
	public Transform Origin;
	// Use this for initialization
	void Start () {
		
	}
	
	IEnumerator ThrowShuriken(){
		yield return new WaitForSeconds(0.5f);
		Instantiate(Shuriken, Origin.position, Origin.rotation);
	}

	public void ThrowShuriken1(){
		StartCoroutine(ThrowShuriken());
	}
}
