using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Shows one menu screen at a time; screens are mapped by their MenuStates number. The cut-scene
    /// and mini-game screens get a fresh copy of the chosen prefab each time they are entered.
    /// </summary>
    public class MenuManager : Manager
    {
        public enum MenuStates { title, home, goingOut, chooseBoy, cutScene, miniGame }

        public GameObject[] states;

        private int currentStateNo = -1;
        private GameObject spawnedCopy;

        public void GoToStateNo(int stateNo)
        {
            Manager.Get<PopUpManager>().ShowInitial();

            if (spawnedCopy != null)
            {
                // Destroy waits for the end of the frame, so the old copy is hidden first and can't
                // wake again when its screen is shown again.
                spawnedCopy.SetActive(false);
                Object.Destroy(spawnedCopy);
                spawnedCopy = null;
            }

            if (currentStateNo >= 0)
            {
                states[currentStateNo].SetActive(false);
            }

            currentStateNo = stateNo;
            GameObject screen = states[stateNo];
            screen.SetActive(true);

            if (stateNo == (int)MenuStates.cutScene)
            {
                spawnedCopy = Object.Instantiate(Manager.Get<CutScenesManager>().choosedCutScenePrefab, screen.transform);
            }
            else if (stateNo == (int)MenuStates.miniGame)
            {
                spawnedCopy = Object.Instantiate(Manager.Get<MiniGamesManager>().choosedMiniGame.miniGamePrefab.gameObject, screen.transform);
            }
        }

        public void GoOut()
        {
            GoToStateNo((int)MenuStates.goingOut);
        }

        public void GoToHome()
        {
            GoToStateNo((int)MenuStates.home);
        }

        public void GoToCutScene()
        {
            GoToStateNo((int)MenuStates.cutScene);
        }

        public void GoToMiniGame()
        {
            GoToStateNo((int)MenuStates.miniGame);
        }

        public void GoToChooseBoy()
        {
            GoToStateNo((int)MenuStates.chooseBoy);
        }
    }
}
