using Common.Model;
using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// The rate reminder shows after a first stretch of playtime, then again after each interval,
    /// and never once the player has rated.
    /// </summary>
    public class TimeBasedRateUsModule : ModelModule
    {
        private const string PREF_KEY = "module.timebasedrateus.";

        private string keyFirstReminderSeconds() {
            return "rateus.first.seconds";
        }
        private string keyReminderIntervalSeconds() {
            return "rateus.interval.seconds";
        }

        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription(keyFirstReminderSeconds(), 600);
            descriptions.AddDescription(keyReminderIntervalSeconds(), 1800);
        }

        public override void OnModelDownloaded()
        {

        }

        /// <summary>
        /// A true answer records the playtime, so the next reminder waits a full interval.
        /// </summary>
        public bool HasToShowRateReminder(int playtimeSeconds)
        {
            if (PlayerPrefs.GetInt(PREF_KEY + "rated", 0) == 1)
            {
                return false;
            }
            if (playtimeSeconds < settings.GetInt(keyFirstReminderSeconds()))
            {
                return false;
            }
            // With no earlier reminder only the first threshold counts.
            if (PlayerPrefs.HasKey(PREF_KEY + "lastReminderPlaytime") &&
                playtimeSeconds - PlayerPrefs.GetInt(PREF_KEY + "lastReminderPlaytime") < settings.GetInt(keyReminderIntervalSeconds()))
            {
                return false;
            }
            PlayerPrefs.SetInt(PREF_KEY + "lastReminderPlaytime", playtimeSeconds);
            return true;
        }

        public void RatedAlready()
        {
            PlayerPrefs.SetInt(PREF_KEY + "rated", 1);
        }
    }
}
