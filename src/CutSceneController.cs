/*
 * Drives one cut scene through public calls: two characters with speech bubbles, plus black and
 * white full-screen captions. Awake finds the character animators and an optional
 * FailureController among the children, then makes every text field translatable with name
 * placeholders. Start fetches the CutScenesManager and shows or hides each character. Each show
 * and expression call repeats the animator lookup and the visibility check, so characters added
 * after Awake are still found. FinishCutScene either reports the end to the manager or, when a
 * FailureController exists, shows that panel instead.
 */
using UnityEngine;
using TMPro;
using Common.Managers;

public class CutSceneController : MonoBehaviour
{
    public AudioClip playClipAtStart;

    public float outroCooldownInSecs = 1;
    /// <summary>
    /// The Inspector value is only a default, because Awake overwrites it with the black-background
    /// cooldown from the dating settings.
    /// </summary>
    public float blackBGCooldownInSecs = 2;

    /// <summary>
    /// When false, CheckGirlNBoy deactivates the girl's parent object. GirlDialogueShow sets it
    /// back to true.
    /// </summary>
    public bool girlEnabled = true;
    public Animator girlAnimator;
    public Animator girlDialogueAnimator;
    public TextMeshProUGUI girlDialogueText;
    /// <summary>
    /// The Animator on girlAnimator's parent that carries the Talk bool. CheckAnimators sets it
    /// only when girlAnimator was empty, so if girlAnimator is assigned in the Inspector this stays
    /// null and Talk is never set for her.
    /// </summary>
    private Animator girlTalkAnimator;

    public bool boyEnabled = true;
    public Animator boyAnimator;
    public Animator boyDialogueAnimator;
    public TextMeshProUGUI boyDialogueText;
    private Animator boyTalkAnimator;

    public TextMeshProUGUI blackBGText;
    public TextMeshProUGUI whiteBGText;

    /// <summary>
    /// Optional. When present, FinishCutScene shows this panel instead of ending the cut scene
    /// through the manager.
    /// </summary>
    public FailureController failureController;

    private CutScenesManager cutScenesManager;

    private TranslateTextTMPro girlDialogueTranslateText;
    private TranslateTextTMPro boyDialogueTranslateText;
    private TranslateTextTMPro blackBGTranslateText;
    private TranslateTextTMPro whiteBGTranslateText;

    void Awake()
    {
        CheckAnimators();

        if (failureController == null)
        {
            try
            {
                // Searches this object and its active children. If none is found, the field stays
                // null.
                failureController = this.GetComponentInChildren<FailureController>();
            }
            catch{}
        }

        // All four text fields must be assigned in the Inspector, or Awake throws at the first
        // missing one.
        blackBGText.fontSize = 70;
        whiteBGText.fontSize = 70;

        // An existing TranslateTextTMPro is kept as configured, and only one added here gets the
        // lambda. The lambda swaps {1} for the chosen boyfriend name and {0} for the chosen girl
        // name, looking both up on every run, so '{0} likes {1}' always uses the current choices.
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

        blackBGTranslateText = blackBGText.GetComponent<TranslateTextTMPro>();
        if (blackBGTranslateText == null)
        {
            blackBGTranslateText = blackBGText.gameObject.AddComponent<TranslateTextTMPro>();
            blackBGTranslateText.AddVisitor((s) =>
            {
                return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName)
                        .Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
            });
        }

        whiteBGTranslateText = whiteBGText.GetComponent<TranslateTextTMPro>();
        if (whiteBGTranslateText == null)
        {
            whiteBGTranslateText = whiteBGText.gameObject.AddComponent<TranslateTextTMPro>();
            whiteBGTranslateText.AddVisitor((s) =>
            {
                return s.Replace("{1}", Manager.Get<BoyfriendsManager>().choosedBoyfriendName)
                        .Replace("{0}", Manager.Get<GirlManager>().choosedGirlName);
            });
        }

        blackBGCooldownInSecs = Manager.Get<ModelManager>().datingSettings.GetBlackBGCooldown();

        if (playClipAtStart != null)
        {
            Manager.Get<MusicManager>().PlayMusic(playClipAtStart, 1, 1);
        }
    }

    /// <summary>
    /// Toggles each animator's parent object, where the talk animator also sits; a null animator is
    /// skipped.
    /// </summary>
    public void CheckGirlNBoy()
    {
        if (girlAnimator != null)
        {
            girlAnimator.transform.parent.gameObject.SetActive(girlEnabled);
        }
    
        if (boyAnimator != null)
        {
            boyAnimator.transform.parent.gameObject.SetActive(boyEnabled);
        }
    }

    // Use this for initialization
    void Start()
    {
        cutScenesManager = Manager.Get<CutScenesManager>();
        CheckGirlNBoy();
    }

    /// <summary>
    /// Fills only fields that are still empty, taking each animator from the SetGirlOutfit or
    /// SetBoyfriendOutfit child and each talk animator from that animator's parent. When no such
    /// child exists, the NullReferenceException is caught and the fields stay null for a later call
    /// to retry.
    /// </summary>
    private void CheckAnimators()
    {
        if (girlAnimator == null)
        {
            try
            {
                SetGirlOutfit girl = this.transform.GetComponentInChildren<SetGirlOutfit>();
                girlAnimator = girl.GetComponent<Animator>();
                girlTalkAnimator = girlAnimator.transform.parent.GetComponent<Animator>();
            }
            catch
            {
                
            }
        }

        if (boyAnimator == null)
        {
            try
            {
                SetBoyfriendOutfit boy = this.transform.GetComponentInChildren<SetBoyfriendOutfit>();
                boyAnimator = boy.GetComponent<Animator>();
                boyTalkAnimator = boyAnimator.transform.parent.GetComponent<Animator>();
            }
            catch
            {
                
            }
        }
    }
    public void SetGirlDialogueText(string text)
    {
        girlDialogueTranslateText.translationKey = text;
        girlDialogueTranslateText.ForceRefresh();

        if (girlTalkAnimator != null)
        {
            girlTalkAnimator.SetBool("Talk", true);
        }
    }

    /// <summary>
    /// Forces the girl visible and re-runs the lookup before playing Show, so a girl added after
    /// Awake is found.
    /// </summary>
    public void GirlDialogueShow()
    {
        girlEnabled = true;

        CheckAnimators();
        CheckGirlNBoy();

        girlDialogueAnimator.Play("Show");

        if (girlTalkAnimator != null)
        {
            girlTalkAnimator.SetBool("Talk", true);
        }
    }

    /// <summary>
    /// Leaves girlEnabled and the character object as they are; only the bubble is hidden.
    /// </summary>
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
        if (boyTalkAnimator != null)
        {
            boyTalkAnimator.SetBool("Talk", true);
        }

        boyDialogueTranslateText.translationKey = text;
        boyDialogueTranslateText.ForceRefresh();
    }

    public void BoyDialogueShow()
    {
        boyEnabled = true;

        CheckAnimators();
        CheckGirlNBoy();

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

    public void SetBlackBGText(string text)
    {
        blackBGTranslateText.translationKey = text;
        blackBGTranslateText.ForceRefresh();
    }

    public void SetWhiteBGText(string text)
    {
        whiteBGTranslateText.translationKey = text;
        whiteBGTranslateText.ForceRefresh();
    }

    /// <summary>
    /// Enum values outside these six cases set no trigger, and nothing happens when no girl
    /// animator can be found. Each value fires the trigger of the same name; for example, happy
    /// fires 'Happy'.
    /// </summary>
    public void SetGirlExpression(CutScenesManager.ExpressionType expression)
    {
        CheckAnimators();
        CheckGirlNBoy();

        if (girlAnimator != null)
        {
            switch (expression)
            {
                case CutScenesManager.ExpressionType.neutral:
                    girlAnimator.SetTrigger("Neutral");
                    break;
                case CutScenesManager.ExpressionType.happy:
                    girlAnimator.SetTrigger("Happy");
                    break;
                case CutScenesManager.ExpressionType.angry:
                    girlAnimator.SetTrigger("Angry");
                    break;
                case CutScenesManager.ExpressionType.sad:
                    girlAnimator.SetTrigger("Sad");
                    break;
                case CutScenesManager.ExpressionType.loving:
                    girlAnimator.SetTrigger("Loving");
                    break;
                case CutScenesManager.ExpressionType.embarrassed:
                    girlAnimator.SetTrigger("Embarrassed");
                    break;
            }
        }
    }

    /// <summary>
    /// Same mapping as SetGirlExpression, for the boy.
    /// </summary>
    public void SetBoyExpression(CutScenesManager.ExpressionType expression)
    {
        CheckAnimators();
        CheckGirlNBoy();

        if (boyAnimator != null)
        {
            switch (expression)
            {
                case CutScenesManager.ExpressionType.neutral:
                    boyAnimator.SetTrigger("Neutral");
                    break;
                case CutScenesManager.ExpressionType.happy:
                    boyAnimator.SetTrigger("Happy");
                    break;
                case CutScenesManager.ExpressionType.angry:
                    boyAnimator.SetTrigger("Angry");
                    break;
                case CutScenesManager.ExpressionType.sad:
                    boyAnimator.SetTrigger("Sad");
                    break;
                case CutScenesManager.ExpressionType.loving:
                    boyAnimator.SetTrigger("Loving");
                    break;
                case CutScenesManager.ExpressionType.embarrassed:
                    boyAnimator.SetTrigger("Embarrassed");
                    break;
            }
        }
    }

    /// <summary>
    /// Copies the given animator's whole GameObject under this controller, and SetParent with false
    /// keeps its local transform values. The copy must have a CutSceneAnimator, or the next line
    /// throws, and it receives this object's PlayMakerFSM.
    /// </summary>
    public void SpawnAnimator(Animator animator)
    {
        GameObject animatorGameObject = Instantiate(animator.gameObject);
        animatorGameObject.transform.SetParent(this.transform, false);

        CutSceneAnimator cutSceneAnimator = animatorGameObject.GetComponent<CutSceneAnimator>();
        cutSceneAnimator.playmakerController = this.GetComponent<PlayMakerFSM>();
    }

    /// <summary>
    /// Without a FailureController, this needs Start to have run first, because cutScenesManager is
    /// only set there.
    /// </summary>
    public void FinishCutScene()
    {
        if (failureController == null)
        {
            cutScenesManager.FinishCutScene();
        }
        else
        {
            failureController.TutorialShow();
        }
    }

    /// <summary>
    /// Disabling this component or deactivating its object destroys the whole cut scene object at
    /// the end of the frame, so it cannot be re-enabled.
    /// </summary>
    void OnDisable()
    {
        Destroy(this.gameObject);
    }
}
