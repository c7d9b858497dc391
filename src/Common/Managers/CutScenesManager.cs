using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Holds the cutscenes, chooses the one to play and carries on to its next state when it ends.
    /// Which list entries were shown is saved, one key per index.
    /// </summary>
    public class CutScenesManager : Manager
    {
        public enum DialogueType { girl, boy, blackBG, whiteBG }
        public enum ExpressionType { neutral, happy, angry, sad, loving, embarrassed }

        private const string PREF_KEY = "manager.cutscenes.";

        public CutScene[] cutScenesList;

        public GameObject choosedCutScenePrefab;
        // -1 when the chosen prefab is not in the list.
        public int choosedCutSceneIndex = -1;

        public override void Init()
        {
            for (int i = 0; i < cutScenesList.Length; i++)
            {
                cutScenesList[i].showed = PlayerPrefs.GetInt(PREF_KEY + "showed." + i, 0) == 1;
            }
        }

        public void ChooseCutSceneNo(int i)
        {
            choosedCutSceneIndex = i;
            choosedCutScenePrefab = cutScenesList[i].cutScenePrefab;
        }

        /// <summary>
        /// Plays a prefab that is not in the list, e.g. a date popup's cutscene.
        /// </summary>
        public void PlayCutScene(GameObject prefab)
        {
            choosedCutSceneIndex = -1;
            choosedCutScenePrefab = prefab;
            Manager.Get<MenuManager>().GoToCutScene();
        }

        public int Get50PercentCutSceneIndex()
        {
            return FirstNotShownIndex(cutScene => cutScene.showAt50PercentLove);
        }

        public int Get100PercentCutSceneIndex()
        {
            return FirstNotShownIndex(cutScene => cutScene.showAt100PercentLove);
        }

        /// <summary>
        /// The first entry not yet shown, for the current level, with the flag; -1 for none.
        /// </summary>
        private int FirstNotShownIndex(System.Func<CutScene, bool> hasFlag)
        {
            int level = Manager.Get<GameProgressManager>().level;
            for (int i = 0; i < cutScenesList.Length; i++)
            {
                if (!cutScenesList[i].showed && cutScenesList[i].neededLevel == level && hasFlag(cutScenesList[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// A list entry is marked shown, turns on its home object and goes to its playAfter state.
        /// A prefab not in the list goes home.
        /// </summary>
        public void FinishCutScene()
        {
            MenuManager menuManager = Manager.Get<MenuManager>();
            if (choosedCutSceneIndex == -1)
            {
                menuManager.GoToHome();
                return;
            }

            int i = choosedCutSceneIndex;
            // CutScene is a struct: the array element itself is written.
            cutScenesList[i].showed = true;
            PlayerPrefs.SetInt(PREF_KEY + "showed." + i, 1);

            GameProgressManager gameProgressManager = Manager.Get<GameProgressManager>();
            switch (cutScenesList[i].enableObject)
            {
                case CutScene.EnableHomeObject.BOY:
                    gameProgressManager.EnableBoy();
                    break;
                case CutScene.EnableHomeObject.DOG:
                    gameProgressManager.EnableDog();
                    break;
                case CutScene.EnableHomeObject.BABY:
                    gameProgressManager.EnableBaby();
                    break;
            }

            if (cutScenesList[i].playAfter == MenuManager.MenuStates.miniGame)
            {
                Manager.Get<MiniGamesManager>().ChooseMiniGame(cutScenesList[i].playAfterMiniGameIndex);
            }
            menuManager.GoToStateNo((int)cutScenesList[i].playAfter);
        }

        public void ResetProgress()
        {
            for (int i = 0; i < cutScenesList.Length; i++)
            {
                cutScenesList[i].showed = false;
                PlayerPrefs.DeleteKey(PREF_KEY + "showed." + i);
            }
        }
    }
}
