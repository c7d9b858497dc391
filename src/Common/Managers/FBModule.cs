/*
 * Registers a flag, default true, and an address for the title link, then reads both back from the
 * shared settings by the same keys.
 */
using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// The title screen's Like link: whether it shows and where it leads.
    /// </summary>
    public class FBModule : ModelModule
    {
        private string keyFBTitleEnabled() {
            return "fb.title.enabled";
        }
        private string keyFBTitleURL() {
            return "fb.title.url";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyFBTitleEnabled(), true);
            // Each key's default is registered here, so the getters return these values until the
            // settings hold others.
            descriptions.AddDescription(keyFBTitleURL(), "https://example.com/like");
        }

        public override void OnModelDownloaded()
        {

        }

        public bool IsFBLinkTitleEnabled()
        {
            return settings.GetBool(keyFBTitleEnabled());
        }

        public string GetFBTitleURL()
        {
            return settings.GetString(keyFBTitleURL());
        }
    }
}
