/*
 * Copies the love progress from GameProgressManager onto this object's Slider each frame, setting
 * maxValue before value so the value is clamped against the current maximum.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Managers;

public class SetGlobalLoveProgress : MonoBehaviour
{
    Slider thisSlider;
    GameProgressManager gameProgressManager;


    void Start()
    {
        gameProgressManager = Manager.Get<GameProgressManager>();
        thisSlider = GetComponent<Slider>();
    }

    void Update()
    {
        thisSlider.maxValue = gameProgressManager.loveMaxProgress;
        thisSlider.value = gameProgressManager.loveProgress;
    }
}
