/*
 * Offers this object to the player: each physics step a collider with a TPSA_PlayerController
 * stays in the trigger, the object is handed to that controller and the manager's PickUp element
 * is shown, then hidden three seconds later.
 */
using UnityEngine;
using System.Collections;

public class TPSA_PickObject : MonoBehaviour 
{
    private MyGameManager GM;
    public TPSA_Object.Type Type;
	
	public TPSA_PickPosition.Position PickPosition;
	public TPSA_BulletType.Type BulletType;
	
	public string Name = string.Empty;
	public string Description = string.Empty;
	public Texture Texture;
	public int Id;
	public int Quantity = 1;
	
	public bool ShowPickupMessage;
	
	private TPSA_PlayerController tpc;
	
	void Start()
	{
        GM = FindObjectOfType<MyGameManager>();

    }
	
	void OnTriggerStay(Collider colider)
	{
		tpc = colider.GetComponent<TPSA_PlayerController>();
		if( tpc != null )
		{
			tpc.CanPickup = true;
			tpc.SetPickObject( this );
            GM.PickUp.SetActive(true);
            // A new timer starts on every stay step, so the element stays visible until about
            // three seconds after the last one.
            StartCoroutine(SetBtn());
        }
	}

    IEnumerator SetBtn()
    {
        yield return new WaitForSeconds(3f);
        GM.PickUp.SetActive(false);
    }
}
