using UnityEngine;


// This script makes the object it is attached to look at the object specified by Target.
public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // With no Target assigned, the object keeps its current rotation.
        if (Target != null)
        {
        transform.LookAt(Target);
        }
    }
}
