/// <summary>
/// Store platforms with fixed explicit values 41, 42 and 43.
/// </summary>
public enum Platform
{
	Google = 41,
	Apple = 42,
	Amazon = 43
}
