/*
 * Name-entry state: each frame Update marks the OK button usable only when the text has more than
 * one character, and UpdateCanvasGroup applies that to the button's CanvasGroup and Animator.
 * Clicking OK passes the text to GirlManager.SetGirlName.
 */
using Common.Managers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WhatsYourNameState : CommonState
{
    public Button okButton;
    public TMP_Text textField;

    private GirlManager girlManager;
    private CanvasGroup canvasGroup;
    private Animator buttonAnimator;

    private bool interactable;

    private void Awake()
    {
        girlManager = Manager.Get<GirlManager>();
        buttonAnimator = okButton.GetComponent<Animator>();
        canvasGroup = okButton.GetComponent<CanvasGroup>();

        okButton.onClick.AddListener(() => { girlManager.SetGirlName(textField.text); });
    }

    private void Update()
    {
        if (textField.text.Length > 1)
        {
            interactable = true;
        }
        else
        {
            interactable = false;
        }

        UpdateCanvasGroup();
    }

    private void UpdateCanvasGroup()
    {
        // Acts only on a change, so the animator and alpha are not reset every frame; "A" leaves
        // the button dimmed to 0.4, "Al" restores full alpha.
        if (canvasGroup.interactable != interactable)
        {
            canvasGroup.interactable = interactable;

            if (interactable)
            {
                buttonAnimator.enabled = true;

                canvasGroup.alpha = 1;
            }
            else
            {
                buttonAnimator.enabled = false;

                canvasGroup.alpha = 0.4f;
            }
        }
    }
}
