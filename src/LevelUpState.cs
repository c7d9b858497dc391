/*
 * Level-up popup. The title and description get the same name-substituting visitors ({1} becomes
 * the boyfriend's name, {0} the girl's name). The OK button asks GameProgressManager to show its
 * 100-percent cut scene.
 */
using Common.Managers;
using UnityEngine.UI;
using UnityEngine;

public class LevelUpState : CommonState
{
    public Button okButton;

    public TranslateTextTMPro titleTranslateText;
    public TranslateTextTMPro descriptionTranslateText;

    private GameProgressManager gameProgressManager;

    public LevelUpState()
    {

    }

    private void Awake()
    {
        gameProgressManager = Manager.Get<GameProgressManager>();

        titleTranslateText.AddVisitor((s) =>
        {
            return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName).
                    Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
        });

        descriptionTranslateText.AddVisitor((s) =>
        {
            return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName).
                    Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
        });

        okButton.onClick.AddListener(() =>
        {
            // At level 1 or below the OK click does nothing here; from level 2 upward the cut
            // scene call is made.
            if (gameProgressManager.level > 1)
            {
                gameProgressManager.ShowCutSceneAt100Percent();
            }
        });
    }
}
