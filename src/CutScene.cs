/*
 * Inspector-serializable cut-scene record: its prefab, a failure flag, dialogue lines, the needed
 * level, 50 and 100 percent love flags, a menu state to play after, a showed flag, a home object
 * to enable and a mini-game index.
 */
using UnityEngine;
using Common.Managers;

[System.Serializable]
public struct CutScene
{
    public GameObject cutScenePrefab;
    public bool isFailureCutscene;
    public DialogueConfig[] dialogueConfig;

    public int neededLevel;
    public bool showAt50PercentLove;
    public bool showAt100PercentLove;
    public MenuManager.MenuStates playAfter;
    /// <summary>
    /// As CutScene is a struct, setting showed on a copied element leaves the original unchanged.
    /// </summary>
    public bool showed;
    
    public EnableHomeObject enableObject;

    public int playAfterMiniGameIndex;
    
    [System.Serializable]
    public struct DialogueConfig
    {
        public CutScenesManager.DialogueType type;
        public CutScenesManager.ExpressionType expression;
        public string translationID;
        public string text;
        public Animator animator;
        public bool shakeScreen;
        public AudioClip playSound;
    }
    
    public enum EnableHomeObject
    {
        NONE,
        BOY,
        DOG,
        BABY
    }
}
