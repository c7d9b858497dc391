/*
 * Base screen behaviour that wires inspector-listed buttons to menu and pop-up state changes and
 * manages banner and interstitial ads. Start hooks each button to a state number. OnEnable shows
 * or hides the global banner and, if the subclass opts in, tries an interstitial. Update keeps the
 * banner hidden whenever it should not show. Subclasses change this behaviour by overriding the
 * four virtual properties.
 */
using Common.Managers;
using Common.Waterfall;
using UnityEngine;
using UnityEngine.UI;

public class CommonState : MonoBehaviour
{
    [System.Serializable]
    public struct MenuButtonController
    {
        public MenuManager.MenuStates goToState;
        public Button buttonToClick;
    }
    
    [System.Serializable]
    public struct PopUpButtonController
    {
        public PopUpManager.PopUpStates goToState;
        public Button buttonToClick;
    }
    
    public MenuButtonController[] menuButtons;
    public PopUpButtonController[] popUpButtons;
    
    /// <summary>
    /// Set once an interstitial is shown, after which Update hides the banner every frame.
    /// </summary>
    private bool shownInterstitial;

    private ModelManager modelManager;

    protected virtual bool autoShowAds {
        get {
            return false;
        }
    }

    protected virtual StatsManager.AdReason adsReason {
        get {
            return StatsManager.AdReason.DATING_TITLE;
        }
    }

    protected virtual string adContext {
        get {
            return "undefined";
        }
    }

    protected virtual bool canShowBanner {
        get {
            return true;
        }
    }
    
    void Start()
    {
        this.modelManager = Manager.Get<ModelManager>();
        foreach (var menuButtonController in this.menuButtons)
        {
            // Copied into a loop-local variable so each listener captures its own state number.
            int buttonStateNo = (int) menuButtonController.goToState;
            menuButtonController.buttonToClick.onClick.AddListener(()=>{MenuButtonClicked(buttonStateNo);});
        }
        foreach (var popUpButtonController in this.popUpButtons)
        {
            int buttonStateNo = (int) popUpButtonController.goToState;
            popUpButtonController.buttonToClick.onClick.AddListener(()=>{PopUpButtonClicked(buttonStateNo);});
        }
    }

    private void MenuButtonClicked(int stateNo)
    {
        Manager.Get<MenuManager>().GoToStateNo(stateNo);
    }

    private void PopUpButtonClicked(int stateNo)
    {
        Manager.Get<PopUpManager>().GoToPopUpNo(stateNo);
    }

    public virtual void OnEnable() {
        // OnEnable runs before Start on first activation, so the manager may not be set yet.
        if (this.modelManager == null) {
            this.modelManager = Manager.Get<ModelManager>();
        }
        
        if (this.canShowBanner && this.modelManager.globalBanner.HasToShowGlobalBanner()) {
            AdWaterfall.get.ShowBanner("global.banner");
        } else {
            AdWaterfall.get.HideBanner();
        }

        if (this.autoShowAds) {
            this.TryToShowAd();
        }
    }

    private void Update()
    {
        if (!this.canShowBanner || this.shownInterstitial || !this.modelManager.globalBanner.HasToShowGlobalBanner()) {
            AdWaterfall.get.HideBanner();
        }
    }
    
    protected void TryToShowAd() {
        bool hasToShowAd;
        // The "home" context uses the time-based rules with the startup time saved in PlayerPrefs;
        // every other context uses the simple rules.
        if (this.adContext == "home") {
            hasToShowAd = this.modelManager.timeBasedAdRequirements.HasToShowAdForContext(this.adContext, PlayerPrefs.GetInt("timeSinceStartup"));
        } else {
            hasToShowAd = this.modelManager.simpleAdRequirements.HasToShowAdForContext(this.adContext);
        }
        
        if (hasToShowAd) {
            // The title-cased context string becomes the ad tag passed to the waterfall.
            string contextTitle = this.adContext.ToTitleCase();
            AdWaterfall.get.ShowInterstitialAd(contextTitle);
            this.shownInterstitial = true;
            Manager.Get<StatsManager>().AdShownWithReason(this.adsReason);
        }
    }
}
