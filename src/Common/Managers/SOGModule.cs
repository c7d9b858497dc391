/*
 * Registers a string setting for the other-games link in the model description and reads it back
 * from the module's settings, both through keySOGURL so the key stays in one place.
 */
using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// The "see other games" link.
    /// </summary>
    public class SOGModule : ModelModule
    {
        private string keySOGURL() {
            return "sog.url";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keySOGURL(), "https://example.com/games");
        }

        public override void OnModelDownloaded()
        {

        }

        public string GetSOGURL()
        {
            return settings.GetString(keySOGURL());
        }
    }
}
