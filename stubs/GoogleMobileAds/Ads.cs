// Stand-in for the Google Mobile Ads SDK's AdSize and AdRequest, not the SDK: empty classes that
// IGoogleMobileAdsBannerClient names.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
