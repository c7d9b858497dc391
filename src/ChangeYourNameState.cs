/*
 * Name entry screen. Each frame, the OK button is interactable only while the text field holds
 * more than one character. Clicking it passes the text to GirlManager as the girl's name.
 */
using Common.Managers;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChangeYourNameState : CommonState
{
    public Button okButton;
    public TMP_Text textField;

    private GirlManager girlManager;

    private CanvasGroup canvasGroup;
    private Animator buttonAnimator;

    private bool interactable;

    public ChangeYourNameState()
    {

    }

    private void Awake()
    {
        girlManager = Manager.Get<GirlManager>();

        buttonAnimator = okButton.GetComponent<Animator>();
        canvasGroup = okButton.GetComponent<CanvasGroup>();

        okButton.onClick.AddListener(() =>
        {
            girlManager.SetGirlName(textField.text);
        });
    }

    private void Update()
    {
        // Example: "A" (length 1) keeps the button disabled, while "Al" (length 2) enables it.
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
        // Acts only when the wanted state differs from the current one, so the animator and alpha
        // are not reset every frame; a disabled button is shown at 40% opacity with its animator
        // off.
        if (canvasGroup.interactable != interactable)
        {
            canvasGroup.interactable = interactable;

            if (interactable)
            {
                buttonAnimator.enabled = true;
                canvasGroup.alpha = 1f;
            }
            else
            {
                buttonAnimator.enabled = false;
                canvasGroup.alpha = 0.4f;
            }
        }
    }

    private string UppercaseFirst(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return string.Empty;
        }
        char[] a = s.ToCharArray();
        a[0] = char.ToUpper(a[0]);
        return new string(a);
    }
}
