/*
 * The yes button picks one unlocked mini game at random, tells MiniGamesManager which one, and
 * switches to the mini game screen via MenuManager.
 */
using Common.Managers;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class RandomMiniGameState : CommonState
{
    public Button yesButton;

    private GameProgressManager gameProgressManager;
    private MiniGamesManager miniGamesManager;
    private MenuManager menuManager;

    public RandomMiniGameState()
    {

    }

    private void Awake()
    {
        gameProgressManager = Manager.Get<GameProgressManager>();
        menuManager = Manager.Get<MenuManager>();
        miniGamesManager = Manager.Get<MiniGamesManager>();

        yesButton.onClick.AddListener(() =>
        {
            PlayRandomMiniGame();
        });
    }

    private void PlayRandomMiniGame()
    {
        // Choose minigame
        System.Collections.Generic.List<int> unlockedMiniGames = new System.Collections.Generic.List<int>();

        // Starts at index 1, so the first mini game in the list is never part of the random pick.
        for (int i = 1; i < miniGamesManager.miniGamesList.Length; i++)
        {
            if (miniGamesManager.miniGamesList[i].miniGameUnlocked)
            {
                unlockedMiniGames.Add(i);
            }
        }

        // Integer Random.Range excludes the upper bound, so with three unlocked games the index is
        // 0, 1 or 2.
        int randomIndex = Random.Range(0, unlockedMiniGames.Count);
        miniGamesManager.ChooseMiniGame(unlockedMiniGames[randomIndex]);
        menuManager.GoToMiniGame();
    }
}
