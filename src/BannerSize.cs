/// <summary>
/// Banner ad size choices, from standard banner through smart banner.
/// </summary>
public enum BannerSize
{
	Banner,
	MediumRectangle,
	IABBanner,
	Leaderboard,
	SmartBanner
}
