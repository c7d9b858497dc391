/*
 * A state that only runs the base CommonState enable logic.
 */
using UnityEngine;

public class MiniGameState : CommonState
{
    public MiniGameState()
    {
        
    }
    

    public override void OnEnable()
    {
        base.OnEnable();
    }

    private void StartIntro()
    {
    }
}
