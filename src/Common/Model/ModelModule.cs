using Common.Managers;

namespace Common.Model
{
    /// <summary>
    /// One group of settings: registers its default values and reads them back through settings.
    /// </summary>
    public abstract class ModelModule
    {
        public ModelDescription settings;
        public ModulesContext context;

        public abstract void FillModelDescription(ModelDescription descriptions);

        /// <summary>
        /// Called once the model is ready; no remote config server exists, so the defaults are the
        /// model.
        /// </summary>
        public abstract void OnModelDownloaded();
    }
}
