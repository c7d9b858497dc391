/*
 * Adapts HeyzapManagerV2 to the ad waterfall step interface by translating its callback enums into
 * the waterfall's failure and completion delegates. Each call forwards to the manager, and the
 * lambdas report back only the outcomes the waterfall acts on.
 */
namespace Common.Waterfall {
    using Common.Managers;
    using Common.Services;

    using UnityEngine;

    public class HeyzapAdWaterfallStep : IAdWaterfallStep {
        /// <summary>
        /// Looked up through Manager.Get on every access rather than cached.
        /// </summary>
        private HeyzapManagerV2 heyzapManager => Manager.Get<HeyzapManagerV2>();

        public void ShowInterstitialAd(string adTag, OnShowAdFailed onShowAdFailed)
        {
            this.heyzapManager.ShowInterstitialAd(adTag, callback =>
            {
                // Only failure is reported; any other interstitial outcome leaves the waterfall
                // untouched.
                if (callback == HeyzapManagerV2.InterstitialAdCallbackType.FAILED) {
                    onShowAdFailed();
                }
            });
        }

        public void ShowRewardedAd(string adTag, OnShowRewardedAdCompleted onShowRewardedAdCompleted, OnShowAdFailed onShowAdFailed)
        {
            this.heyzapManager.ShowRewardedAd(adTag, callback =>
            {
                if (callback == HeyzapManagerV2.RewardedAdCallbackType.FAILED) {
                    onShowAdFailed();
                }

                // Watching to the end completes with the reward, while stopping early completes
                // without it.
                if (callback == HeyzapManagerV2.RewardedAdCallbackType.VIDEO_WATCHED_TILL_END) {
                    onShowRewardedAdCompleted(rewardGiven: true);
                }

                if (callback == HeyzapManagerV2.RewardedAdCallbackType.VIDEO_NOT_WATCHED_TILL_END) {
                    onShowRewardedAdCompleted(rewardGiven: false);
                }
            });
        }

        public void ShowBanner(string adTag, OnShowAdFailed onShowAdFailed)
        {
            this.heyzapManager.ShowBanner(callback =>
            {
                if (callback == HeyzapManagerV2.BannerAdCallbackType.ERROR) {
                    onShowAdFailed();
                    // After an error, the banner is hidden as well as the failure being reported.
                    this.HideBanner();
                }
            }, "top");
        }

        public void HideBanner()
        {
            this.heyzapManager.HideBanner();
        }

        public override string ToString() {
            return "HeyzapAdWaterfallStep";
        }
    }
}
