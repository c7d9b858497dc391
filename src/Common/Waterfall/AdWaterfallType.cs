/*
 * Names the ad formats a waterfall can serve: interstitial, rewarded and banner.
 */
namespace Common.Waterfall
{
    public enum AdWaterfallType
    {
        INTERSTITIAL,
        REWARDED,
        BANNER
    }
}
