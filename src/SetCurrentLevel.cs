/*
 * Shows GameProgressManager's current level number in this object's TextMeshProUGUI; Awake caches
 * both references and sets the text, and OnEnable refreshes it on every re-enable.
 */
using TMPro;
using UnityEngine;
using Common.Managers;

public class SetCurrentLevel : MonoBehaviour
{

    TextMeshProUGUI levelText;
    GameProgressManager gameProgressManager;


    void Awake()
    {
        levelText = GetComponent<TextMeshProUGUI>();
        gameProgressManager = Manager.Get<GameProgressManager>();
        levelText.text = gameProgressManager.level.ToString();
    }

    void OnEnable()
    {
        levelText.text = gameProgressManager.level.ToString();
    }

}
