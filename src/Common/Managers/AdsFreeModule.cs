/*
 * Registers the flag with a default of true and reads it back from the shared settings.
 */
using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// Whether the remove-ads button may show.
    /// </summary>
    public class AdsFreeModule : ModelModule
    {
        private string keyAdsFreeButtonEnabled() {
            return "adsfree.button.enabled";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyAdsFreeButtonEnabled(), true);
        }

        public override void OnModelDownloaded()
        {

        }

        public bool IsAdsFreeButtonEnabled()
        {
            // Reads the same key that FillModelDescription registered.
            return settings.GetBool(keyAdsFreeButtonEnabled());
        }
    }
}
