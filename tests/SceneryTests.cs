/*
 * Checks scene content through the scripted Scene: pop-ups opened by number, cutscene and intro
 * dialogue, captions and expressions, failure screens, outfits of the girl, boyfriend and date
 * figures, home widgets and sorting layers. Tests write PlayerPrefs in the setup action, run
 * string commands, then check objects by path through Host.Find, manager fields, or lines in
 * Printed. On, Printed and Prefab wrap the repeated lookups; Prefab searches Engine.objects by
 * name, so a test can change an object before the commands show it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Managers;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests
{
    /// <summary>
    /// A path counts as absent both when Host.Find returns null and when it throws
    /// ArgumentException, so assertions need not care which way a missing path is reported.
    /// </summary>
    private static bool On(string path)
    {
        try
        {
            return Host.Find(path) != null;
        }
        catch (ArgumentException)
        {
            return false;
        }
    }

    /// <summary>
    /// Each line only has to occur somewhere in Printed, in any order.
    /// </summary>
    private static void Printed(Scene scene, params string[] lines)
    {
        foreach (var line in lines)
        {
            Assert.Contains(line, scene.Printed);
        }
    }

    /// <summary>
    /// With parent given, the match is on the grandparent's name, one level above the object's own
    /// parent; without it the first object with the name wins.
    /// </summary>
    private static T Prefab<T>(string name, string parent = null) where T : Component
    {
        return Engine.objects.First(g => g.name == name && (parent == null || g.transform.parent.parent.name == parent)).GetComponent<T>();
    }

    [Fact]
    public void RandomMiniGamePlaysUnlockedGameFromIndexOne()
    {
        using (var scene = new Scene(() =>
        {
            // The test expects index 3 every round, which needs index 0 left out of the pick and
            // the locked index 1 skipped; four rounds make a lucky pass unlikely.
            PlayerPrefs.SetInt("manager.minigames.unlocked.1", 0);
            PlayerPrefs.SetInt("manager.minigames.unlocked.3", 1);
        }))
        {
            scene.Do("click Play");
            for (int i = 0; i < 4; i++)
            {
                // Pop-up 14 offers a random mini-game and Yes starts it.
                scene.Do("call Managers GoToPopUpNo 14", "click Yes");
                Assert.True(Scene.Active("MiniGame3"));
                Assert.Equal(3, Scene.Get<MiniGamesManager>().choosedMiniGame.index);
            }
        }
    }

    [Fact]
    public void LevelUpShowsNamesAndOkPlaysFullCutScene()
    {
        using (var scene = new Scene(() => PlayerPrefs.SetInt("manager.gameprogress.level", 2)))
        {
            // Pop-up 10 is level up; the girl is Anna by default, and Ok starts the level 2 full
            // cutscene.
            scene.Do("click Play", "call Managers GoToPopUpNo 10");
            Printed(scene, "text Title: Level up, Anna!", "text Description: Anna and Sebastian grow closer.");
            scene.Do("click Ok");
            Assert.True(Scene.Active("Full2"));
        }
    }

    [Fact]
    public void LevelUpOkWithFullCutSceneShownJustCloses()
    {
        using (var scene = new Scene(() =>
        {
            PlayerPrefs.SetInt("manager.gameprogress.level", 2);
            // With that cutscene saved as shown, Ok only closes the pop-up.
            PlayerPrefs.SetInt("manager.cutscenes.showed.1", 1);
        }))
        {
            scene.Do("click Play", "call Managers GoToPopUpNo 10", "click Ok");
            Assert.False(Scene.Active("LevelUpPopUp"));
            Assert.False(Scene.Active("CutScene"));
        }
    }

    [Fact]
    public void TextPopUpsNameTheCoupleAndCloseOnTheirButtons()
    {
        using (var scene = new Scene(() => PlayerPrefs.SetInt("manager.gameprogress.level", 1)))
        {
            // The test expects level 1 to have no full cutscene, so Ok just closes.
            scene.Do("click Play", "call Managers GoToPopUpNo 10", "click Ok");
            Assert.False(Scene.Active("LevelUpPopUp"));
            Assert.False(Scene.Active("CutScene"));
            // Set directly so every pop-up text below carries the new name.
            Scene.Get<GirlManager>().SetGirlName("Mia");
            scene.Do("call Managers GoToPopUpNo 10", "call Managers GoToPopUpNo 11", "call Managers GoToPopUpNo 12",
                "call Managers GoToPopUpNo 4");
            Printed(scene, "text Title: Level up, Mia!", "text Description: Play with Sebastian to fill the heart of Mia.",
                "text Title: Sebastian is yours!", "text Description: Mia and Sebastian are a couple now.",
                "text Description: Mia, change clothes before you meet Sebastian?");
            // Each entry pairs a pop-up number with its object name, which Close must hide.
            foreach (var popUp in new[] { "3 ThanksForRatingPopUp", "13 UnlockClothesPopUp" })
            {
                scene.Do("call Managers GoToPopUpNo " + popUp.Split(' ')[0], "click Close");
                Assert.False(Scene.Active(popUp.Split(' ')[1]));
            }
        }
    }

    [Fact]
    public void MessagesOpenChatWithItsAdsAndCloseIt()
    {
        using (var scene = new Scene())
        {
            scene.Do("click Play");
            // Three open-and-close rounds together yield a single interstitial ad.
            for (int i = 0; i < 3; i++)
            {
                scene.Do("click Messages");
                Assert.True(On("Canvas/ChatUI"));
                scene.Do("click Close");
                Assert.False(Scene.Active("ChatUI"));
            }
            Assert.Single(Regex.Matches(scene.Printed, "ad interstitial Chat"));
        }
    }

    [Fact]
    public void CutSceneTalksAndGoesHome()
    {
        using (var scene = new Scene())
        {
            // Pop-up 16 is the dinner invite; the commands then drive the DinnerDate cutscene's
            // dialogue, captions, expressions and a spawned animator.
            scene.Do("click Play", "call Managers GoToPopUpNo 16", "click Accept",
                "call DinnerDate SetGirlDialogueText date.hello", "call DinnerDate GirlDialogueShow",
                "call DinnerDate SetBoyDialogueText date.reply", "call DinnerDate BoyDialogueHide",
                "call DinnerDate SetBlackBGText date.hello", "call DinnerDate SetWhiteBGText date.reply",
                "call DinnerDate SetGirlExpression happy", "call DinnerDate SetBoyExpression sad",
                "call DinnerDate SpawnAnimator DinnerDateHearts");
            // Dialogue keys come out translated, show and hide set the bubble animation and the
            // rig's Talk flag, and expression names become capitalised triggers.
            Printed(scene, "play DateMusic looped", "text GirlText: Hi Sebastian! Sorry I am late.",
                "animator GirlBubble play Show", "animator GirlRig bool Talk True", "text BoyText: You look lovely, Anna.",
                "animator BoyBubble play Hide", "animator BoyRig bool Talk False", "text BlackBG: Hi Sebastian! Sorry I am late.",
                "text WhiteBG: You look lovely, Anna.", "animator Girl trigger Happy", "animator Boy trigger Sad");
            // The spawned hearts animator is handed the cutscene's own PlayMakerFSM, the same
            // instance.
            Assert.Same(Host.Find("DinnerDate").GetComponent<PlayMakerFSM>(),
                Host.Find("DinnerDate/DinnerDateHearts").GetComponent<CutSceneAnimator>().playmakerController);
            // Finishing the date returns home and removes the cutscene.
            scene.Do("call DinnerDate FinishCutScene");
            Assert.True(Scene.Active("Home"));
            Assert.False(Scene.Active("CutScene"));
        }
    }

    [Fact]
    public void ListedCutSceneIsSavedAndGoesToItsMiniGame()
    {
        using (var scene = new Scene())
        {
            // Index 2 is Halfway2; finishing it goes to MiniGame1 and marks index 2 shown both in
            // the list and in PlayerPrefs.
            scene.Do("click Play", "call Managers ChooseCutSceneNo 2", "call Managers GoToCutScene", "call Halfway2 FinishCutScene");
            Assert.True(Scene.Active("MiniGame1"));
            Assert.True(Scene.Get<CutScenesManager>().cutScenesList[2].showed);
            Assert.Equal(1, PlayerPrefs.GetInt("manager.cutscenes.showed.2"));
        }
    }

    [Fact]
    public void HiddenCutSceneCharacterShowsWhenSpeaking()
    {
        using (var scene = new Scene())
        {
            // Set before Play, so the girl's rig is absent when the date starts and appears only
            // once she speaks.
            Prefab<CutSceneController>("DinnerDate").girlEnabled = false;
            scene.Do("click Play", "call Managers GoToPopUpNo 16", "click Accept");
            Assert.False(On("DinnerDate/GirlRig"));
            scene.Do("call DinnerDate GirlDialogueShow");
            Assert.True(On("DinnerDate/GirlRig"));
        }
    }

    [Fact]
    public void IntroTalksWithCaptionsAndExpressions()
    {
        using (var scene = new Scene())
        {
            // Mini-game 0 opens with the Intro sequence, which takes the same dialogue calls as a
            // cutscene.
            scene.Do("click Play", "call Managers ChooseMiniGame 0", "call Managers GoToMiniGame",
                "call Intro SetGirlDialogueText date.hello", "call Intro GirlDialogueShow",
                "call Intro SetBoyDialogueText date.reply", "call Intro BoyDialogueHide",
                "call Intro SetBlackBGText Later", "call Intro SetWhiteBGText Home",
                "call Intro SetGirlExpression loving", "call Intro SetBoyExpression angry");
            // Later and Home are not keys and come out unchanged, while the date keys are
            // translated.
            Printed(scene, "text GirlText: Hi Sebastian! Sorry I am late.", "animator GirlBubble play Show",
                "animator GirlRig bool Talk True", "text BoyText: You look lovely, Anna.", "animator BoyBubble play Hide",
                "animator BoyRig bool Talk False", "text BlackBG: Later", "text WhiteBG: Home",
                "animator Girl trigger Loving", "animator Boy trigger Angry");
        }
    }

    [Fact]
    public void FailureScreenShowsGameAndGoesHomeCounted()
    {
        // A saved completion of mini-game 0 makes the failure screen offer Home.
        using (var scene = new Scene(() => PlayerPrefs.SetInt("manager.minigames.completed.0", 1)))
        {
            // Cutscene 6 is Failure; its screen shows the title and description of the chosen
            // mini-game 1.
            scene.Do("click Play", "call Managers ChooseMiniGame 1", "call Managers ChooseCutSceneNo 6",
                "call Managers GoToCutScene", "call Failure FinishCutScene");
            Printed(scene, "text FailureTitle: Dance", "text FailureDescription: Follow the steps of Sebastian.",
                "animator FailureScreen play Show");
            Assert.True(Scene.Active("CutScene"));
            // Going home from the failure screen adds one to the completed count in PlayerPrefs.
            scene.Do("click Failure/Home");
            Assert.True(Scene.Active("Home"));
            Assert.Equal(1, PlayerPrefs.GetInt("minigames.completed.count"));
        }
    }

    [Fact]
    public void FailureScreenBeforeFirstGameOffersOnlyPlayAgain()
    {
        using (var scene = new Scene())
        {
            // With no mini-game completed, no Home button shows and PlayAgain restarts the same
            // mini-game without counting it.
            scene.Do("click Play", "call Managers ChooseMiniGame 1", "call Managers ChooseCutSceneNo 6", "call Managers GoToCutScene");
            Assert.False(On("Failure/Home"));
            scene.Do("click PlayAgain");
            Assert.True(Scene.Active("MiniGame1"));
            Assert.Equal(0, PlayerPrefs.GetInt("minigames.completed.count"));
        }
    }

    [Fact]
    public void OutfitButtonsStepPartsAndOfferUnlock()
    {
        using (var scene = new Scene())
        {
            scene.Do("click Play");
            // For each part, one step up from 0 lands on an unlocked outfit, a second on a locked
            // one that brings the unlock offer, and a step back hides it.
            foreach (var part in new[] { "BODY", "SHORTS", "SHOE" })
            {
                scene.Do("click NEXT_" + part);
                Assert.False(Scene.Active("UnlockOutfit"));
                scene.Do("click NEXT_" + part);
                Assert.True(Scene.Active("UnlockOutfit"));
                scene.Do("click PREV_" + part);
                Assert.False(Scene.Active("UnlockOutfit"));
            }
            var girl = Scene.Get<GirlManager>();
            // Only the worn outfit's object is active for each part.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { girl.bodyOutfitIndex, girl.shortsOutfitIndex, girl.shoeOutfitIndex });
            Assert.True(On("Girl/Body1") && On("Girl/Shorts1") && On("Girl/Shoes1"));
            Assert.False(On("Girl/Body0") || On("Girl/Shorts0") || On("Girl/Shoes0"));
            scene.Do("key Alpha1");
            Assert.True(On("Girl/Body0"));
            scene.Do("key Alpha2");
            Assert.True(On("Girl/Body2"));
        }
    }

    [Fact]
    public void GirlOutfitWrapsAndKeepsSavedUnlocks()
    {
        using (var scene = new Scene(() =>
        {
            // By default outfits 0 and 1 are unlocked; the saved key adds body 3.
            PlayerPrefs.SetInt("manager.girl.body.unlocked.3", 1);
            PlayerPrefs.SetInt("manager.girl.shortsOutfitIndex", 6);
        }))
        {
            var girl = Scene.Get<GirlManager>();
            Assert.Equal(new[] { true, true, false, true }, girl.bodyUnlockedIndexes);
            Assert.Equal(new[] { true, true, false, false }, girl.shortsUnlockedIndexes);
            // The saved shorts index 6 comes back as 2, wrapped over the four shorts.
            Assert.Equal(2, girl.shortsOutfitIndex);
            // PREV_BODY from 0 wraps to body 3, which is unlocked, so no offer shows and the index
            // is saved.
            scene.Do("click Play", "click PREV_BODY");
            Assert.Equal(3, girl.bodyOutfitIndex);
            Assert.Equal(3, PlayerPrefs.GetInt("manager.girl.bodyOutfitIndex"));
            Assert.True(On("Girl/Body3"));
            Assert.False(Scene.Active("UnlockOutfit"));
            // NEXT_BODY from 3 wraps back to 0.
            scene.Do("click NEXT_BODY");
            Assert.Equal(0, girl.bodyOutfitIndex);
            scene.Do("pause");
            // Pause writes the unlock flags back: bodies 1 and 3 as 1, body 2 as 0.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { 1, 2, 3 }.Select(i => PlayerPrefs.GetInt("manager.girl.body.unlocked." + i)));
        }
    }

    [Fact]
    public void FiguresDressFromPresetsAndBoyfriendClamps()
    {
        using (var scene = new Scene(() => PlayerPrefs.SetInt("manager.gameprogress.homeStatus", 1)))
        {
            // The Girl under DinnerDate is set to override her outfit with the GEEK preset before
            // the date opens.
            var preset = Prefab<SetGirlOutfit>("Girl", "DinnerDate");
            preset.overrideGirlOutfit = true;
            preset.girlTypeToOverride = SetGirlOutfit.GirlType.GEEK;
            scene.Do("click Play");
            var boyfriend = Scene.Get<BoyfriendsManager>();
            // Out-of-range boyfriend indexes are clamped on the next frame, 9 to 3 and -1 to 0,
            // with the head following the body.
            boyfriend.bodyOutfitIndex = 9;
            boyfriend.shortsOutfitIndex = -1;
            scene.Do("wait 0.05");
            Assert.Equal(3, boyfriend.bodyOutfitIndex);
            Assert.Equal(0, boyfriend.shortsOutfitIndex);
            Assert.True(On("Boyfriend/Body3") && On("Boyfriend/Head3") && On("Boyfriend/Shorts0"));
            Assert.False(On("Boyfriend/Body0") || On("Boyfriend/Head0"));
            scene.Do("call Managers GoToChooseBoy");
            Assert.True(On("CHRIS/Head1") && On("CHRIS/Body1") && On("CALEB/Shoes3"));
            Assert.False(On("CHRIS/Body0"));
            scene.Do("call Managers GoToPopUpNo 16", "click Accept");
            // The GEEK preset dresses the dinner girl with head and body 3; Alpha1 then moves her
            // body to 2 within a frame or so.
            Assert.True(On("DinnerDate/Girl/Head3") && On("DinnerDate/Girl/Body3"));
            scene.Do("key Alpha1", "wait 0.1");
            Assert.True(On("DinnerDate/Girl/Body2"));
            Assert.False(On("DinnerDate/Girl/Body3"));
        }
    }

    [Fact]
    public void HomeWidgetsShowLevelAndLoveFlyingToSlider()
    {
        using (var scene = new Scene(() =>
        {
            PlayerPrefs.SetInt("developer.mode", 1);
            PlayerPrefs.SetInt("manager.gameprogress.level", 1);
            PlayerPrefs.SetInt("manager.gameprogress.loveProgress", 20);
        }))
        {
            scene.Do("click Play");
            Printed(scene, "one shot ButtonClick", "animator Play trigger Click", "text Level: 1");
            var love = Host.Find("GlobalLove").GetComponent<Slider>();
            // 20 less the first frame's decay step.
            Assert.Equal(new[] { 19f, 100f }, new[] { love.value, love.maxValue });
            // The slider is placed at x 10 so the hearts' flight toward it can be measured.
            Host.Find("LoveSlider").transform.position = new Vector3(10, 0, 0);
            // A dev addition of 10 takes love from 19 to 29, bumps the slider and emits ten
            // hearts.
            scene.Do("click DevAddLove", "wait 0.5");
            Printed(scene, "animator LoveSlider bool bump True", "particles LoveParticles play 10");
            Assert.Equal(29f, love.value);
            var hearts = new ParticleSystem.Particle[10];
            Host.Find("LoveParticles").GetComponent<ParticleSystem>().GetParticles(hearts);
            // Half a second in, every heart sits between x 5 and 6, on its way to the slider.
            Assert.All(hearts, h => Assert.InRange(h.position.x, 5f, 6f));
            scene.Clear();
            // The bump flag clears within another second.
            scene.Do("wait 1");
            Printed(scene, "animator LoveSlider bool bump False");
            // The new level shows once the home is left through Title and entered again with Play.
            Scene.Get<GameProgressManager>().level = 2;
            scene.Do("click Title", "click Play");
            Printed(scene, "text Level: 2");
        }
    }

    [Fact]
    public void LevelUpLevelStepsUpWithParticles()
    {
        using (var scene = new Scene(() => PlayerPrefs.SetInt("manager.gameprogress.level", 2)))
        {
            // The level-up pop-up starts from the previous level, 1, and UpdateLevel raises it to
            // 2 with ten particles.
            scene.Do("click Play", "call Managers GoToPopUpNo 10");
            var level = Host.Find("LevelText").GetComponent<TMP_Text>();
            Assert.Equal("1", level.text);
            scene.Do("call LevelUpLevel UpdateLevel");
            Printed(scene, "particles LevelParticles play 10");
            Assert.Equal("2", level.text);
            // Opening another pop-up and then level up again puts the text back to the previous
            // level.
            scene.Do("call Managers GoToPopUpNo 0", "call Managers GoToPopUpNo 10");
            Assert.Equal("1", level.text);
        }
    }

    [Fact]
    public void BoyfriendSwitchesSortingLayer()
    {
        using (var scene = new Scene(() => PlayerPrefs.SetInt("manager.gameprogress.homeStatus", 1)))
        {
            // ChangeToOverlay moves 16 renderers to the OverBoy layer, and ChangeToBoy moves them
            // back.
            scene.Do("click Play", "call Boyfriend ChangeToOverlay");
            Assert.Equal(16, Regex.Matches(scene.Printed, "sorting layer \\w+ OverBoy").Count);
            scene.Do("call Boyfriend ChangeToBoy");
            // The newline ends the match, so only a layer named exactly Boy counts.
            Assert.Equal(16, Regex.Matches(scene.Printed, "sorting layer \\w+ Boy\n").Count);
        }
    }
}
