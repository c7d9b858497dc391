using System;
using Common.Managers;
using Heyzap;

namespace Common.Services
{
    /// <summary>
    /// Shows Heyzap ads and reports each outcome as one of its callback types.
    /// </summary>
    public class HeyzapManagerV2 : Manager
    {
        public enum InterstitialAdCallbackType { SHOWN, FAILED }
        public enum RewardedAdCallbackType { FAILED, VIDEO_WATCHED_TILL_END, VIDEO_NOT_WATCHED_TILL_END }
        public enum BannerAdCallbackType { SHOWN, ERROR }

        public void ShowInterstitialAd(string tag, Action<InterstitialAdCallbackType> callback)
        {
            HeyzapAds.ShowInterstitial(tag, shown =>
            {
                callback(shown ? InterstitialAdCallbackType.SHOWN : InterstitialAdCallbackType.FAILED);
            });
        }

        /// <summary>
        /// The SDK reports one bool, true when the video played to the end; false covers both a
        /// video closed early and one that could not be shown, and is reported as not watched.
        /// </summary>
        public void ShowRewardedAd(string tag, Action<RewardedAdCallbackType> callback)
        {
            HeyzapAds.ShowRewarded(tag, watchedTillEnd =>
            {
                callback(watchedTillEnd ? RewardedAdCallbackType.VIDEO_WATCHED_TILL_END : RewardedAdCallbackType.VIDEO_NOT_WATCHED_TILL_END);
            });
        }

        public void ShowBanner(Action<BannerAdCallbackType> callback, string position)
        {
            HeyzapAds.ShowBanner(position, shown =>
            {
                callback(shown ? BannerAdCallbackType.SHOWN : BannerAdCallbackType.ERROR);
            });
        }

        public void HideBanner()
        {
            HeyzapAds.HideBanner();
        }
    }
}
