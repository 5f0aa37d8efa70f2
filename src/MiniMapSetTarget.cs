using UnityEngine;

public class MiniMapSetTarget : MonoBehaviour {
	public GameObject CameraMov;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the camera's full rotation every frame, so the minimap turns with it.
        gameObject.transform.rotation = CameraMov.transform.rotation;
    }
}
