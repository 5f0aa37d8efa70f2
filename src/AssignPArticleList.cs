/*
 * Holds hit spark and blood effect objects, the hit AudioSource and its clips.
 */
using UnityEngine;

public class AssignPArticleList : MonoBehaviour {

    public GameObject[] particlesList;
    public GameObject bloodParticle;
    public AudioSource HitSound;
    public AudioClip[] soundList;
}
