/*
 * Offers makeup before a mini game. Yes shows an interstitial ad and a waiting overlay; after a
 * five-second real-time wait it records ad stats, shows the initial popup and starts the mini game
 * with makeup on. No starts the mini game with makeup off. The waitingForAdCallback flag, reset on
 * each enable, links the click to the timeout check in OnGUI.
 */
using Common.Managers;
using UnityEngine;
using UnityEngine.UI;
using Common.Waterfall;
using UnityEngine.SocialPlatforms;

public class MakeupState : CommonState
{
    public Button yesButton;
    public Button noButton;
    public GameObject overlayWaitingGameObject;

    private const float CALLBACK_TIME_OUT = 5f;
    private bool waitingForAdCallback = false;
    /// <summary>
    /// Absolute realtimeSinceStartup value at which the wait ends.
    /// </summary>
    private float callbackTimeoutTime = 0f;

    private GameProgressManager gameProgressManager;
    private MiniGamesManager miniGamesManager;
    private StatsManager statsManager;

    public MakeupState()
    {

    }

    private void Awake()
    {
        gameProgressManager = Manager.Get<GameProgressManager>();
        miniGamesManager = Manager.Get<MiniGamesManager>();
        statsManager = Manager.Get<StatsManager>();

        yesButton.onClick.AddListener(() =>
        {
            AdWaterfall.get.ShowInterstitialAd("Makeup");

            ShowOverlayAndStartWaiting();
        });

        noButton.onClick.AddListener(() =>
        {
            gameProgressManager.makeupActive = false;

            miniGamesManager.PlayMiniGame();
        });
    }

    public override void OnEnable()
    {
        base.OnEnable();
        waitingForAdCallback = false;
    }

    private void OnGUI()
    {
        // realtimeSinceStartup ignores Time.timeScale. For example, clicking at 12.0 s ends the
        // wait on the first GUI pass after 17.0 s.
        if (waitingForAdCallback && Time.realtimeSinceStartup > callbackTimeoutTime)
        {
            // Clearing the flag first keeps OnGUI, which can run several times per frame, from
            // calling WatchedDesiredAd more than once.
            HideOverlayAndEndWaiting();
            WatchedDesiredAd();
        }
    }

    private void ShowOverlayAndStartWaiting()
    {
        overlayWaitingGameObject.SetActive(true);
        waitingForAdCallback = true;
        callbackTimeoutTime = Time.realtimeSinceStartup + CALLBACK_TIME_OUT;
    }

    private void HideOverlayAndEndWaiting()
    {
        overlayWaitingGameObject.SetActive(false);
        waitingForAdCallback = false;
    }

    private void WatchedDesiredAd()
    {

        statsManager.AdShownWithReason(StatsManager.AdReason.DATING_MAKEUP);
        statsManager.RewardedAdShown();

        Manager.Get<PopUpManager>().ShowInitial();
        gameProgressManager.makeupActive = true;
        miniGamesManager.PlayMiniGame();
    }
}
