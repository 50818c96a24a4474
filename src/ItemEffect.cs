/// <summary>
/// Item visual effects: pulsing, fade, or no effect at all.
/// </summary>
public enum ItemEffect
{
	Pulsing,
	Fade,
	None
}
