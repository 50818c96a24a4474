// Stand-in for the car-controller asset's camera and UI control, not the asset itself: plain
// components with the fields that the scripts set and turn on and off.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance;
	public float height;
}

public class RCCUIController : MonoBehaviour
{
}
