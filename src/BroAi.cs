/*
 * Walks a NavMeshAgent through the KillPosition waypoints in order. SetPos sets the destination,
 * checks the distance after a 0.1 second wait and starts a new copy of itself until the last
 * waypoint is reached. On each arrival it snaps to the waypoint's position and rotation and moves
 * to the next one, hides a "PCODE" child after the third, and disables the agent at the end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class BroAi : MonoBehaviour {

    public GameObject[] KillPosition;
    Animator anim;
    NavMeshAgent nma;
    float dist;
    bool reached;
    /// <summary>
    /// Index of the current waypoint, starting at 0.
    /// </summary>
    int i;

	// Use this for initialization
	void Start () {
        reached = false;
        anim = GetComponent<Animator>();
        nma = GetComponent<NavMeshAgent>();
        StartCoroutine(SetPos());
    }
    IEnumerator SetPos()
    {
        anim.SetBool("Walking", true);
        anim.SetFloat("AxisY", 1f);
        // Each pass polls once after 0.1 seconds; the repeat comes from starting a new coroutine,
        // not from a loop.
        yield return new WaitForSeconds(0.1f);
        if (i < KillPosition.Length)
        {
            
            nma.SetDestination(KillPosition[i].transform.position);
            dist = Vector3.Distance(gameObject.transform.position, KillPosition[i].transform.position);
        }
        // Arrival means being closer than the agent's stoppingDistance; reached prevents the same
        // waypoint being counted twice in one pass.
        if (dist < nma.stoppingDistance && !reached)
        {
            reached = true;
            nma.SetDestination(KillPosition[i].transform.position);
            print("Enter 0");
            anim.SetBool("Walking", false);
            anim.SetFloat("AxisY", 0f);
            gameObject.transform.position = KillPosition[i].transform.position;
            gameObject.transform.rotation = KillPosition[i].transform.rotation;
            print("I value:" + i);
            i++;
            // After the third waypoint (i becomes 3) the "PCODE" child is hidden if it exists.
            if (i == 3)
            {
                if (gameObject.transform.Find("PCODE"))
                {
                    gameObject.transform.Find("PCODE").gameObject.SetActive(false);
                }
               
            }
            // At the final waypoint the agent is switched off so no further pathing runs.
            if (i == KillPosition.Length)
            {
                nma.enabled = false;
                reached = true;
                anim.SetBool("Walking", false);
                anim.SetFloat("AxisY", 0f);
                yield return new WaitForSeconds(1f);
                print("REached to last postion");
            }

        }
        if (i < KillPosition.Length)
        {
            // reached is cleared so the next pass can detect arrival at the new waypoint; once i
            // equals the array length no new coroutine is started and the chain ends.
            reached = false;
            if (!reached)
            {
                StartCoroutine(SetPos());

            }
        }
    }
    }
