using UnityEngine;

// This script makes the object it is attached to look at the screen as if it was a sprite.
public class LookAtCameraBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Camera.main == null)
        {
            return;
        }
		
		// The object's own height is used, so it turns only around the vertical axis.
		transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
	}
}
