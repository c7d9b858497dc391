namespace Common.Waterfall
{
    /// <summary>
    /// rewardGiven tells whether the rewarded ad played to the end.
    /// </summary>
    public delegate void OnShowRewardedAdCompleted(bool rewardGiven);
}
