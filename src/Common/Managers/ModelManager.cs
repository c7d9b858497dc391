/*
 * Builds the shared settings description and context in Awake and attaches every module to them,
 * each module adding its keys and defaults. Init later tells each module, in the order added, that
 * the model is ready. GameScene calls this Init before any other manager's.
 */
using System.Collections.Generic;
using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// Holds the settings modules and their shared context; the modules' defaults are the model.
    /// </summary>
    public class ModelManager : Manager
    {
        public GlobalBannerModule globalBanner;
        public SimpleAdRequirementsModule simpleAdRequirements;
        public TimeBasedAdRequirementsModule timeBasedAdRequirements;
        public PopupReminderSettingsModule popupReminderSettings;
        public TimeBasedRateUsModule timeBasedRateUs;
        public SOGModule sog;
        public FBModule fb;
        public AdsFreeModule adsFree;
        public DatingSettingsModule datingSettings;
        public TranslationSettingsModule translationSettings;

        public ModulesContext modulesContext;

        private ModelDescription settings;
        private List<ModelModule> modules = new List<ModelModule>();

        protected override void Awake()
        {
            // The modules exist only once Awake has run, so the public module fields stay null
            // until the component wakes.
            base.Awake();
            modulesContext = new ModulesContext();
            settings = new ModelDescription();

            globalBanner = AddModule(new GlobalBannerModule());
            simpleAdRequirements = AddModule(new SimpleAdRequirementsModule());
            timeBasedAdRequirements = AddModule(new TimeBasedAdRequirementsModule());
            popupReminderSettings = AddModule(new PopupReminderSettingsModule());
            timeBasedRateUs = AddModule(new TimeBasedRateUsModule());
            sog = AddModule(new SOGModule());
            fb = AddModule(new FBModule());
            adsFree = AddModule(new AdsFreeModule());
            datingSettings = AddModule(new DatingSettingsModule());
            translationSettings = AddModule(new TranslationSettingsModule());
        }

        public override void Init()
        {
            // Modules are notified in the order AddModule registered them.
            foreach (ModelModule module in modules)
            {
                module.OnModelDownloaded();
            }
        }

        /// <summary>
        /// Connects the module to the shared settings and context and registers its defaults.
        /// </summary>
        private T AddModule<T>(T module) where T : ModelModule
        {
            // Settings and context are attached before FillModelDescription, and the module
            // registers its defaults into the same description it later reads.
            module.settings = settings;
            module.context = modulesContext;
            module.FillModelDescription(settings);
            modules.Add(module);
            return module;
        }
    }
}
