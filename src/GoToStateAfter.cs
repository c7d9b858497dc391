/*
 * Switches the menu to goToState startAfter seconds after Start, through Invoke by name, so
 * StartNow must keep its name.
 */
using UnityEngine;
using Common.Managers;

public class GoToStateAfter : MonoBehaviour
{
    public MenuManager.MenuStates goToState;

    [Range(0, 100)]
    public int startAfter = 5;
    // Use this for initialization
    void Start()
    {
        this.Invoke("StartNow", startAfter);
    }

    private void StartNow()
    {
        MenuManager manager = Manager.Get<MenuManager>();
        manager.GoToStateNo((int)goToState);
    }
}
