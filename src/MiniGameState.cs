using UnityEngine;

/// <summary>
/// A state that adds nothing to CommonState.
/// </summary>
public class MiniGameState : CommonState
{
    public MiniGameState()
    {
        
    }
    

    private void OnEnable()
    {
    }

    private void StartIntro()
    {
    }
}
