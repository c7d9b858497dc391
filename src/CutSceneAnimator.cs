using UnityEngine;

/// <summary>
/// An animation spawned into a cutscene; it gets the cutscene's PlayMaker FSM so its animation
/// events can report back to the cutscene flow.
/// </summary>
public class CutSceneAnimator : MonoBehaviour
{
    public PlayMakerFSM playmakerController;
}
