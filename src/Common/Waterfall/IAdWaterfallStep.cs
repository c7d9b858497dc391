namespace Common.Waterfall
{
    /// <summary>
    /// One ad source in the waterfall; each call reports failure through onShowAdFailed so the next
    /// step can be tried.
    /// </summary>
    public interface IAdWaterfallStep
    {
        void ShowInterstitialAd(string adTag, OnShowAdFailed onShowAdFailed);

        void ShowRewardedAd(string adTag, OnShowRewardedAdCompleted onShowRewardedAdCompleted, OnShowAdFailed onShowAdFailed);

        void ShowBanner(string adTag, OnShowAdFailed onShowAdFailed);

        void HideBanner();
    }
}
