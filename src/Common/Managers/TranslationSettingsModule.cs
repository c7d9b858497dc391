using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// The languages the player can choose, as lowercase SystemLanguage names.
    /// </summary>
    public class TranslationSettingsModule : ModelModule
    {
        private string keyAvailableTranslations() {
            return "translations.available";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyAvailableTranslations(), "english,french,spanish");
        }

        public override void OnModelDownloaded()
        {

        }

        public string[] GetAvailableLanguages()
        {
            return settings.GetString(keyAvailableTranslations()).Split(',');
        }
    }
}
