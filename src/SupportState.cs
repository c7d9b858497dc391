/*
 * Support popup state whose send button passes the typed text to FeedbackManager and then marks
 * the time-based rate-us prompt as rated.
 */
using Common.Managers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SupportState : CommonState
{
    public Button sendButton;
    public TMP_Text textField;

    private void Awake()
    {
        sendButton.onClick.AddListener(() => { OnSend(); });
    }

    private void OnSend()
    {
        Manager.Get<FeedbackManager>().SendFeedback(textField.text);
        Manager.Get<ModelManager>().timeBasedRateUs.RatedAlready();
    }
}
