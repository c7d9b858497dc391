using UnityEngine;

/// <summary>
/// Root of a mini-game prefab: holds the characters' animators, which IntroController looks up
/// above itself. The mini-games' play itself is not part of this code.
/// </summary>
public class MiniGameController : MonoBehaviour
{
    public Animator girlAnimator;
    public Animator boyfriendAnimator;
}
