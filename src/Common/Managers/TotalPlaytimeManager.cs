using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Counts the seconds played over all runs and keeps the "timeSinceStartup" pref that the ad
    /// rules read.
    /// </summary>
    public class TotalPlaytimeManager : Manager
    {
        private const string PREF_KEY = "manager.totalplaytime.";

        private float totalPlaytime;

        public override void Init()
        {
            totalPlaytime = PlayerPrefs.GetFloat(PREF_KEY + "seconds", 0f);
        }

        public float GetTotalPlaytime()
        {
            return totalPlaytime;
        }

        void Update()
        {
            totalPlaytime += Time.deltaTime;
            PlayerPrefs.SetFloat(PREF_KEY + "seconds", totalPlaytime);
            PlayerPrefs.SetInt("timeSinceStartup", (int)Time.realtimeSinceStartup);
        }
    }
}
