/*
 * Accepting plays the Inspector-assigned cut scene prefab through CutScenesManager; if no prefab
 * is assigned, the click just logs a warning.
 */
using Common.Managers;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class GoingOutsideState : CommonState
{
    public Button acceptButton;

    public GameObject cutScenePrefab;

    private CutScenesManager cutScenesManager;

    private void Awake()
    {
        cutScenesManager = Manager.Get<CutScenesManager>();

        acceptButton.onClick.AddListener(() =>
        {
            if (cutScenePrefab != null)
            {
                cutScenesManager.PlayCutScene(cutScenePrefab);
            }
            else
            {
                Debug.LogWarning("There is no cutScene prefab in this popup.");
            }
        });
    }
}
