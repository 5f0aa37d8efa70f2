/*
 * Only a CanControll flag, true by default, for other scripts to switch.
 */
using UnityEngine;

public class TPSA_PlayerCamera : MonoBehaviour {

    public bool CanControll = true;
}
