/*
 * Maps a hit object's tag to one of six particle prefabs assigned in the inspector, and exposes
 * itself through a static Instance set in Awake.
 */
using UnityEngine;

public class TPSA_HitParticle : MonoBehaviour {
	public static TPSA_HitParticle Instance;
	public GameObject MetalParticle;
	public GameObject BodyParticle;
	public GameObject WaterParticle;
	public GameObject ConcreteParticle;
	public GameObject BoxParticle;
	public GameObject WoodParticle;

    void Awake()
    {
		// Instance is null until Awake runs, and the last instance to wake replaces it.
		Instance = this;
	}

	public GameObject SelectHitParticle(string HitTag)
    {
		GameObject ObjectParticle = null;

		// Any other tag, including null, returns null, so callers should check before spawning.
		switch (HitTag)
        {
		case "Concrete": 	ObjectParticle = ConcreteParticle;		break;
		case "Body": 		ObjectParticle = BodyParticle;			break;
		case "Enemy": 		ObjectParticle = BodyParticle;          break;
		case "Water": 		ObjectParticle = WaterParticle;			break;
		case "Box": 		ObjectParticle = BoxParticle;			break;
		case "Carpet": 		ObjectParticle = BoxParticle;			break;
		case "Metal": 		ObjectParticle = MetalParticle;			break;
		case "Wet": 		ObjectParticle = WaterParticle;			break;
		case "Wood": 		ObjectParticle = WoodParticle;			break;
		}
		return ObjectParticle;

	}
}
