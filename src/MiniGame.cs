/*
 * Inspector-serializable mini-game record holding its index, controller prefab, type, completion
 * and unlock flags, title and tutorial texts, intro, success and failure cut scenes, dialogue
 * lines and the menu state and index to play after. Its nested DialogueConfig uses
 * MiniGamesManager types and has no translation ID.
 */
using Common.Managers;
using UnityEngine;

[System.Serializable]
public struct MiniGame
{
    public int index;
    public MiniGameController miniGamePrefab;
    public MiniGamesManager.MiniGameType miniGameType;
    
    /// <summary>
    /// As MiniGame is a struct, setting these flags on a copied element leaves the stored one
    /// unchanged.
    /// </summary>
    public bool miniGameCompleted;
    public bool miniGameUnlocked;

    public string titleTranslationID;
    public string miniGameTitle;

    public GameObject introCutScene;
    public GameObject successCutScene;
    public GameObject failureCutScene;
    public GameObject oneTimeSuccessCutScene;
    public DialogueConfig[] dialogueIntroConfig;

    public string tutorialTranslationID;
    public string tutorialDescription;
    
    public DialogueConfig dialogueSuccessConfig;
    public DialogueConfig[] dialogueFailureConfig;
    
    public MenuManager.MenuStates playAfter;
    public int playAfterIndex;
    
    [System.Serializable]
    public struct DialogueConfig
    {
        public MiniGamesManager.DialogueType type;
        public MiniGamesManager.ExpressionType expression;
        public string text;
        public Animator animator;
        public bool shakeScreen;
        public AudioClip playSound;
    }
}
