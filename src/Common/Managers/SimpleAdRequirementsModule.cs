using System.Collections.Generic;
using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// An interstitial every n-th time a context asks; the asks are counted per context for this
    /// run only.
    /// </summary>
    public class SimpleAdRequirementsModule : ModelModule
    {
        private Dictionary<string, int> askCounts = new Dictionary<string, int>();

        private string keyInterstitialEvery() {
            return "ads.interstitial.every";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyInterstitialEvery(), 3);
        }

        public override void OnModelDownloaded()
        {

        }

        public bool HasToShowAdForContext(string context)
        {
            int askCount;
            askCounts.TryGetValue(context, out askCount);
            askCount++;
            askCounts[context] = askCount;
            // With 3, the third, sixth, ... ask of a context shows an ad; never while ads-free.
            return askCount % settings.GetInt(keyInterstitialEvery()) == 0 && !this.context.isAdsFree;
        }
    }
}
