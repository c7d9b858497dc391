/*
 * Popup state whose yes button plays the cut scene prefab assigned in the Inspector through
 * CutScenesManager; Awake also caches the GameProgressManager.
 */
using Common.Managers;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class BrokeState : CommonState
{
    public Button yesButton;

    private GameProgressManager gameProgressManager;

    public GameObject cutScenePrefab;

    public BrokeState()
    {

    }

    private void Awake()
    {
        gameProgressManager = Manager.Get<GameProgressManager>();

        yesButton.onClick.AddListener(() =>
        {
            Manager.Get<CutScenesManager>().PlayCutScene(cutScenePrefab);
        });
    }
}
