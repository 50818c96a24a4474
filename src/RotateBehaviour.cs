using UnityEngine;

// This script makes the object it is attached to rotate around in World Space, by an amount indicated by RotationAmount.
public class RotateBehaviour : MonoBehaviour
{
    public Vector3 RotationAmount;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Multiplying by deltaTime makes RotationAmount a per-second rate, independent of frame
        // rate.
        transform.Rotate(RotationAmount*Time.deltaTime);
    }
}
