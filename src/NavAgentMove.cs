using UnityEngine;
using UnityEngine.AI;

public class NavAgentMove : MonoBehaviour {

    public GameObject FollowObject;
    NavMeshAgent agent;

    void Start () {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update () {
        if (!agent.enabled)
            return;
        agent.SetDestination(FollowObject.transform.position);
        // Attack is asked for every frame in reach; AIEnemyHit's own cooldown decides when a swing comes.
        if (Vector3.Distance(transform.position, FollowObject.transform.position) <= agent.stoppingDistance)
            GetComponent<AIEnemyHit>().Attack();
    }
}
