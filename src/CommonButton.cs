/*
 * Plays the click sound as soon as the pointer goes down, and fires an Animator trigger only when
 * the Button's click completes.
 */
using Common.Managers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(Animator))]
public class CommonButton : MonoBehaviour, IPointerDownHandler
{
    private Button button;
    private Animator animator;
    /// <summary>
    /// Must match a trigger parameter name on the attached Animator.
    /// </summary>
    public string clickTriggerName = "Click";

    private void Awake()
    {
        this.animator = this.GetComponent<Animator>();
        button = GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            this.animator.SetTrigger(clickTriggerName);
        });
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Manager.Get<MusicManager>().PlayButtonClick();
    }
}
