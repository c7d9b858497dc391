/*
 * Home screen. Awake caches managers, wires the go-out, achievements and developer buttons, hides
 * the dev panel and may report the daily achievement. Each enable plays the start music. When love
 * is pending, it runs a one-second blackout-and-particles animation and may show the tutorial
 * once. When no love is pending and level is at least 1, it shows either rate-us or an hourly
 * random event. Disabling stops the animation and discards any pending love.
 */
using System;
using UnityEngine;
using Common.Behaviours;
using Common.Managers;
using Random = UnityEngine.Random;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;

public class HomeState : CommonState
{
    public AudioClip playClipAtStart;

    #region Interface Configurations
    public HomeLoveSlider loveSlider;
    public Animator loveBlackout;
    public Button goOutButton;
    public Button achievementsButton;
    public LoveParticleAttractor addLoveParticles;
    public ParticleSystem decreaseLoveParticles;
    public TMP_Text loveProgressText;
    public TMP_Text plannedLoveText;

    [Header("Dev Panel")]
    public GameObject devSettings;
    public Button devTestRandomEvent;
    public Button devAddLove;
    public Button devUnlockMiniGames;
    public Button devUnlockClothes;
    #endregion

    #region Managers
    private MenuManager menuManager;
    private PopUpManager popupManager;
    private TotalPlaytimeManager totalPlaytimeManager;
    private RandomEventManager randomEventManager;
    private GameProgressManager gameProgressManager;
    private MiniGamesManager miniGamesManager;
    private GirlManager girlManager;
    #endregion

    protected override string adContext { get { return "title"; } }
    protected override bool autoShowAds { get { return true; } }

    private void Awake()
    {
        popupManager = Manager.Get<PopUpManager>();
        menuManager = Manager.Get<MenuManager>();
        totalPlaytimeManager = Manager.Get<TotalPlaytimeManager>();
        randomEventManager = Manager.Get<RandomEventManager>();
        gameProgressManager = Manager.Get<GameProgressManager>();
        miniGamesManager = Manager.Get<MiniGamesManager>();
        girlManager = Manager.Get<GirlManager>();

        goOutButton.onClick.AddListener(() =>
        {
            ShowChangeClothesIfNeeded();
        });

        achievementsButton.onClick.AddListener(() =>
        {
            Social.ShowAchievementsUI();
        });

        devTestRandomEvent.onClick.AddListener(() =>
        {
            popupManager.ShowDevRandomEvent();
        });

        devAddLove.onClick.AddListener(() =>
        {
            // Adds a tenth of loveMaxProgress (for example, 10 when the maximum is 100). A running
            // AddPlannedLove coroutine is stopped first; DevAddLove then replays the animation
            // only if plannedLoveToAdd is positive.
            gameProgressManager.AddLove(gameProgressManager.loveMaxProgress * 0.1f);
            StopAllCoroutines();
            DevAddLove();
        });

        devUnlockMiniGames.onClick.AddListener(() =>
        {
            for (int i = 0; i < miniGamesManager.miniGamesList.Length; i++)
            {
                miniGamesManager.miniGamesList[i].miniGameUnlocked = true;
            }
        });
        devUnlockClothes.onClick.AddListener(() =>
        {
            for (int i = 0; i < girlManager.bodyUnlockedIndexes.Length; i++)
            {
                girlManager.bodyUnlockedIndexes[i] = true;
            }
            for (int i = 0; i < girlManager.shortsUnlockedIndexes.Length; i++)
            {
                girlManager.shortsUnlockedIndexes[i] = true;
            }
            for (int i = 0; i < girlManager.shoeUnlockedIndexes.Length; i++)
            {
                girlManager.shoeUnlockedIndexes[i] = true;
            }
        });


        devSettings.SetActive(false);

        // Check if the request is the first one from today
        if ((gameProgressManager.currentTimeStamp - gameProgressManager.lastTimeStamp) / 86400 >= 1)
        {
            // 86400 is the number of seconds in a day. For example, timestamps 90000 apart give a
            // quotient of at least 1 and report the achievement at 100, while 3600 apart do not.
            Social.ReportProgress("ACHIEVEMENT_ID_DAY", 100,
            (bool achievementSuccess) =>
            {
                
            });
        }
    }

    private void Update()
    {
        // Once developer mode is seen, the panel stays visible, since only Awake hides it.
        if (DeveloperModeBehaviour.get.isDeveloper)
            devSettings.SetActive(true);
    }

    private void ShowChangeClothesIfNeeded()
    {
        // Shows the change-clothes popup when the reminder settings ask for it; otherwise goes
        // straight out.
        if (Manager.Get<ModelManager>().popupReminderSettings.HasToShowChangeClothesReminder())
        {
            popupManager.ShowChangeClothes();
        }
        else
        {
            menuManager.GoOut();
        }
    }

    private void DevAddLove()
    {
        // Same planned-love and tutorial sequence as OnEnable, here triggered by the dev add-love
        // button.
        if (gameProgressManager.plannedLoveToAdd > 0)
        {
            StartCoroutine(AddPlannedLove());

            bool tutorialShowed = PlayerPrefs.GetInt("tutorial.showed", 0) == 1;

            if (!tutorialShowed && Manager.Get<MiniGamesManager>().miniGamesList[0].miniGameCompleted)
            {
                popupManager.ShowTutorial();
                PlayerPrefs.SetInt("tutorial.showed", 1);
            }
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (playClipAtStart != null)
        {
            Manager.Get<MusicManager>().PlayMusic(playClipAtStart, 1f, 1f);
        }

        if (gameProgressManager.plannedLoveToAdd > 0)
        {
            StartCoroutine(AddPlannedLove());

            // The tutorial.showed preference makes the tutorial appear at most once. It shows only
            // while the preference is unset and the first mini game is completed, and the
            // preference is then stored as 1.
            bool tutorialShowed = PlayerPrefs.GetInt("tutorial.showed", 0) == 1;           

            if (!tutorialShowed && Manager.Get<MiniGamesManager>().miniGamesList[0].miniGameCompleted)
            {
                popupManager.ShowTutorial();
                PlayerPrefs.SetInt("tutorial.showed", 1);
            }
        }
        else
        {
            Debug.LogError("trying to show");
            // With no pending love, the rate-us or hourly event prompts are considered only from
            // level 1 upward.
            if (gameProgressManager.level >= 1)
            {
                ShowRateUsIfNeeded();
            }
        }
    }

    private void ShowRateUsIfNeeded()
    {
        // Playtime is truncated to whole seconds before the rate reminder check; if rate-us is not
        // due, an hourly random event is tried instead.
        int totalPlaytimeSeconds = (int)totalPlaytimeManager.GetTotalPlaytime();

        if (Manager.Get<ModelManager>().timeBasedRateUs.HasToShowRateReminder(totalPlaytimeSeconds))
        {
            popupManager.ShowRateUs();
        }
        else
        {
            randomEventManager.TryToShowHourlyEvent();
        }
    }

    private void OnDisable()
    {
        loveBlackout.SetBool("Show", false);
        addLoveParticles.StopParticles();
        // Clearing pending love here means love still planned when the screen is left is never
        // animated later.
        gameProgressManager.plannedLoveToAdd = 0;
    }

    /// <summary>
    /// Zeroes plannedLoveToAdd right after passing it to the particles, so a later enable or dev
    /// click does not replay the same amount. The blackout and particles end after one second of
    /// scaled time.
    /// </summary>
    private System.Collections.IEnumerator AddPlannedLove()
    {
        loveBlackout.SetBool("Show", true);
        addLoveParticles.PlayParticles(true, gameProgressManager.plannedLoveToAdd);
        loveSlider.updateSlider = true;
        gameProgressManager.plannedLoveToAdd = 0;

        yield return new WaitForSeconds(1f);

        loveBlackout.SetBool("Show", false);
        addLoveParticles.StopParticles();

    }
}
