using UnityEngine;

/// <summary>
/// On each port: raises PortDetected when the truck, tagged "Player", enters the port's trigger.
/// GameLogicScript consumes it to move on to the next stop.
/// </summary>
public class PortDetection : MonoBehaviour
{
	public static bool PortDetected;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			PortDetected = true;
		}
	}
}
