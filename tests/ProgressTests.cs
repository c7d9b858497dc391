/*
 * Drives the game through a scripted Scene to check level and love progress, cutscene choice, the
 * date and makeup pop-ups, rating, settings, language and name entry. Each test builds a Scene
 * whose setup action writes PlayerPrefs before the game starts, feeds it string commands through
 * Do, then checks manager fields, which objects are active and the lines gathered in Printed.
 * Managers are fetched through Scene.Get at each use, so every assertion reads the scene's current
 * one.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Managers;
using Common.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// Prefix of every progress key written here, joined to names such as level, loveProgress,
    /// homeStatus or quittimestamp.
    /// </summary>
    private const string P = "manager.gameprogress.";

    /// <summary>
    /// Not cached, so each access asks the scene again and sees its state after resets or Init.
    /// </summary>
    private static GameProgressManager Progress { get { return Scene.Get<GameProgressManager>(); } }

    // Developer mode on, the saved level and love; the first frame takes one decay step.
    private static Scene Game(int level = 0, int love = 0, Action more = null)
    {
        return new Scene(() =>
        {
            PlayerPrefs.SetInt("developer.mode", 1);
            PlayerPrefs.SetInt(P + "level", level);
            PlayerPrefs.SetInt(P + "loveProgress", love);
            // The extra setup runs after the defaults, so it can add keys or overwrite the level
            // and love just set.
            more?.Invoke();
        });
    }

    private static GameObject Object(string name)
    {
        // First throws when no object has the name; with duplicates the first one in
        // Engine.objects wins.
        return Engine.objects.First(g => g.name == name);
    }

    [Fact]
    public void LevelUpPlaysFullCutsceneAndMovesBoyIn()
    {
        using (var scene = Game(1, 99))
        {
            scene.Do("click Play", "click Title", "call Managers AddLove 10");
            // 99 less the first frame's step of 1 is 98; adding 10 gives 108, and the test expects
            // level 2 with the 8 above the level's 100 carried over.
            Assert.Equal(2, Progress.level);
            Assert.Equal(8, Progress.loveProgress);
            // The level 2 full cutscene is Full2, and finishing it moves the home from the single
            // girl to the one with the boy.
            scene.Do("click Play", "wait 0.1");
            Assert.True(Scene.Active("Full2"));
            scene.Do("call Full2 FinishCutScene");
            Assert.True(Scene.Active("HomeBoy"));
            Assert.False(Scene.Active("HomeSingle"));
        }
    }

    [Fact]
    public void TimeAwayLowersLoveOnStartAndResume()
    {
        using (var scene = Game(2, 50, () => PlayerPrefs.SetInt(P + "quittimestamp", Misc.GetTimeStamp() - 250)))
        {
            // At level 2 each step takes 2: the four whole minutes in 250 seconds take 8 and the
            // first frame's step 2 more, so the saved 50 becomes 40.
            Assert.Equal(40, Progress.loveProgress);
            scene.Do("pause");
            // Pausing writes the current love back to PlayerPrefs.
            Assert.Equal(40, PlayerPrefs.GetInt(P + "loveProgress"));
            PlayerPrefs.SetInt(P + "quittimestamp", Misc.GetTimeStamp() - 130);
            scene.Do("resume");
            // Resuming after 130 seconds charges two whole minutes at 2 each, so 40 drops to 36.
            Assert.Equal(36, Progress.loveProgress);
            // Removed so the next assertion proves that quitting writes the timestamp afresh.
            PlayerPrefs.DeleteKey(P + "quittimestamp");
            scene.Do("quit");
            Assert.True(PlayerPrefs.HasKey(P + "quittimestamp"));
            // A day away, 1440 minutes at 2 each, far exceeds the love left; the test expects love
            // to stop at 0 rather than go negative.
            PlayerPrefs.SetInt(P + "quittimestamp", Misc.GetTimeStamp() - 86400);
            Progress.Init();
            Assert.Equal(0, Progress.loveProgress);
        }
    }

    [Fact]
    public void LoveDecaysEachMinuteOfPlay()
    {
        using (var scene = Game(2, 50))
        {
            // Read after the first frame, so only the waits below count.
            int love = Progress.loveProgress;
            // Nothing is lost before a full minute; at 61 seconds one minute has passed and level
            // 2 takes 2.
            scene.Do("wait 59");
            Assert.Equal(love, Progress.loveProgress);
            scene.Do("wait 2");
            Assert.Equal(love - 2, Progress.loveProgress);
        }
    }

    [Fact]
    public void LastLevelIsNeverPassed()
    {
        using (var scene = Game(3, 599))
        {
            scene.Do("click Play", "click DevAddLove", "wait 1");
            // Love goes well past 599, yet the level stays 3 and the level 3 halfway cutscene
            // plays instead of any level up.
            Assert.Equal(3, Progress.level);
            Assert.Equal(656, Progress.loveProgress);
            Assert.True(Scene.Active("Halfway3"));
            // Finishing it leads to the home with the baby.
            scene.Do("call Halfway3 FinishCutScene");
            Assert.True(Scene.Active("HomeBaby"));
        }
    }

    [Fact]
    public void HomeSliderPlaysFirstAndHalfwayCutscenes()
    {
        using (var scene = Game())
        {
            // At level 0, one love point followed by Play brings up FirstCutScene.
            scene.Do("click Play", "click Title", "call Managers AddLove 1", "click Play");
            Assert.True(Scene.Active("FirstCutScene"));
            scene.Do("wait 0.1", "call FirstCutScene FinishCutScene", "click Home");
            // Four dev additions stay short of the halfway mark, and the fifth reaches it and
            // starts Halfway1.
            scene.Do(Enumerable.Repeat("click DevAddLove", 4).ToArray());
            Assert.False(Scene.Active("Halfway1"));
            scene.Do("click DevAddLove");
            Assert.True(Scene.Active("Halfway1"));
        }
    }

    [Fact]
    public void CutsceneChoiceTakesUnshownOfLevelWithFlag()
    {
        // With index 1, the level 2 full cutscene, saved as shown, no full choice is left and -1
        // comes back, while index 2 is still unshown and picked for halfway.
        using (Game(2, 0, () => PlayerPrefs.SetInt("manager.cutscenes.showed.1", 1)))
        {
            var cutScenes = Scene.Get<CutScenesManager>();
            Assert.Equal(2, cutScenes.Get50PercentCutSceneIndex());
            Assert.Equal(-1, cutScenes.Get100PercentCutSceneIndex());
        }
    }

    [Fact]
    public void ResetGoesBackToSingleAndChooseBoy()
    {
        using (var scene = Game(2, 50, () =>
        {
            // homeStatus 2 is the home with the dog, as the first assertion after Play shows.
            PlayerPrefs.SetInt(P + "homeStatus", 2);
            PlayerPrefs.SetInt("manager.cutscenes.showed.1", 1);
            PlayerPrefs.SetInt("manager.minigames.completed.0", 1);
        }))
        {
            scene.Do("click Play");
            Assert.True(Scene.Active("HomeDog"));
            // The reset clears the level, mini-game and cutscene flags and the developer mode key,
            // and returns to choosing a boy with the single home showing.
            scene.Do("call Managers GameProgressManager.ResetProgress");
            Assert.Equal(0, Progress.level);
            Assert.False(Scene.Get<MiniGamesManager>().miniGamesList[0].miniGameCompleted);
            Assert.False(PlayerPrefs.HasKey("developer.mode"));
            Assert.True(Scene.Active("ChooseBoy"));
            Assert.True(Progress.homeSingle.activeSelf);
            Assert.False(Progress.homeDog.activeSelf);
            Assert.False(Scene.Get<CutScenesManager>().cutScenesList[1].showed);
        }
    }

    [Fact]
    public void DateAcceptPlaysItsCutscene()
    {
        using (var scene = Game())
        {
            scene.Do("click Play");
            // Each entry is pop-up, accept button and the cutscene it should start; Broke answers
            // Yes instead of Accept.
            foreach (var date in new[] { "Dinner Accept DinnerDate", "Film Accept FilmDate", "Gift Accept GiftDate",
                "Flower Accept FlowerDate", "GoingOutside Accept OutsideDate", "Broke Yes BrokeDate" })
            {
                var words = date.Split(' ');
                // GoOut is called each round so every pop-up is opened from the go-out menu again.
                scene.Do("call Managers GoOut", "click " + words[0], "click " + words[1]);
                Assert.True(Scene.Active(words[2]), date);
            }
        }
    }

    [Fact]
    public void DeclineReportsAchievementAndInviteOnlyWarns()
    {
        using (var scene = Game())
        {
            // Dinner, Film, Gift and Invite are each declined, and each decline reports the
            // achievement once, hence four matches.
            scene.Do("click Play", "click GoOut", "click Dinner", "click Decline", "click Film", "click Decline",
                "click Gift", "click Decline", "click Invite", "click Decline");
            Assert.Equal(4, Regex.Matches(scene.Printed, "achievement ACHIEVEMENT_ID_DECLINE 100").Count);
            // The invite pop-up has no cutscene, so Accept only logs the warning and the pop-up
            // stays open.
            scene.Do("click Accept");
            Assert.Contains("warning There is no cutScene prefab in this popup.", scene.Printed);
            Assert.True(Scene.Active("InvitePopUp"));
        }
    }

    [Fact]
    public void MakeupYesWaitsForAdThenPlaysWithBonus()
    {
        using (var scene = Game(1, 0))
        {
            // Yes shows an interstitial ad and holds the pop-up about five seconds: still open at
            // 4.9, gone at 5.1 with the mini-game started.
            scene.Do("click Play", "click GoOut", "click Makeup", "click Yes", "wait 4.9");
            Assert.Contains("ad interstitial Makeup", scene.Printed);
            Assert.True(Scene.Active("MakeupPopUp"));
            scene.Do("wait 0.2");
            Assert.False(Scene.Active("MakeupPopUp"));
            Assert.True(Scene.Active("MiniGame"));
            // Love stays at 0 through the first frame; the bonus lifts these 3 points to 13,
            // against a plain 3 after No.
            scene.Do("call Managers AddLove 3");
            Assert.Equal(13, Progress.loveProgress);
        }
    }

    [Fact]
    public void MakeupNoPlaysWithoutBonus()
    {
        using (var scene = Game(1, 0))
        {
            scene.Do("click Play", "click GoOut", "click Makeup");
            // The flag is forced on so the test shows No turns the bonus off rather than merely
            // finding it off.
            Progress.makeupActive = true;
            scene.Do("click No");
            Assert.True(Scene.Active("MiniGame"));
            scene.Do("call Managers AddLove 3");
            Assert.Equal(3, Progress.loveProgress);
        }
    }

    private static Scene RateUs()
    {
        // 700 saved seconds of play bring the rate-us pop-up up right after Play.
        return Game(1, 0, () => PlayerPrefs.SetFloat("manager.totalplaytime.seconds", 700f));
    }

    [Fact]
    public void FewStarsGoToSupportWhichSendsMail()
    {
        using (var scene = RateUs())
        {
            // Star2 after Star4 lowers the choice, so only the first two Lit objects stay active.
            scene.Do("click Play", "click Star4", "click Star2");
            Assert.Equal(new[] { true, true, false, false, false }, Engine.objects.Where(g => g.name == "Lit").Select(g => g.activeSelf));
            // Four stars still count as few and lead to support; the typed text lands in the mail
            // body with its space encoded as %20.
            scene.Do("click Star4", "click Apply", "type SupportText Too hard", "click Send");
            Assert.True(Scene.Active("SupportPopUp"));
            Assert.Contains("open url mailto:support@example.com?body=Too%20hard", scene.Printed);
            // Sending to support stops the reminder for any play time, 99999 seconds included.
            Assert.False(Scene.Get<ModelManager>().timeBasedRateUs.HasToShowRateReminder(99999));
        }
    }

    [Fact]
    public void FiveStarsOpenStoreAndStopReminders()
    {
        using (var scene = RateUs())
        {
            // Five stars open the store page and the thanks pop-up, and reminders stop as they do
            // after support.
            scene.Do("click Play", "click Star5", "click Apply");
            Assert.Contains("open url market://details?id=com.example.datinggame", scene.Printed);
            Assert.True(Scene.Active("ThanksForRatingPopUp"));
            Assert.False(Scene.Get<ModelManager>().timeBasedRateUs.HasToShowRateReminder(99999));
        }
    }

    [Fact]
    public void SettingsSaveTogglesAndLanguage()
    {
        // A plain Scene: no saved progress and no developer mode.
        using (var scene = new Scene())
        {
            // A cutscene's texts, gone with it, no longer listen for the language.
            scene.Do("click Play", "click GoOut", "click Dinner", "click Accept", "call DinnerDate SetGirlDialogueText date.hello",
                "call DinnerDate FinishCutScene", "click Settings", "click Sound", "click SettingsPopUp/Music", "click NextLanguage");
            // The default of 1 in these reads would show a missing key, so 0 proves both toggles
            // were saved off.
            Assert.Equal(0, PlayerPrefs.GetInt("manager.music.soundEnabled", 1));
            Assert.Equal(0, PlayerPrefs.GetInt("manager.music.musicEnabled", 1));
            Assert.Contains("audio MusicSource stop", scene.Printed);
            Assert.False(Host.Find("Sound").GetComponent<CustomToggle>().isOn || Host.Find("SettingsPopUp/Music").GetComponent<CustomToggle>().isOn);
            Assert.Contains("text SettingsTitle: Paramètres", scene.Printed);
            // The language after the starting one is French, and its number is saved.
            Assert.Equal((int)SystemLanguage.French, PlayerPrefs.GetInt("game.language"));
            // Clear empties Printed, so the check below sees only what follows.
            scene.Clear();
            scene.Do("click Close", "click Title", "click Play");
            // With music disabled, going back through Title and Play does not restart MusicSource.
            Assert.DoesNotContain("audio MusicSource play", scene.Printed);
        }
    }

    [Fact]
    public void LanguagesWrapOverAvailableOnesAndSavedSettingsLoad()
    {
        using (var scene = new Scene(() =>
        {
            PlayerPrefs.SetInt("game.language", (int)SystemLanguage.Spanish);
            PlayerPrefs.SetInt("manager.music.soundEnabled", 0);
        }))
        {
            scene.Do("click Settings");
            // The saved sound setting loads into the toggle when settings open.
            Assert.False(Object("Sound").GetComponent<CustomToggle>().isOn);
            scene.Do("click NextLanguage", "click PrevLanguage");
            // Next from Spanish wraps to English and Prev wraps back, so the title prints in
            // Spanish, English and Spanish.
            Assert.Equal(new[] { "Ajustes", "Settings", "Ajustes" }, Regex.Matches(scene.Printed, "SettingsTitle: (\\w+)").Select(m => m.Groups[1].Value));
            // With sound disabled, button clicks play no one-shot sound.
            Assert.DoesNotContain("one shot", scene.Printed);
            // Going back also saves Spanish again.
            Assert.Equal((int)SystemLanguage.Spanish, PlayerPrefs.GetInt("game.language"));
        }
    }

    [Fact]
    public void TranslationPassesThroughVisitorsInOrder()
    {
        using (var scene = new Scene())
        {
            scene.Do("click Settings");
            var title = Object("SettingsTitle").GetComponent<TranslateTextTMPro>();
            // Visitors run in the order added: " and" is appended first, then the result is
            // wrapped in parentheses.
            title.AddVisitor(s => s + " and");
            title.AddVisitor(s => "(" + s + ")");
            scene.Do("click NextLanguage");
            Assert.Contains("text SettingsTitle: (Paramètres and)", scene.Printed);
        }
    }

    [Fact]
    public void NameNeedsTwoCharactersAndShowsInTexts()
    {
        using (var scene = Game())
        {
            // One letter is refused and the pop-up stays; three letters pass, and the new name
            // appears in the love slider's description.
            scene.Do("click Play", "click ChangeName", "type TextField A", "click Ok");
            Assert.True(Scene.Active("ChangeYourNamePopUp"));
            scene.Do("type TextField Bea", "click Ok", "click LoveSlider");
            Assert.Contains("text Description: Play with Sebastian to fill the heart of Bea.", scene.Printed);
            // The name pop-up on the boy-choice screen keeps the same two-character rule and
            // stores the accepted name on GirlManager.
            scene.Do("call Managers GoToChooseBoy", "click Name", "type TextField Z", "click Ok");
            Assert.True(Scene.Active("WhatsYourNamePopUp"));
            scene.Do("type TextField Zoe", "click Ok");
            Assert.False(Scene.Active("WhatsYourNamePopUp"));
            Assert.Equal("Zoe", Scene.Get<GirlManager>().choosedGirlName);
        }
    }
}
