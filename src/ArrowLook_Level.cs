using UnityEngine;

/// <summary>
/// The guide arrow's component. Level 2 turns it off at the handover; nothing else of it is used.
/// </summary>
public class ArrowLook_Level : MonoBehaviour
{
}
