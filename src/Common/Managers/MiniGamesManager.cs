/*
 * Keeps the mini-game list and the chosen entry, and stores each entry's completed and unlocked
 * flags in PlayerPrefs under keys built from its array index. Init must run after the list is
 * assigned: it copies the scene's unlocked flags, then overwrites both flags with saved values,
 * using the scene values as defaults when nothing is saved.
 */
using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Holds the mini-games and the chosen one. Completed and unlocked flags are saved on pause and
    /// quit, since other code (the developer panel) writes the list directly.
    /// </summary>
    public class MiniGamesManager : Manager
    {
        public enum MiniGameType { kiss, dance, cook, dress }
        public enum DialogueType { girl, boy, blackBG, whiteBG }
        public enum ExpressionType { neutral, happy, angry, sad, loving, embarrassed }

        private const string PREF_KEY = "manager.minigames.";

        public MiniGame[] miniGamesList;

        public MiniGame choosedMiniGame;

        // The scene's unlocked flags, which ResetProgress goes back to.
        private bool[] sceneUnlocked;

        public override void Init()
        {
            sceneUnlocked = new bool[miniGamesList.Length];
            for (int i = 0; i < miniGamesList.Length; i++)
            {
                sceneUnlocked[i] = miniGamesList[i].miniGameUnlocked;
                // Example: with nothing saved, entry 1, unlocked in the scene, reads
                // manager.minigames.unlocked.1 with default 1 and stays unlocked.
                miniGamesList[i].miniGameCompleted = PlayerPrefs.GetInt(PREF_KEY + "completed." + i, miniGamesList[i].miniGameCompleted ? 1 : 0) == 1;
                miniGamesList[i].miniGameUnlocked = PlayerPrefs.GetInt(PREF_KEY + "unlocked." + i, sceneUnlocked[i] ? 1 : 0) == 1;
            }
        }

        public void ChooseMiniGame(int i)
        {
            choosedMiniGame = miniGamesList[i];
        }

        public void PlayMiniGame()
        {
            Manager.Get<MenuManager>().GoToMiniGame();
        }

        public void ResetProgress()
        {
            // Restores the copy taken in Init rather than clearing every flag, so entries unlocked
            // in the scene stay open. It needs Init to have run first, since sceneUnlocked is only
            // created there.
            for (int i = 0; i < miniGamesList.Length; i++)
            {
                miniGamesList[i].miniGameCompleted = false;
                miniGamesList[i].miniGameUnlocked = sceneUnlocked[i];
            }
            Save();
        }

        void Save()
        {
            for (int i = 0; i < miniGamesList.Length; i++)
            {
                PlayerPrefs.SetInt(PREF_KEY + "completed." + i, miniGamesList[i].miniGameCompleted ? 1 : 0);
                PlayerPrefs.SetInt(PREF_KEY + "unlocked." + i, miniGamesList[i].miniGameUnlocked ? 1 : 0);
            }
        }

        void OnApplicationPause(bool paused)
        {
            // Saves only on the way into pause; resuming writes nothing.
            if (paused)
            {
                Save();
            }
        }

        void OnApplicationQuit()
        {
            Save();
        }
    }
}
