/*
 * Runs a UI screen as a state. StartState creates the screen from uiPrefab under the shared
 * canvas, freeze and unfreeze hide and show it, and FinishState destroys it. Around that lifecycle
 * it shows the global banner when the model asks for it, tries an interstitial on start and
 * unfreeze, and hides the banner on each update once an interstitial was shown or banners are off.
 */
using System;
using Common.Managers;
using Common.Managers.States;
using Common.Waterfall;
using UnityEngine;

public class DatingSimUIState : State
{
    public GameObject uiPrefab;

    private GameObject prefabInstance;

    private bool shownInterstitial;

    private ModelManager modelManager;

    public bool canShowBanner = true;

    /// <summary>
    /// The reason recorded in stats whenever an interstitial is shown. Subclasses override it.
    /// </summary>
    protected virtual StatsManager.AdReason adsReason { get { return StatsManager.AdReason.XCRAFT_TITLE; } }

    public override void StartState(StartParameter startParameter)
    {
        shownInterstitial = false;
        modelManager = Manager.Get<ModelManager>();

        if (uiPrefab == null)
        {
            throw new Exception("No uiPrefab provided for UIState " + GetType() + "!");
        }

        prefabInstance = UnityEngine.Object.Instantiate(uiPrefab);
        prefabInstance.transform.SetParent(Manager.Get<CanvasManager>().canvas.transform, false);
        // Puts the screen just below the canvas's last child. With children A, B and C, the screen
        // joins as index 3, and childCount - 2 = 2 moves it between B and C, so C stays drawn on
        // top.
        prefabInstance.transform.SetSiblingIndex(Manager.Get<CanvasManager>().canvas.transform.childCount - 2);

        if (modelManager.globalBanner.HasToShowGlobalBanner())
        {
            AdWaterfall.get.ShowBanner("global.banner");
        }

        TryToShowAd();
    }

    public override void UpdateState()
    {
        // shownInterstitial is cleared only in StartState, so after an interstitial the banner
        // stays hidden for the rest of this state, including after unfreezing.
        if (shownInterstitial || !canShowBanner ||
            !modelManager.globalBanner.HasToShowGlobalBanner())
        {
            AdWaterfall.get.HideBanner();
            return;
        }
    }

    public override void FreezeState()
    {
        if (prefabInstance != null)
        {
            prefabInstance.SetActive(false);
        }
    }

    public override void UnfreezeState()
    {
        if (prefabInstance != null)
        {
            prefabInstance.SetActive(true);

            if (modelManager.globalBanner.HasToShowGlobalBanner())
            {
                AdWaterfall.get.ShowBanner("global.banner");
            }
            
            TryToShowAd();
        }
    }

    public override void FinishState()
    {
        UnityEngine.Object.Destroy(prefabInstance);
    }

    public GameObject Instance
    {
        get { return prefabInstance; }
    }

    protected void TryToShowAd()
    {
        var contextType = AdsContext.StateToContextType(this);
        var id = AdsContext.ContextTypeToStringId(contextType);

        bool hasToShowAd;
        if (contextType == AdsContext.ContextType.PAUSE)
        {
            // Pause screens use a time-based rule fed by the stored 'timeSinceStartup' value,
            // which is 0 if it was never stored. Every other context uses the simple per-context
            // rule.
            hasToShowAd = Manager.Get<ModelManager>().timeBasedAdRequirements.HasToShowAdForContext(id, PlayerPrefs.GetInt("timeSinceStartup"));
        }
        else
        {
            hasToShowAd = Manager.Get<ModelManager>().simpleAdRequirements.HasToShowAdForContext(id);
        }

        if (hasToShowAd)
        {
            var placement = id.ToTitleCase();

            AdWaterfall.get.ShowInterstitialAd(placement);

            shownInterstitial = true;
            Manager.Get<StatsManager>().AdShownWithReason(adsReason);
        }
    }
}
