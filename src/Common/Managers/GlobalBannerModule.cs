using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// Whether the global banner shows: a setting, never while the player is ads-free.
    /// </summary>
    public class GlobalBannerModule : ModelModule
    {
        private string keyGlobalBannerEnabled() {
            return "ads.banner.global.enabled";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyGlobalBannerEnabled(), true);
        }

        public override void OnModelDownloaded()
        {

        }

        public bool HasToShowGlobalBanner()
        {
            return settings.GetBool(keyGlobalBannerEnabled()) && !context.isAdsFree;
        }
    }
}
