/*
 * Film invitation popup. Decline reports the decline achievement at 100 progress. Accept plays the
 * Inspector-assigned cut scene through CutScenesManager; with no prefab assigned it only logs a
 * warning.
 */
using Common.Managers;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;

public class FilmState : CommonState
{
    public Button declineButton;
    public Button acceptButton;

    public GameObject cutScenePrefab;

    private CutScenesManager cutScenesManager;

    private void Awake()
    {
        cutScenesManager = Manager.Get<CutScenesManager>();

        declineButton.onClick.AddListener(() =>
        {
            // The success flag passed to the callback is ignored, so the click has the same effect
            // whether or not the report succeeds.
            Social.ReportProgress("ACHIEVEMENT_ID_DECLINE", 100,
                (bool success) =>
                {
                });
        });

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
