/*
 * Shows the player's level in a child text, one below GameProgressManager's level on Awake and on
 * each enable, so level 4 reads 3. UpdateLevel plays the particles and reveals the real value, 4.
 */
using Common.Managers;
using TMPro;
using UnityEngine;

public class UpdateCurrentLevel : MonoBehaviour
{
    public ParticleSystem loveParticles;
    
    private TextMeshProUGUI levelText;
    private GameProgressManager gameProgressManager;

    private void Awake()
    {
        levelText = GetComponentInChildren<TextMeshProUGUI>();
        gameProgressManager = Manager.Get<GameProgressManager>();

        levelText.text = (gameProgressManager.level - 1).ToString();
    }

    public void UpdateLevel()
    {
        loveParticles.Play();
        levelText.text = gameProgressManager.level.ToString();
    }

    void OnEnable()
    {
        levelText.text = (gameProgressManager.level - 1).ToString();
    }
}
