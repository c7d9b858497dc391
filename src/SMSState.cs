/*
 * Enabling this state sets the chat bot state on the state machine manager; disabling it pops a
 * state and ignores any exception the pop throws.
 */
using System;
using Common.Managers;
using States;

public class SMSState : CommonState {
    public override void OnEnable()
    {
        base.OnEnable();
        Manager.Get<StateMachineManager>().SetState<ChatBotState>();
    }
  

    private void OnDisable()
    {
        try
        {
            Manager.Get<StateMachineManager>().PopState();
        }
        catch (Exception)
        {
            // ignored
        }
    }
}
