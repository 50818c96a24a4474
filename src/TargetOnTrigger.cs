using UnityEngine;

public class TargetOnTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider c) {
		// This matches any collider whose object name contains Player, including names with
		// suffixes.
		if (c.GetComponent<Collider>().gameObject.name.Contains("Player")) 
		{
			Debug.Log("Car Collides");
		}
	}
}
