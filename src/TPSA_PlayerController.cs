using UnityEngine;

public class TPSA_PlayerController : MonoBehaviour {

    public bool CanControll = true;
    public bool CanPickup;
    public TPSA_PickObject PickObject;

    // Keeps the object that the player may now pick up.
    public void SetPickObject (TPSA_PickObject obj) {
        PickObject = obj;
    }
}
