/*
 * Moves an AI character toward the object tagged MyPlayer. Start caches the NavMeshAgent and the
 * ThirdPersonCharacter. MyUpdate then runs once a second: it sets the agent's destination and
 * passes the agent's desired velocity to the character, and it restarts itself until MyEnemyAI
 * reports death.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using UnityStandardAssets.Characters.ThirdPerson;

public class MyAiCharacter : MonoBehaviour {
	public Transform target;
	public NavMeshAgent agent { get; private set; }
	public ThirdPersonCharacter character { get; private set; }
	// Use this for initialization
	void Start () {
		
		
		agent = GetComponentInChildren<NavMeshAgent>();
		character = GetComponent<ThirdPersonCharacter>();
		target = GameObject.FindGameObjectWithTag("MyPlayer").transform;
		
		// The agent moves the position but not the rotation, leaving turning to the character's
		// Move.
		agent.updateRotation = false;
		agent.updatePosition = true;
		StartCoroutine(MyUpdate());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator MyUpdate(){
		yield return new WaitForSeconds (1f);
		if (target != null){
			if (this.GetComponent<NavMeshAgent>().enabled == true)
				agent.SetDestination(target.position);
			character.Move(agent.desiredVelocity, false, false);
		} else
			character.Move(Vector3.zero, false, false);
		
		if (this.GetComponent<MyEnemyAI> ().isDead == false) {
			StartCoroutine (MyUpdate ());
		}
	}

	public void SetTarget(Transform target){
		this.target = target;
	}
}
