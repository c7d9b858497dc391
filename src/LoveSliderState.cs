/*
 * Adds identical visitors to the title and description texts that replace {1} with the chosen
 * boyfriend's name and {0} with the chosen girl's name. The names are read from the managers each
 * time the text is processed.
 */
using Common.Managers;
using UnityEngine;

public class LoveSliderState : CommonState
{
    public TranslateTextTMPro titleTranslateText;
    public TranslateTextTMPro descriptionTranslateText;

    public LoveSliderState()
    {

    }

    private void Awake()
    {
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
    }
}
