/*
 * A single public flag, isHitting, that other scripts set and read.
 */
using UnityEngine;

public class IsHittingScript : MonoBehaviour {

    public bool isHitting;
}
