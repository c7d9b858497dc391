namespace Common.Waterfall
{
    /// <summary>
    /// watchedAdTillTheEnd tells whether the rewarded ad played to the end.
    /// </summary>
    public delegate void OnShowRewardedAdCompleted(bool watchedAdTillTheEnd);
}
