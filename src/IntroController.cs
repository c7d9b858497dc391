/*
 * Plays an intro scene inside a mini game. It shows and hides two speech bubbles, sets their text
 * by translation key, sets the background captions and fires expression triggers. The character
 * animators are not assigned here but are read lazily from the MiniGameController above this
 * object. Start uses them to find each parent Talk animator, then makes both dialogue texts
 * translatable with name placeholders.
 */
using UnityEngine;
using Common.Managers;
using TMPro;

public class IntroController : MonoBehaviour
{
    public Animator girlDialogueAnimator;
    public TextMeshProUGUI girlDialogueText;
    private Animator girlTalkAnimator;

    public Animator boyDialogueAnimator;
    public TextMeshProUGUI boyDialogueText;
    private Animator boyTalkAnimator;

    public TextMeshProUGUI blackBGText;
    public TextMeshProUGUI whiteBGText;

    private TranslateTextTMPro girlDialogueTranslateText;
    private TranslateTextTMPro boyDialogueTranslateText;

    /// <summary>
    /// Caches for the lazy girlAnimator and boyAnimator properties.
    /// </summary>
    private Animator _girlAnimator;
    private Animator _boyAnimator;

    // Use this for initialization
    void Start()
    {
        // Reading the property runs the MiniGameController lookup here. A missing animator leaves
        // the talk animator null, so Show and Hide skip the Talk bool.
        if (boyAnimator != null)
        {
            boyTalkAnimator = boyAnimator.transform.parent.GetComponent<Animator>();
        }
        if (girlAnimator != null)
        {
            girlTalkAnimator = girlAnimator.transform.parent.GetComponent<Animator>();
        }

        // An existing TranslateTextTMPro is kept as configured. Only one added here gets the
        // lambda that puts the chosen boyfriend name for {1} and the chosen girl name for {0}.
        girlDialogueTranslateText = girlDialogueText.GetComponent<TranslateTextTMPro>();
        if (girlDialogueTranslateText == null)
        {
            girlDialogueTranslateText = girlDialogueText.gameObject.AddComponent<TranslateTextTMPro>();
            girlDialogueTranslateText.AddVisitor((s) =>
            {
                return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName)
                        .Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
            });
        }

        boyDialogueTranslateText = boyDialogueText.GetComponent<TranslateTextTMPro>();
        if (boyDialogueTranslateText == null)
        {
            boyDialogueTranslateText = boyDialogueText.gameObject.AddComponent<TranslateTextTMPro>();
            boyDialogueTranslateText.AddVisitor((s) =>
            {
                return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName)
                        .Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
            });
        }
    }

    /// <summary>
    /// The argument is a translation key that TranslateTextTMPro resolves, not the text shown.
    /// </summary>
    public void SetGirlDialogueText(string text)
    {
        girlDialogueTranslateText.translationKey = text;
        girlDialogueTranslateText.ForceRefresh();
    }

    public void GirlDialogueShow()
    {
        girlDialogueAnimator.Play("Show");

        if (girlTalkAnimator != null)
        {
            girlTalkAnimator.SetBool("Talk", true);
        }
    }

    public void GirlDialogueHide()
    {
        girlDialogueAnimator.Play("Hide");

        if (girlTalkAnimator != null)
        {
            girlTalkAnimator.SetBool("Talk", false);
        }
    }

    public void SetBoyDialogueText(string text)
    {
        boyDialogueTranslateText.translationKey = text;
        boyDialogueTranslateText.ForceRefresh();
    }

    public void BoyDialogueShow()
    {
        boyDialogueAnimator.Play("Show");

        if (boyTalkAnimator != null)
        {
            boyTalkAnimator.SetBool("Talk", true);
        }
    }

    public void BoyDialogueHide()
    {
        boyDialogueAnimator.Play("Hide");

        if (boyTalkAnimator != null)
        {
            boyTalkAnimator.SetBool("Talk", false);
        }
    }

    /// <summary>
    /// Unlike the dialogue setters, the captions take the text to show directly, with no
    /// translation or placeholders.
    /// </summary>
    public void SetBlackBGText(string text)
    {
        blackBGText.text = text;
    }
    public void SetWhiteBGText(string text)
    {
        whiteBGText.text = text;
    }

    /// <summary>
    /// The null check uses Unity's overloaded comparison, so a destroyed animator or an empty field
    /// on MiniGameController makes the next read search again. Without a MiniGameController on this
    /// object or a parent, the lookup throws a NullReferenceException.
    /// </summary>
    private Animator girlAnimator
    {
        get
        {
            if (_girlAnimator == null)
            {
                _girlAnimator = this.transform.GetComponentInParent<MiniGameController>().girlAnimator;
            }
            return _girlAnimator;
        }
    }

    private Animator boyAnimator
    {
        get
        {
            if (_boyAnimator == null)
            {
                _boyAnimator = this.transform.GetComponentInParent<MiniGameController>().boyfriendAnimator;
            }
            return _boyAnimator;
        }
    }

    /// <summary>
    /// There is no null check here, so the girl animator must be resolvable. Each enum value fires
    /// the trigger of the same name; for example, sad fires 'Sad', and any other value does
    /// nothing.
    /// </summary>
    public void SetGirlExpression(MiniGamesManager.ExpressionType expression)
    {
        switch (expression)
        {
            case MiniGamesManager.ExpressionType.neutral:
                girlAnimator.SetTrigger("Neutral");
                break;
            case MiniGamesManager.ExpressionType.happy:
                girlAnimator.SetTrigger("Happy");
                break;
            case MiniGamesManager.ExpressionType.angry:
                girlAnimator.SetTrigger("Angry");
                break;
            case MiniGamesManager.ExpressionType.sad:
                girlAnimator.SetTrigger("Sad");
                break;
            case MiniGamesManager.ExpressionType.loving:
                girlAnimator.SetTrigger("Loving");
                break;
            case MiniGamesManager.ExpressionType.embarrassed:
                girlAnimator.SetTrigger("Embarrassed");
                break;
        }
    }

    /// <summary>
    /// Same mapping as SetGirlExpression, for the boy, with the same requirement that his animator
    /// resolves.
    /// </summary>
    public void SetBoyExpression(MiniGamesManager.ExpressionType expression)
    {
        switch (expression)
        {
            case MiniGamesManager.ExpressionType.neutral:
                boyAnimator.SetTrigger("Neutral");
                break;
            case MiniGamesManager.ExpressionType.happy:
                boyAnimator.SetTrigger("Happy");
                break;
            case MiniGamesManager.ExpressionType.angry:
                boyAnimator.SetTrigger("Angry");
                break;
            case MiniGamesManager.ExpressionType.sad:
                boyAnimator.SetTrigger("Sad");
                break;
            case MiniGamesManager.ExpressionType.loving:
                boyAnimator.SetTrigger("Loving");
                break;
            case MiniGamesManager.ExpressionType.embarrassed:
                boyAnimator.SetTrigger("Embarrassed");
                break;
        }
    }
}
