using UnityEngine;
using UnityEngine.UI;
using Common.Managers;

/// <summary>
/// The home screen's love slider: it shows the current love. When updateSlider is set it hands
/// the change on to GameProgressManager: the first cutscene at level 1, the 100% cutscene after a
/// later level-up, otherwise the halfway/full check.
/// </summary>
public class HomeLoveSlider : MonoBehaviour
{
    public bool updateSlider;

    private Slider slider;
    private GameProgressManager gameProgressManager;
    // The level the slider showed last.
    private int shownLevel;

    void Start()
    {
        slider = GetComponent<Slider>();
        gameProgressManager = Manager.Get<GameProgressManager>();
        shownLevel = gameProgressManager.level;
    }

    void Update()
    {
        // maxValue first, so the value is not clamped against the previous maximum.
        slider.maxValue = gameProgressManager.loveMaxProgress;
        slider.value = gameProgressManager.loveProgress;
        if (!updateSlider)
        {
            return;
        }
        updateSlider = false;

        int level = gameProgressManager.level;
        if (level != shownLevel && level == 1)
        {
            gameProgressManager.TryToShowFirstCutscene();
        }
        else if (level > shownLevel)
        {
            gameProgressManager.ShowCutSceneAt100Percent();
        }
        else
        {
            gameProgressManager.CheckLoveProgress();
        }
        shownLevel = level;
    }
}
