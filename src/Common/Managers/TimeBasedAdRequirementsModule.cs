using System.Collections.Generic;
using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// An interstitial once enough seconds passed since the last one of the same context; the
    /// times are kept for this run only, starting at 0.
    /// </summary>
    public class TimeBasedAdRequirementsModule : ModelModule
    {
        private Dictionary<string, int> lastAdSeconds = new Dictionary<string, int>();

        private string keyInterstitialIntervalSeconds() {
            return "ads.interstitial.interval.seconds";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyInterstitialIntervalSeconds(), 120);
        }

        public override void OnModelDownloaded()
        {

        }

        public bool HasToShowAdForContext(string context, int secondsSinceStartup)
        {
            int lastSeconds;
            lastAdSeconds.TryGetValue(context, out lastSeconds);
            if (this.context.isAdsFree || secondsSinceStartup - lastSeconds < settings.GetInt(keyInterstitialIntervalSeconds()))
            {
                return false;
            }
            lastAdSeconds[context] = secondsSinceStartup;
            return true;
        }
    }
}
