/*
 * Lists ad networks by fixed integer codes with gaps, so keep each number unchanged.
 */
namespace DraviVik
{
    public enum ADNetworkType
    {
        None = 0,
        AudienceNetwork = 1,
        Admob = 2,
        Mopub = 4,
        Vungle = 7,
        UnityAds = 8,
        AppLovin = 9,
        MopubBanner = 10,
    }
}
