/*
 * Registers a visitor on the description text that fills the {1} placeholder with the chosen
 * boyfriend's name and {0} with the chosen girl's name.
 */
using Common.Managers;
using UnityEngine;

public class ChangeClothesState : CommonState
{
    public TranslateTextTMPro descriptionTranslateText;

    public ChangeClothesState()
    {

    }

    private void Awake()
    {
        descriptionTranslateText.AddVisitor((s) =>
        {
            return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName).                    
                    Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
        });
    }
}
