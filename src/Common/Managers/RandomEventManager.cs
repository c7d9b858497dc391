using Common.Utils;
using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Shows a random event popup at most once an hour; the last event's time is saved.
    /// </summary>
    public class RandomEventManager : Manager
    {
        private const string PREF_KEY = "manager.randomevent.";
        private const int SECONDS_PER_HOUR = 3600;

        public void TryToShowHourlyEvent()
        {
            int now = Misc.GetTimeStamp();
            // With no event yet the last time reads as 0, so the first try shows one.
            if (now - PlayerPrefs.GetInt(PREF_KEY + "lastEventTimeStamp", 0) >= SECONDS_PER_HOUR)
            {
                PlayerPrefs.SetInt(PREF_KEY + "lastEventTimeStamp", now);
                Manager.Get<PopUpManager>().ShowDevRandomEvent();
            }
        }
    }
}
