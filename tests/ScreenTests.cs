/*
 * Exercises menus, pop-ups, ads and rule objects end to end: each test builds a Scene, optionally
 * seeds PlayerPrefs through the action passed to its constructor, drives it with text commands
 * such as "click X" and "wait N" through Do, and then checks object state and the lines gathered
 * in Printed. The private helpers report which pop-up and which menu states are active by name, so
 * assertions compare strings. Tests that need different seeds build one Scene per seed inside its
 * own using block.
 */
using System;
using System.Linq;
using Common.Managers;
using Common.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// Returns the name of the first active pop-up, skipping null entries, or null when none is
    /// active; tests treat null as no pop-up shown.
    /// </summary>
    private static string ShownPopUp()
    {
        return Scene.Get<PopUpManager>().popUps.FirstOrDefault(p => p != null && p.activeSelf)?.name;
    }

    private static string ShownScreens()
    {
        // Joins the names of all active menu states with commas, so one active state yields just
        // its name and an extra active screen fails an equality check.
        return string.Join(",", Scene.Get<MenuManager>().states.Where(s => s.activeSelf).Select(s => s.name));
    }

    private static bool EventShown()
    {
        var popUps = Scene.Get<PopUpManager>();
        // Each random-event entry is cast to int and used as an index into popUps, and the result
        // is true when that pop-up's name matches the shown one.
        return popUps.randomEventPopUps.Any(e => popUps.popUps[(int)e].name == ShownPopUp());
    }

    /// <summary>
    /// Builds a seeding action that writes the level and the last random-event timestamp, then each
    /// extra pair in order, so an extra pair that repeats one of the first two keys overrides it.
    /// </summary>
    private static Action Prefs(int level, int eventTime, params (string, int)[] more)
    {
        return () =>
        {
            PlayerPrefs.SetInt("manager.gameprogress.level", level);
            PlayerPrefs.SetInt("manager.randomevent.lastEventTimeStamp", eventTime);
            foreach (var (key, value) in more)
            {
                PlayerPrefs.SetInt(key, value);
            }
        };
    }

    [Fact]
    public void TitleScreen()
    {
        using (var scene = new Scene())
        {
            var title = Host.Find("Title").GetComponent<TitleScreenState>();
            // The background only has to be one of the candidate sprites, since which one is
            // picked is not fixed.
            Assert.Contains(title.background.sprite, title.randomBackgroundSprite);
            Assert.Equal("LogoAndroid", title.logo.sprite.name);
            Assert.True(Scene.Active("RemoveAds") && Scene.Active("Like"));
            Assert.False(Scene.Active("AdTests"));
            // The three clicks run in order, and each leaves its own line in Printed, checked
            // below.
            scene.Do("click SeeOtherGames", "click Achievements", "click Like");
            Assert.Contains("open url https://example.com/games", scene.Printed);
            Assert.Contains("log Stats: see other games clicked", scene.Printed);
            Assert.Contains("achievements UI", scene.Printed);
            Assert.Contains("open url https://example.com/like", scene.Printed);
        }
    }

    [Fact]
    public void AdsFreeHidesRemoveAdsAndBanner()
    {
        // Each flag is tried alone in a fresh Scene, and either one must suppress the global
        // banner after Play.
        foreach (var key in new[] { "ads.removed", "debugAdsFree" })
        {
            using (var scene = new Scene(() => PlayerPrefs.SetInt(key, 1)))
            {
                scene.Do("click Play");
                Assert.False(Scene.Get<ModelManager>().globalBanner.HasToShowGlobalBanner());
                Assert.DoesNotContain("ad banner shown", scene.Printed);
            }
        }
        using (var scene = new Scene())
        {
            // Here the flag is written after the Scene is built, and the test waits 0.1 before
            // expecting RemoveAds gone and the banner hidden.
            PlayerPrefs.SetInt("ads.removed", 1);
            scene.Do("wait 0.1");
            Assert.False(Scene.Active("RemoveAds"));
            Assert.Contains("ad banner hidden", scene.Printed);
        }
    }

    [Fact]
    public void AdTestsInDeveloperMode()
    {
        using (var scene = new Scene(() => PlayerPrefs.SetInt("developer.mode", 1)))
        {
            scene.Do("click AdTests");
            Assert.Contains("ad mediation test suite", scene.Printed);
        }
    }

    [Fact]
    public void Navigation()
    {
        using (var scene = new Scene())
        {
            scene.Do("click Play", "click Settings");
            Assert.Equal("Home", ShownScreens());
            Assert.Equal("SettingsPopUp", ShownPopUp());
            // MiniGame is still shown after 9.9 seconds of waiting, and after a further 0.2 (10.1
            // in total) Home is back.
            scene.Do("click Close", "click GoOut", "click Makeup", "click No", "wait 9.9");
            Assert.Equal("MiniGame", ShownScreens());
            scene.Do("wait 0.2");
            Assert.Equal("Home", ShownScreens());
        }
    }

    [Fact]
    public void PopUpsShowOneAtATime()
    {
        using (var scene = new Scene())
        {
            // ChangeName replaces the settings pop-up rather than stacking on it, so only one
            // pop-up is active.
            scene.Do("click Play", "click Settings", "click ChangeName");
            Assert.Equal("ChangeYourNamePopUp", ShownPopUp());
            Assert.False(Scene.Active("SettingsPopUp"));
            scene.Do("click Messages", "click Close");
            Assert.Null(ShownPopUp());
        }
    }

    [Fact]
    public void AdsOnScreens()
    {
        using (var scene = new Scene())
        {
            // The top banner is expected before any click.
            Assert.Contains("ad banner shown top", scene.Printed);
            scene.Do("click Play");
            Assert.DoesNotContain("ad interstitial", scene.Printed);
            scene.Do("click Title");
            Assert.Contains("ad interstitial Title", scene.Printed);
            Assert.Contains("log Stats: ad shown, reason DATING_TITLE", scene.Printed);
            // Printed is cleared so the DoesNotContain check below is not tripped by the Title
            // interstitial already logged.
            scene.Clear();
            // Two Messages openings show no interstitial; the third, below, shows one together
            // with ChatUI and a hidden banner.
            scene.Do("click Play", "click Messages", "click Close", "click Messages", "click Close");
            Assert.DoesNotContain("ad interstitial", scene.Printed);
            scene.Do("click Messages");
            Assert.True(Scene.Active("ChatUI"));
            Assert.Contains("ad interstitial Chat", scene.Printed);
            Assert.Contains("log Stats: ad shown, reason XCRAFT_TITLE", scene.Printed);
            Assert.Contains("ad banner hidden", scene.Printed);
        }
        // The same triggers repeated with debugAdsFree set must never log an interstitial.
        using (var scene = new Scene(() => PlayerPrefs.SetInt("debugAdsFree", 1)))
        {
            scene.Do("click Play", "click Title", "click Play", "click Messages", "click Close", "click Messages",
                "click Close", "click Messages");
            Assert.DoesNotContain("ad interstitial", scene.Printed);
        }
    }

    [Fact]
    public void AdRules()
    {
        using (new Scene())
        {
            var model = Scene.Get<ModelManager>();
            var simple = model.simpleAdRequirements;
            // All nine asks go in order to the same object: of a,a,b,b,a,b,a,a,a only the fifth
            // (a), sixth (b) and ninth (a) return true.
            var asks = "aabbabaaa".Select(c => simple.HasToShowAdForContext(c.ToString()));
            Assert.Equal(new[] { false, false, false, false, true, true, false, false, true }, asks.ToArray());
            var timed = model.timeBasedAdRequirements;
            // Calls run in order on one object: 119 is false, 120 is true for both home and pause,
            // then 239 is false and 240 true.
            Assert.False(timed.HasToShowAdForContext("home", 119));
            Assert.True(timed.HasToShowAdForContext("home", 120));
            Assert.True(timed.HasToShowAdForContext("pause", 120));
            Assert.False(timed.HasToShowAdForContext("home", 239));
            Assert.True(timed.HasToShowAdForContext("home", 240));
        }
    }

    [Fact]
    public void RateReminderRule()
    {
        using (new Scene())
        {
            var rate = Scene.Get<ModelManager>().timeBasedRateUs;
            // In this call order on one object, 600 gives true, 2399 false and 2400 true again.
            Assert.True(rate.HasToShowRateReminder(600));
            Assert.False(rate.HasToShowRateReminder(2399));
            Assert.True(rate.HasToShowRateReminder(2400));
        }
    }

    [Fact]
    public void Home()
    {
        // Seeds level 1, an event timestamp of now, a completed first mini game and a quit time
        // 86400 seconds (one day) back, which the checks below pair with the day achievement and
        // the tutorial pop-up.
        using (var scene = new Scene(Prefs(1, Misc.GetTimeStamp(), ("manager.minigames.completed.0", 1),
            ("manager.gameprogress.quittimestamp", Misc.GetTimeStamp() - 86400))))
        {
            var progress = Scene.Get<GameProgressManager>();
            // Love added before Play is played out on entry: blackout on, ten particles, the
            // planned amount back to 0 and the slider at 10.
            progress.AddLove(10);
            scene.Do("click Play");
            Assert.False(Scene.Active("DevSettings"));
            Assert.Contains("audio MusicSource play HomeMusic looped", scene.Printed);
            Assert.Contains("achievement ACHIEVEMENT_ID_DAY 100", scene.Printed);
            Assert.Contains("animator LoveBlackout bool Show True", scene.Printed);
            Assert.Contains("particles LoveParticles play 10", scene.Printed);
            Assert.Equal(0, progress.plannedLoveToAdd);
            Assert.Equal(10, Host.Find("LoveSlider").GetComponent<Slider>().value);
            Assert.Equal("TutorialPopUp", ShownPopUp());
            Assert.Equal(1, PlayerPrefs.GetInt("tutorial.showed"));
            // After one second the blackout is switched off again.
            scene.Do("wait 1");
            Assert.Contains("animator LoveBlackout bool Show False", scene.Printed);
            scene.Do("click Achievements", "click GoOut");
            Assert.Contains("achievements UI", scene.Printed);
            Assert.Equal("GoingOut", ShownScreens());
        }
    }

    [Fact]
    public void TutorialOnlyOnceAfterFirstMiniGame()
    {
        using (var scene = new Scene(Prefs(1, Misc.GetTimeStamp())))
        {
            var progress = Scene.Get<GameProgressManager>();
            progress.AddLove(10);
            scene.Do("click Play");
            Assert.Null(ShownPopUp());
            // The first mini game is marked completed, so the next Play shows the tutorial and the
            // one after that shows nothing.
            Scene.Get<MiniGamesManager>().miniGamesList[0].miniGameCompleted = true;
            scene.Do("click Title");
            progress.AddLove(10);
            scene.Do("click Play");
            Assert.Equal("TutorialPopUp", ShownPopUp());
            scene.Do("click Title");
            progress.AddLove(10);
            scene.Do("click Play");
            Assert.Null(ShownPopUp());
        }
    }

    [Fact]
    public void HomeWithNothingPending()
    {
        // Level 0, a zero event timestamp and a quit time 80000 seconds back, under one day, give
        // no pop-up and no achievement line.
        using (var scene = new Scene(Prefs(0, 0, ("manager.gameprogress.quittimestamp", Misc.GetTimeStamp() - 80000))))
        {
            scene.Do("click Play");
            Assert.Null(ShownPopUp());
            Assert.DoesNotContain("achievement ", scene.Printed);
        }
        using (var scene = new Scene(Prefs(2, 0, ("manager.gameprogress.loveProgress", 50))))
        {
            scene.Do("click Play");
            var slider = Host.Find("LoveSlider").GetComponent<Slider>();
            // A stored love progress of 50 appears as 48 on a slider whose maximum is 300.
            Assert.Equal((48f, 300f), (slider.value, slider.maxValue));
            Assert.True(EventShown());
            Assert.NotEqual(0, PlayerPrefs.GetInt("manager.randomevent.lastEventTimeStamp"));
            // Moving the last event 3599 seconds back, one second under an hour, must keep the
            // next Play from showing an event.
            PlayerPrefs.SetInt("manager.randomevent.lastEventTimeStamp", Misc.GetTimeStamp() - 3599);
            scene.Do("click Title", "click Play");
            Assert.Null(ShownPopUp());
        }
        // Runs the Prefs action directly and then adds 600 seconds of play time, the value the
        // rate reminder rule accepts, so RateUsPopUp appears.
        using (var scene = new Scene(() => { Prefs(1, 0)(); PlayerPrefs.SetFloat("manager.totalplaytime.seconds", 600); }))
        {
            scene.Do("click Play");
            Assert.Equal("RateUsPopUp", ShownPopUp());
        }
    }

    [Fact]
    public void GoOutShowsChangeClothesEveryThird()
    {
        using (var scene = new Scene())
        {
            // The third GoOut keeps Home showing with ChangeClothesPopUp; after it is closed, the
            // next GoOut reaches GoingOut.
            scene.Do("click Play", "click GoOut", "click Home", "click GoOut", "click Home", "click GoOut");
            Assert.Equal("Home", ShownScreens());
            Assert.Equal("ChangeClothesPopUp", ShownPopUp());
            scene.Do("click Close", "click GoOut");
            Assert.Equal("GoingOut", ShownScreens());
        }
    }

    [Fact]
    public void DeveloperPanel()
    {
        // An event timestamp of now keeps Play free of pop-ups, so the event that follows comes
        // from the dev button.
        using (var scene = new Scene(Prefs(1, Misc.GetTimeStamp(), ("developer.mode", 1))))
        {
            scene.Do("click Play");
            Assert.Null(ShownPopUp());
            scene.Do("click DevTestRandomEvent");
            Assert.True(EventShown());
            scene.Do("click DevAddLove", "click DevUnlockMiniGames", "click DevUnlockClothes");
            Assert.Equal(10, Scene.Get<GameProgressManager>().loveProgress);
            Assert.Contains("animator LoveBlackout bool Show True", scene.Printed);
            Assert.All(Scene.Get<MiniGamesManager>().miniGamesList, m => Assert.True(m.miniGameUnlocked));
            var girl = Scene.Get<GirlManager>();
            // Every unlocked flag for body, shorts and shoes must be true after DevUnlockClothes.
            Assert.All(girl.bodyUnlockedIndexes.Concat(girl.shortsUnlockedIndexes).Concat(girl.shoeUnlockedIndexes), Assert.True);
        }
    }
}
