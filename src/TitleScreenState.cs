/*
 * Title screen. Awake picks a random background, sets the logo, wires the buttons, derives the
 * ads-free flag from saved preferences and initializes chat bot web data. Each frame, the ad test
 * button is shown only in developer mode, and the remove-ads button only when the model enables it
 * and ads are not already removed. While that button is visible the ads-free flag is recomputed;
 * otherwise the banner is hidden.
 */
using System;
using Gameplay;
using Common.Managers;
using Common.Waterfall;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class TitleScreenState : CommonState
{
    /// <summary>
    /// PlayerPrefs key that reads as 1 once ads have been removed; it defaults to 0.
    /// </summary>
    public const string adsRemovedKey = "ads.removed";

    [Header("Background Config")]
    public Sprite[] randomBackgroundSprite;
    public Image background;

    [Header("Logo Config")]
    public Sprite logoAndroid;
    public Sprite logoIOS;
    public Image logo;

    public Button removeAdsButton;
    public Button restorePurchasesButton;
    public Button adTestsButton;
    public Button seeOtherGamesButton;
    public Button achievementsButton;
    public Button likeButton;

    protected override string adContext { get { return "title"; } }
    protected override bool autoShowAds { get { return true; } }

    private void Awake()
    {
        logo.sprite = logoAndroid;
        // Integer Random.Range excludes the maximum, so every index from 0 to Length-1 can be
        // picked.
        background.sprite = randomBackgroundSprite[UnityEngine.Random.Range(0, randomBackgroundSprite.Length)];
        InitButtons();
        UpdateIsAdsFree();

        InitRestorePurchases();
        UpdateAdsFreeGameObject();

        ChatBotWebData.get.Initialize(null, null);
    }

    private void Update()
    {
        adTestsButton.gameObject.SetActive(Common.Behaviours.DeveloperModeBehaviour.get.isDeveloper);
        UpdateAdsFreeGameObject();
        // A hidden remove-ads button means the feature is off or ads are already removed, and in
        // that case the banner is hidden every frame.
        if (removeAdsButton.gameObject.activeSelf)
            UpdateIsAdsFree();
        else
            AdWaterfall.get.HideBanner();
    }

    private void OnSeeOtherGames()
    {
        Application.OpenURL(Manager.Get<ModelManager>().sog.GetSOGURL());

        Manager.Get<StatsManager>().SeeOtherGamesClicked();
    }

    private void OnRestorePurchases()
    {
    }

    private void UpdateIsAdsFree()
    {
        // A debug preference of 1 forces ads-free regardless of the purchase key; otherwise the
        // flag follows adsRemovedKey, where a missing key counts as 0 (ads shown).
        if (PlayerPrefs.GetInt("debugAdsFree", 0) == 1)
        {
            Manager.Get<ModelManager>().modulesContext.isAdsFree = true;
        }
        else
        {
            Manager.Get<ModelManager>().modulesContext.isAdsFree = PlayerPrefs.GetInt(TitleScreenState.adsRemovedKey, 0) == 1;
        }
    }

    private void InitButtons()
    {
        restorePurchasesButton.onClick.AddListener(() =>
        {
            OnRestorePurchases();
        });

        adTestsButton.onClick.AddListener(() =>
        {
            Heyzap.HeyzapAds.ShowMediationTestSuite();
        });

        seeOtherGamesButton.onClick.AddListener(() =>
        {
            OnSeeOtherGames();
        });

        achievementsButton.onClick.AddListener(() =>
        {
            Social.ShowAchievementsUI();
        });

        removeAdsButton.onClick.AddListener(() =>
        {
            OnRemoveAds();
        });

        // The like button is visible only when the model enables the title Facebook link, and it
        // opens the URL the model supplies.
        likeButton.gameObject.SetActive(Manager.Get<ModelManager>().fb.IsFBLinkTitleEnabled());
        likeButton.onClick.AddListener(() =>
        {
            Application.OpenURL(Manager.Get<ModelManager>().fb.GetFBTitleURL());
        });
    }
    
    private void UpdateAdsFreeGameObject()
    {
        removeAdsButton.gameObject.SetActive(Manager.Get<ModelManager>().adsFree.IsAdsFreeButtonEnabled() && !Manager.Get<ModelManager>().modulesContext.isAdsFree);

    }

    private void InitRestorePurchases()
    {

    }

    private void OnRemoveAds()
    {
    }
}
