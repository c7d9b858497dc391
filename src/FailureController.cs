/*
 * Sets up a panel describing the chosen mini game. Awake resolves the managers, makes the title
 * and description translatable with name placeholders, and fills both from the chosen mini game.
 * It then wires the home and play-again buttons to menu navigation. The panel is shown or hidden
 * only by playing its Show and Hide animations.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Common.Managers;

public class FailureController : MonoBehaviour
{
    public Animator failureAnimator;
    public TextMeshProUGUI failureTitleText;
    public TextMeshProUGUI failureDescriptionText;
    public Button homeButton;
    public Button playAgainButton;

    private TranslateTextTMPro failureTitleTranslateText;
    private TranslateTextTMPro failureDescriptionTranslateText;

    private MiniGamesManager miniGamesManager;
    private MenuManager menuManager;
    private PopUpManager popupManager;

    public void Awake()
    {
        miniGamesManager = Manager.Get<MiniGamesManager>();
        menuManager = Manager.Get<MenuManager>();
        popupManager = Manager.Get<PopUpManager>();

        // Only a TranslateTextTMPro added here gets the lambda that swaps {1} for the boyfriend
        // name and {0} for the girl name. An existing component is left as configured.
        failureTitleTranslateText = failureTitleText.GetComponent<TranslateTextTMPro>();
        if (failureTitleTranslateText == null)
        {
            failureTitleTranslateText = failureTitleText.gameObject.AddComponent<TranslateTextTMPro>();
            failureTitleTranslateText.AddVisitor((s) =>
            {
                return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName)
                        .Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
            });
        }

        failureDescriptionTranslateText = failureDescriptionText.GetComponent<TranslateTextTMPro>();
        if (failureDescriptionTranslateText == null)
        {
            failureDescriptionTranslateText = failureDescriptionText.gameObject.AddComponent<TranslateTextTMPro>();
            failureDescriptionTranslateText.AddVisitor((s) =>
            {
                return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName)
                        .Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
            });
        }

        // A mini game must already be chosen. The description shows its tutorial text.
        SetFailureTitleText(miniGamesManager.choosedMiniGame.titleTranslationID);
        SetFailureDescriptionText(miniGamesManager.choosedMiniGame.tutorialTranslationID);

        // The home button is shown only after the first mini game in the list has been completed.
        homeButton.gameObject.SetActive(miniGamesManager.miniGamesList[0].miniGameCompleted);

        homeButton.onClick.AddListener(() =>
        {
            menuManager.GoToHome();

            // Counts each trip home in PlayerPrefs, starting from 0 when the key is missing. The
            // count is written after GoToHome returns.
            int count = PlayerPrefs.GetInt("minigames.completed.count", 0);
            count++;
            PlayerPrefs.SetInt("minigames.completed.count", count);
        });

        playAgainButton.onClick.AddListener(() =>
        {
            menuManager.GoToMiniGame();
        });
    }

    public void SetFailureTitleText(string text)
    {
        failureTitleTranslateText.translationKey = text;
        failureTitleTranslateText.ForceRefresh();
    }

    public void SetFailureDescriptionText(string text)
    {
        failureDescriptionTranslateText.translationKey = text;
        failureDescriptionTranslateText.ForceRefresh();
    }

    public void TutorialShow()
    {
        failureAnimator.Play("Show");
    }

    public void TutorialHide()
    {
        failureAnimator.Play("Hide");
    }
}
