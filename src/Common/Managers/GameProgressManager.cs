/*
 * Tracks the player's love level and progress, persists them with PlayerPrefs, and shows the home
 * scene object that matches the relationship status. Init loads saved values, replaces the default
 * love arrays with the dating settings, and applies the decay for the time spent away;
 * OnApplicationPause repeats that on resume. Update subtracts the current level's decay every
 * decreaseTimer seconds. AddLove raises progress and may advance one level. CheckLoveProgress
 * advances the level or picks a 50% or 100% cutscene through the cutscene and menu managers.
 */
using UnityEngine;
using Common;
using Common.Utils;
using Common.Model;
using Common.Behaviours;

namespace Common.Managers
{
    public class GameProgressManager : Manager
    {
        public enum HomeStatus { SINGLE, WITH_BOYFRIEND, WITH_DOG, WITH_BABY }
        public const int MINI_GAME_LOVE_BASE = 1;
        private const string PREF_KEY = "manager.gameprogress.";

        public GameObject homeSingle;
        public GameObject homeBoy;
        public GameObject homeDog;
        public GameObject homeBaby;
        public HomeStatus homeStatus = HomeStatus.SINGLE;

        public bool makeupActive;

        //Love

        public int[] loveMax = new int[]{ 10, 20, 30, 40 };
        /// <summary>
        /// These starting values are overwritten in Init by settings values that are zero or
        /// negative. Each one is added to loveProgress, not subtracted.
        /// </summary>
        public int[] decreasePerMin = new int[4] { 0, 1, 2, 3 };
        public float decreaseTimer = 60f;

        /// <summary>
        /// Indexes loveMax directly, so level must stay between 0 and loveMax.Length - 1.
        /// </summary>
        public int loveMaxProgress
        {
            get
            {
                return loveMax[level];
            }
        }

        public int level = 0;
        public int loveProgress = 0;

        /// <summary>
        /// Starts at 0, so the first Update applies one decay step at once.
        /// </summary>
        private float timer = 0;
        private System.DateTime lastTimePlayed;
        public int lastTimeStamp;
        public int currentTimeStamp;
        private int lastTimeMinutes;

        BoyfriendsManager boyfriendsManager;
        MenuManager menuManager;
        CutScenesManager cutScenesManager;
        MiniGamesManager miniGamesManager;

        ModelManager modelManager;

        public int plannedLoveToAdd = 0;
        public int plannedExtraLoveToAdd = 0;

        public override void Init()
        {
            boyfriendsManager = Manager.Get<BoyfriendsManager>();
            menuManager = Manager.Get<MenuManager>();
            cutScenesManager = Manager.Get<CutScenesManager>();
            miniGamesManager = Manager.Get<MiniGamesManager>();
            modelManager = Manager.Get<ModelManager>();

            Load();

            // Runs after Load and before the offline decay below, because that decay reads both
            // decreasePerMin and the loaded timestamps.
            for (int i = 0; i < 4; i++)
            {
                loveMax[i] = modelManager.datingSettings.GetLoveLevelLimit(i);
                decreasePerMin[i] = modelManager.datingSettings.GetLoveDecreasePerLevel(i);
            }

            decreaseTimer = modelManager.datingSettings.GetLoveDecreasePerTime();

            // The int difference is divided by a float, so partial periods are floored away. For
            // example, 185 / 60 gives 3 periods, and at level 2 that adds -2 × 3 = -6, which the
            // clamp then holds at 0.
            lastTimeMinutes = Mathf.FloorToInt((currentTimeStamp - lastTimeStamp) / decreaseTimer);
            if(loveProgress > 0 && lastTimeMinutes > 0)
            {
                loveProgress += decreasePerMin[level] * lastTimeMinutes;
            }
            if(loveProgress < 0)
            {
                loveProgress = 0;
            }

            CheckHomeProgress();
        }

        void Update()
        {
            UpdateLove();
        }

        void UpdateLove()
        {
            // Time.deltaTime is in seconds, so a decreaseTimer of 60 gives one decay step per
            // minute of play.
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                if (loveProgress > 0)
                {
                    loveProgress += decreasePerMin[level];
                    if (loveProgress < 0)
                    {
                        loveProgress = 0;
                    }
                }
                else
                {
                    loveProgress = 0;
                }
                timer = decreaseTimer;

                // Forces a garbage collection and unloads unreferenced assets once per decay step.
                System.GC.Collect();
                Resources.UnloadUnusedAssets();
            }
        }

        //Adding love
        public void AddLove(float howMuch)
        {
            // The float is truncated, so 2.7 adds 2. plannedLoveToAdd is replaced on each call,
            // while plannedExtraLoveToAdd below keeps accumulating.
            plannedLoveToAdd = (int)howMuch;
            loveProgress += (int)howMuch;

            if (loveProgress < 0)
            {
                loveProgress = 0;
            }

            if (makeupActive)
            {
                loveProgress += Manager.Get<ModelManager>().popupReminderSettings.MakeupPower();
                plannedExtraLoveToAdd += Manager.Get<ModelManager>().popupReminderSettings.MakeupPower();
            }

            // Advances at most one level per call and keeps the remainder. For example, at level 0
            // with limit 1, a progress of 2 becomes 1 at level 1.
            if (level < loveMax.Length - 1 && loveProgress >= loveMax[level])
            {
                loveProgress -= loveMax[level];
                level++;
            }
        }

        public void EnableBoy()
        {
            homeStatus = HomeStatus.WITH_BOYFRIEND;
            CheckHomeProgress();
        }

        public void EnableDog()
        {
            homeStatus = HomeStatus.WITH_DOG;
            CheckHomeProgress();
        }

        public void EnableBaby()
        {
            homeStatus = HomeStatus.WITH_BABY;
            CheckHomeProgress();
        }

        private void CheckHomeProgress()
        {
            switch (homeStatus)
            {
                case HomeStatus.SINGLE:
                    homeSingle.SetActive(true);
                    homeBoy.SetActive(false);
                    homeDog.SetActive(false);
                    homeBaby.SetActive(false);
                    break;
                case HomeStatus.WITH_BOYFRIEND:
                    homeSingle.SetActive(false);
                    homeBoy.SetActive(true);
                    homeDog.SetActive(false);
                    homeBaby.SetActive(false);
                    break;
                case HomeStatus.WITH_DOG:
                    homeSingle.SetActive(false);
                    homeBoy.SetActive(false);
                    homeDog.SetActive(true);
                    homeBaby.SetActive(false);
                    break;
                case HomeStatus.WITH_BABY:
                    homeSingle.SetActive(false);
                    homeBoy.SetActive(false);
                    homeDog.SetActive(false);
                    homeBaby.SetActive(true);
                    break;
            }
        }

        public void CheckLoveProgress()
        {
            // The last level is never raised.
            if (level < loveMax.Length - 1 && loveProgress >= loveMax[level])
            {
                loveProgress -= loveMax[level];
                level++;
                // Reaching level 1 shows no full cutscene. The return means the 50% check is
                // skipped on a call that levels up.
                if (level > 1)
                {
                    ShowCutSceneAt100Percent();
                }
                return;
            }
            // Integer division: a limit of 300 needs 150, and a limit of 1 gives 0, so any
            // progress passes.
            if (loveProgress >= loveMax[level] / 2)
            {
                ShowCutSceneAt50Percent();
            }
        }

        public void TryToShowFirstCutscene()
        {
            // Cutscene 4 is chosen only while its showed flag is unset.
            if (!cutScenesManager.cutScenesList[4].showed)
            {
                cutScenesManager.ChooseCutSceneNo(4);
                menuManager.GoToCutScene();
            }
        }

        public void ShowCutSceneAt100Percent()
        {
            int index = cutScenesManager.Get100PercentCutSceneIndex();
            // -1 means the level's full cutscene was already shown.
            if (index != -1)
            {
                cutScenesManager.ChooseCutSceneNo(index);
                menuManager.GoToCutScene();
            }
        }

        public void ShowCutSceneAt50Percent()
        {
            // The threshold is checked again, so a direct call before half progress does nothing.
            if(loveProgress >= loveMax[level] / 2)
            {
                int index = cutScenesManager.Get50PercentCutSceneIndex();
                if (index != -1)
                {
                    cutScenesManager.ChooseCutSceneNo(index);
                    menuManager.GoToCutScene();
                }
            }
        }

        public void ResetProgress()
        {
            MonoBehaviourSingleton<DeveloperModeBehaviour>.get.DeveloperOff();
            PlayerPrefs.DeleteKey("minigames.completed.count");
            PlayerPrefs.DeleteKey(PREF_KEY + "homeStatus");
            PlayerPrefs.DeleteKey(PREF_KEY + "level");
            PlayerPrefs.DeleteKey(PREF_KEY + "loveProgress");
            miniGamesManager.ResetProgress();
            cutScenesManager.ResetProgress();
            boyfriendsManager.ResetProgress();
            // Reloading after the keys are deleted falls back to the PlayerPrefs defaults: status
            // SINGLE, level 0 and progress 0. The quit timestamp key is not deleted.
            Load();
            CheckHomeProgress();
            Manager.Get<MenuManager>().GoToChooseBoy();
        }

        void Save()
        {
            PlayerPrefs.SetInt(PREF_KEY + "homeStatus", (int)homeStatus);
            PlayerPrefs.SetInt(PREF_KEY + "level", level);
            PlayerPrefs.SetInt(PREF_KEY + "loveProgress", loveProgress);
            // On the next Load this becomes lastTimeStamp, which sets how much decay builds up
            // while the game is away.
            PlayerPrefs.SetInt(PREF_KEY + "quittimestamp", Misc.GetTimeStamp());
        }
        void Load()
        {
            homeStatus = (HomeStatus) PlayerPrefs.GetInt(PREF_KEY + "homeStatus");
            level = PlayerPrefs.GetInt(PREF_KEY + "level");
            loveProgress = PlayerPrefs.GetInt(PREF_KEY + "loveProgress");
            // When no timestamp has been saved yet, the default is the current time, so the
            // elapsed time is 0 and no offline decay applies.
            lastTimeStamp = PlayerPrefs.GetInt(PREF_KEY + "quittimestamp", Misc.GetTimeStamp());
            currentTimeStamp = Misc.GetTimeStamp();
        }

        void OnApplicationPause(bool paused)
        {
            if (paused)
            {
                Save();
            }
            else
            {
                // Restores the values saved at pause and refreshes currentTimeStamp. The decay
                // below then uses the same formula as Init.
                Load();
                lastTimeMinutes = Mathf.FloorToInt((currentTimeStamp - lastTimeStamp) / decreaseTimer);
                if (loveProgress > 0 && lastTimeMinutes > 0)
                {
                    loveProgress += decreasePerMin[level] * lastTimeMinutes;
                }
                if (loveProgress < 0)
                {
                    loveProgress = 0;
                }
            }
        }

        void OnApplicationQuit()
        {
            Save();
        }
    }
}
