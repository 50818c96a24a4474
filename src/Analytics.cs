/// <summary>
/// Analytics choices; Google and Flurry have fixed explicit values, unlike NoAnalytics's zero.
/// </summary>
public enum Analytics
{
    NoAnalytics = 0x0,
    Google = 0x10,
    Flurry = 0x11
}
