using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// The change-clothes reminder shows every n-th ask (counted for this run only); also holds the
    /// makeup bonus.
    /// </summary>
    public class PopupReminderSettingsModule : ModelModule
    {
        private int changeClothesAskCount;

        private string keyChangeClothesEvery() {
            return "popup.changeclothes.every";
        }
        private string keyMakeupPower() {
            return "popup.makeup.power";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyChangeClothesEvery(), 3);
            descriptions.AddDescription(keyMakeupPower(), 10);
        }

        public override void OnModelDownloaded()
        {

        }

        public bool HasToShowChangeClothesReminder()
        {
            changeClothesAskCount++;
            return changeClothesAskCount % settings.GetInt(keyChangeClothesEvery()) == 0;
        }

        /// <summary>
        /// Extra love added with each love gain while makeup is on.
        /// </summary>
        public int MakeupPower()
        {
            return settings.GetInt(keyMakeupPower());
        }
    }
}
