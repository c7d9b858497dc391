using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Records game events; no analytics service exists here, so the log is its output.
    /// </summary>
    public class StatsManager : Manager
    {
        public enum AdReason { DATING_TITLE, XCRAFT_TITLE, DATING_MAKEUP }

        public void AdShownWithReason(AdReason reason)
        {
            Debug.Log("Stats: ad shown, reason " + reason);
        }

        public void SeeOtherGamesClicked()
        {
            Debug.Log("Stats: see other games clicked");
        }

        public void RewardedAdShown()
        {
            Debug.Log("Stats: rewarded ad shown");
        }
    }
}
