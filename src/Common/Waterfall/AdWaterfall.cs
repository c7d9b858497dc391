/*
 * A single lazily created waterfall passes each ad request from step to step. Every show call
 * starts at step 0 and carries a failure delegate that recurses to the next index. The chain ends
 * at the first success or past the last step.
 */
using System.Collections.Generic;

namespace Common.Waterfall
{
    /// <summary>
    /// Tries its ad steps in order; the next step is asked only when the current one reports
    /// failure.
    /// </summary>
    public class AdWaterfall
    {
        private static AdWaterfall instance;

        public static AdWaterfall get
        {
            get
            {
                if (instance == null)
                {
                    instance = new AdWaterfall();
                }
                return instance;
            }
        }

        /// <summary>
        /// With only the Heyzap step, a failed interstitial calls ShowInterstitialAdFromStep(tag,
        /// 1), which does nothing because 1 is not below Count 1.
        /// </summary>
        private List<IAdWaterfallStep> steps = new List<IAdWaterfallStep> { new HeyzapAdWaterfallStep() };

        public void ShowInterstitialAd(string tag)
        {
            ShowInterstitialAdFromStep(tag, 0);
        }

        public void ShowBanner(string tag)
        {
            ShowBannerFromStep(tag, 0);
        }

        public void HideBanner()
        {
            // Every step is told to hide, since the caller does not track which step showed the
            // banner.
            foreach (IAdWaterfallStep step in steps)
            {
                step.HideBanner();
            }
        }

        private void ShowInterstitialAdFromStep(string tag, int stepIndex)
        {
            // Past the last step nothing is left to try.
            if (stepIndex < steps.Count)
            {
                // The lambda captures stepIndex, so a failure resumes at the following step; a
                // success never invokes it.
                steps[stepIndex].ShowInterstitialAd(tag, () => ShowInterstitialAdFromStep(tag, stepIndex + 1));
            }
        }

        private void ShowBannerFromStep(string tag, int stepIndex)
        {
            if (stepIndex < steps.Count)
            {
                steps[stepIndex].ShowBanner(tag, () => ShowBannerFromStep(tag, stepIndex + 1));
            }
        }
    }
}
