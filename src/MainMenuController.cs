/*
 * On Start, calls InitiatePermissionsUsage on the static AndroidPermissionsUsage.Instance.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

    void Start () {
        AndroidPermissionsUsage.Instance.InitiatePermissionsUsage();
    }
}
