/*
 * Chartboost status bar handling modes: ignore, respect buttons, or respect.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
}
