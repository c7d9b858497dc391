using UnityEngine;

namespace Common.Behaviours
{
    /// <summary>
    /// Developer mode follows a PlayerPrefs flag that a tester sets in the saved prefs.
    /// </summary>
    public class DeveloperModeBehaviour : MonoBehaviourSingleton<DeveloperModeBehaviour>
    {
        private const string DEVELOPER_MODE_KEY = "developer.mode";

        public bool isDeveloper
        {
            get
            {
                return PlayerPrefs.GetInt(DEVELOPER_MODE_KEY, 0) == 1;
            }
        }

        public void DeveloperOff()
        {
            PlayerPrefs.DeleteKey(DEVELOPER_MODE_KEY);
        }
    }
}
