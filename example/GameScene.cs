/*
 * Assembles the whole playable scene from code and starts it on the title screen. Build creates
 * three inactive roots first: managers, the prefab store and the canvas. While they are inactive,
 * no component's Awake runs while its fields are being wired. The helpers then put each screen and
 * popup into the menu and popup managers' arrays at its enum index and set the references each
 * state component expects. Fill creates a child for any reference field still null, and Buttons
 * splits mixed button descriptors into menu and popup arrays. Only at the end are the managers and
 * canvas activated, the model manager initialised before the rest, and the title state entered.
 */
using System;
using System.Linq;
using Common.Managers;
using Common.Services;
using States;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MenuStates = Common.Managers.MenuManager.MenuStates;
using PopUpStates = Common.Managers.PopUpManager.PopUpStates;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the game's scene in code, as the engine would load it: one object with every manager, the
/// canvas with each menu screen and popup, and the prefabs the managers and popups use. Art and sound
/// are blank placeholders. Everything is built asleep, given its inspector values, then woken.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Shared parent for every template built here, kept inactive so nothing under it ever wakes.
    /// It is only assigned at the start of Build, so the helpers that parent to it, such as
    /// CutScenePrefab and MiniGamePrefab, must only run after that point.
    /// </summary>
    private static Transform prefabs;

    public static void Build()
    {
        // Unity runs Awake only when an object becomes active, so deactivating this root before
        // any component is added lets every manager wake at the end of Build with its fields
        // already assigned.
        var managers = new GameObject("Managers");
        managers.SetActive(false);
        prefabs = new GameObject("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
        // A null parent makes the canvas a scene root; it stays inactive for the same reason as
        // the managers.
        var canvas = Ui("Canvas", null);
        canvas.SetActive(false);

        // Kept in a variable because it must be initialised before every other manager and then
        // skipped in the loop below.
        var modelManager = managers.AddComponent<ModelManager>();
        managers.AddComponent<StatsManager>();
        managers.AddComponent<HeyzapManagerV2>();
        managers.AddComponent<TranslationsManager>();
        managers.AddComponent<FeedbackManager>();
        managers.AddComponent<TotalPlaytimeManager>();
        managers.AddComponent<RandomEventManager>();
        managers.AddComponent<StateMachineManager>();
        var chatBot = managers.AddComponent<ChatBotState>();
        // The chat UI template sits under the inactive prefab root, so the template itself is
        // never shown.
        chatBot.uiPrefab = Ui("ChatUI", prefabs);
        Text("ChatText", chatBot.uiPrefab.transform, "chat");
        managers.AddComponent<CanvasManager>().canvas = canvas;
        var music = managers.AddComponent<MusicManager>();
        music.musicSource = Obj("MusicSource", managers.transform).AddComponent<AudioSource>();
        music.soundSource = Obj("SoundSource", managers.transform).AddComponent<AudioSource>();
        music.buttonClickClip = Asset<AudioClip>("ButtonClick");
        var girls = managers.AddComponent<GirlManager>();
        girls.choosedGirlName = "Anna";
        // Each unlock array has four flags, one per piece that Parts builds of each kind, and all
        // start false. Every outfit index below lies in 0 to 3, the same range.
        girls.bodyUnlockedIndexes = new bool[4];
        girls.shortsUnlockedIndexes = new bool[4];
        girls.shoeUnlockedIndexes = new bool[4];
        girls.coolGirlOutfitIndexes = new[] { 1, 1, 1 };
        girls.fashionGirlOutfitIndexes = new[] { 2, 2, 2 };
        girls.geekGirlOutfitIndexes = new[] { 3, 3, 3 };
        girls.successGirlOutfitIndexes = new[] { 0, 3, 1 };
        var boyfriends = managers.AddComponent<BoyfriendsManager>();
        boyfriends.choosedBoyfriendName = "Sebastian";
        boyfriends.sebastianOutfitIndexes = new[] { 0, 0, 0 };
        boyfriends.chrisOutfitIndexes = new[] { 1, 1, 1 };
        boyfriends.owenOutfitIndexes = new[] { 2, 2, 2 };
        boyfriends.calebOutfitIndexes = new[] { 3, 3, 3 };
        // Kept as variables because the lists and screens built below are assigned onto them.
        var progress = managers.AddComponent<GameProgressManager>();
        var cutScenes = managers.AddComponent<CutScenesManager>();
        var miniGames = managers.AddComponent<MiniGamesManager>();
        var menu = managers.AddComponent<MenuManager>();
        var popUps = managers.AddComponent<PopUpManager>();

        // Entry turns its percent argument into the two show flags: 50, 100, or 0 for neither.
        // Example: the third entry gets neededLevel 2, showAt50PercentLove true, playAfter
        // miniGame and playAfterMiniGameIndex 1.
        cutScenes.cutScenesList = new[]
        {
            Entry(CutScenePrefab("Halfway1"), 1, 50, MenuStates.home),
            Entry(CutScenePrefab("Full2"), 2, 100, MenuStates.home, CutScene.EnableHomeObject.BOY),
            Entry(CutScenePrefab("Halfway2"), 2, 50, MenuStates.miniGame, miniGame: 1),
            Entry(CutScenePrefab("Full3"), 3, 100, MenuStates.home, CutScene.EnableHomeObject.DOG),
            Entry(CutScenePrefab("FirstCutScene"), 1, 0, MenuStates.miniGame),
            Entry(CutScenePrefab("Halfway3"), 3, 50, MenuStates.home, CutScene.EnableHomeObject.BABY),
            Entry(FailureCutScene(), -1, 0, MenuStates.home),
        };
        // Index 6 is the failure entry, the last in the array above. Reordering that array without
        // updating this index would flag the wrong cut scene.
        cutScenes.cutScenesList[6].isFailureCutscene = true;
        // Four mini-games, cast to MiniGameType in declaration order (0 kiss, 1 dance, 2 cook, 3
        // dress), and only 0 and 1 start unlocked. Example: i = 2 gives prefab MiniGame2, type
        // cook, and the keys minigame.2.title and minigame.2.tutorial. MiniGamesManager.Init later
        // treats these unlocked flags as the defaults.
        miniGames.miniGamesList = Enumerable.Range(0, 4).Select(i => new MiniGame
        {
            index = i,
            miniGamePrefab = MiniGamePrefab("MiniGame" + i),
            miniGameType = (MiniGamesManager.MiniGameType)i,
            miniGameUnlocked = i < 2,
            titleTranslationID = "minigame." + i + ".title",
            tutorialTranslationID = "minigame." + i + ".tutorial",
        }).ToArray();
        // The first entry is chosen by default, so the choice is never null before the player
        // picks one.
        miniGames.choosedMiniGame = miniGames.miniGamesList[0];

        // Screen stores each screen at its MenuStates value, so every menu state built here must
        // have a value below 6.
        menu.states = new GameObject[6];
        // Sized to the enum so every PopUpStates value has a slot. Values with no popup built,
        // such as none, keep a null slot.
        popUps.popUps = new GameObject[Enum.GetValues(typeof(PopUpStates)).Length];
        popUps.randomEventPopUps = new[] { PopUpStates.dinner, PopUpStates.film, PopUpStates.gift, PopUpStates.invite,
            PopUpStates.flower, PopUpStates.goingOutside, PopUpStates.broke, PopUpStates.randomMiniGame, PopUpStates.sms };
        BuildTitle(menu, canvas.transform);
        BuildHome(menu, progress, canvas.transform);
        // The going-out screen gets one home button and one button per outing popup, all as
        // children of the screen.
        var goingOut = Screen<CommonState>(menu, MenuStates.goingOut, canvas.transform);
        Buttons(goingOut, Menu(MenuStates.home, Button("Home", goingOut.transform)),
            Pop(PopUpStates.dinner, Button("Dinner", goingOut.transform)), Pop(PopUpStates.film, Button("Film", goingOut.transform)),
            Pop(PopUpStates.gift, Button("Gift", goingOut.transform)), Pop(PopUpStates.invite, Button("Invite", goingOut.transform)),
            Pop(PopUpStates.flower, Button("Flower", goingOut.transform)), Pop(PopUpStates.goingOutside, Button("GoingOutside", goingOut.transform)),
            Pop(PopUpStates.broke, Button("Broke", goingOut.transform)), Pop(PopUpStates.makeup, Button("Makeup", goingOut.transform)));
        var chooseBoy = Screen<CommonState>(menu, MenuStates.chooseBoy, canvas.transform);
        Buttons(chooseBoy, Menu(MenuStates.home, Button("Home", chooseBoy.transform)), Pop(PopUpStates.whatsYourName, Button("Name", chooseBoy.transform)));
        // One boy figure per BoyfriendType, each set to show that type's outfit instead of the
        // chosen boyfriend's.
        foreach (SetBoyfriendOutfit.BoyfriendType type in Enum.GetValues(typeof(SetBoyfriendOutfit.BoyfriendType)))
        {
            var boy = Boy(type.ToString(), chooseBoy.transform);
            boy.overrideBoyfriendOutfit = true;
            boy.boyfriendTypeToOverride = type;
        }
        // The cut-scene screen has no buttons, so Buttons gives it two empty arrays instead of
        // null.
        Buttons(Screen<CommonState>(menu, MenuStates.cutScene, canvas.transform));
        var miniGameScreen = Screen<MiniGameState>(menu, MenuStates.miniGame, canvas.transform);
        Buttons(miniGameScreen, Menu(MenuStates.home, Button("Home", miniGameScreen.transform)));
        BuildPopUps(popUps, canvas.transform);

        // Activating the root now runs every manager's Awake together, including ModelManager's,
        // which creates its modules.
        managers.SetActive(true);
        canvas.SetActive(true);
        // The model manager goes first so its modules are notified before any other manager
        // initialises. GetComponents returns the managers in the order they were added above, and
        // the filter keeps the model manager from being initialised twice.
        modelManager.Init();
        foreach (var manager in managers.GetComponents<Manager>().Where(m => m != modelManager))
        {
            manager.Init();
        }
        // Every screen was built inactive, so this call is what first shows one.
        menu.GoToStateNo((int)MenuStates.title);
    }

    private static void BuildTitle(MenuManager menu, Transform canvas)
    {
        var title = Screen<TitleScreenState>(menu, MenuStates.title, canvas);
        // The backgrounds, background image, logos and logo image are assigned before Fill, so
        // Fill only creates children for the title state's fields that are still null.
        title.randomBackgroundSprite = new[] { Asset<Sprite>("BackgroundBeach"), Asset<Sprite>("BackgroundCity"), Asset<Sprite>("BackgroundPark") };
        title.background = Ui("Background", title.transform).AddComponent<Image>();
        title.logoAndroid = Asset<Sprite>("LogoAndroid");
        title.logoIOS = Asset<Sprite>("LogoIOS");
        title.logo = Ui("Logo", title.transform).AddComponent<Image>();
        Fill(title);
        Buttons(title, Menu(MenuStates.home, Button("Play", title.transform)), Pop(PopUpStates.settings, Button("Settings", title.transform)));
    }

    private static void BuildHome(MenuManager menu, GameProgressManager progress, Transform canvas)
    {
        var home = Screen<HomeState>(menu, MenuStates.home, canvas);
        home.playClipAtStart = Asset<AudioClip>("HomeMusic");
        // The Slider, its Animator and HomeLoveSlider share this one object. The particle
        // attractor below reuses its Animator and transform, and the love-slider popup button is
        // later added to it too.
        var slider = Ui("LoveSlider", home.transform);
        slider.AddComponent<Slider>();
        slider.AddComponent<Animator>();
        home.loveSlider = slider.AddComponent<HomeLoveSlider>();
        var particles = Ui("LoveParticles", home.transform);
        particles.AddComponent<ParticleSystem>();
        home.addLoveParticles = particles.AddComponent<LoveParticleAttractor>();
        home.addLoveParticles.sliderAnimator = slider.GetComponent<Animator>();
        // Set reaches these fields by name through reflection, whatever their visibility.
        Set(home.addLoveParticles, "_attractorTransform", slider.transform);
        Set(home.addLoveParticles, "_particleSystem", particles.GetComponent<ParticleSystem>());
        home.decreaseLoveParticles = Ui("DecreaseLoveParticles", home.transform).AddComponent<ParticleSystem>();
        // The developer buttons are children of one DevSettings object, so toggling that object
        // shows or hides them all.
        home.devSettings = Ui("DevSettings", home.transform);
        home.devTestRandomEvent = Button("DevTestRandomEvent", home.devSettings.transform);
        home.devAddLove = Button("DevAddLove", home.devSettings.transform);
        home.devUnlockMiniGames = Button("DevUnlockMiniGames", home.devSettings.transform);
        home.devUnlockClothes = Button("DevUnlockClothes", home.devSettings.transform);
        // Runs after the fields above are set, so it adds children only for the home state's
        // remaining null fields.
        Fill(home);
        Text("Level", home.transform, "").gameObject.AddComponent<SetCurrentLevel>();
        var globalLove = Ui("GlobalLove", home.transform);
        globalLove.AddComponent<Slider>();
        globalLove.AddComponent<SetGlobalLoveProgress>();
        // GameProgressManager is given four home variants, all children of the home screen. The
        // boyfriend figure below is placed under homeBoy.
        progress.homeSingle = Ui("HomeSingle", home.transform);
        progress.homeBoy = Ui("HomeBoy", home.transform);
        progress.homeDog = Ui("HomeDog", home.transform);
        progress.homeBaby = Ui("HomeBaby", home.transform);
        var boyfriend = Boy("Boyfriend", progress.homeBoy.transform);
        var sorting = boyfriend.gameObject.AddComponent<ChangeSortingLayerRecursively>();
        // The true argument includes inactive objects. Every piece Parts builds starts inactive,
        // so without it the array would be empty. Here it finds 16 renderers, four each of head,
        // body, shorts and shoes.
        sorting.spriteRenderers = boyfriend.GetComponentsInChildren<SpriteRenderer>(true);
        Girl("Girl", home.transform);
        var unlock = Button("UnlockOutfit", home.transform);
        // The shared unlock button starts hidden. Every outfit button below keeps a reference to
        // it, and it opens the unlockClothes popup.
        unlock.gameObject.SetActive(false);
        // One outfit button per ChangeOutfit value, named after that value.
        foreach (ChangeOutfitButton.ChangeOutfit action in Enum.GetValues(typeof(ChangeOutfitButton.ChangeOutfit)))
        {
            var outfitButton = Button(action.ToString(), home.transform).gameObject.AddComponent<ChangeOutfitButton>();
            outfitButton.buttonAction = action;
            outfitButton.unlockButton = unlock;
        }
        Buttons(home, Menu(MenuStates.title, Button("Title", home.transform)), Pop(PopUpStates.settings, Button("Settings", home.transform)),
            Pop(PopUpStates.changeYourName, Button("ChangeName", home.transform)), Pop(PopUpStates.unlockClothes, unlock),
            Pop(PopUpStates.loveSlider, slider.AddComponent<Button>()), Pop(PopUpStates.sms, Button("Messages", home.transform)));
    }

    private static void BuildPopUps(PopUpManager popUps, Transform canvas)
    {
        // Settings gets translated labels, two sprite toggles and previous/next language buttons.
        // Close maps to PopUpStates.none, which clears the popup.
        var settings = PopUp<SettingsState>(popUps, PopUpStates.settings, canvas);
        Translated("SettingsTitle", settings.transform, "settings.title");
        Translated("Language", settings.transform, "settings.language");
        settings.soundButton = Toggle("Sound", settings.transform);
        settings.musicButton = Toggle("Music", settings.transform);
        Button("PrevLanguage", settings.transform).gameObject.AddComponent<ChangeLanguageButton>().buttonAction = ChangeLanguageButton.ButtonAction.PREV_LANGUAGE;
        Button("NextLanguage", settings.transform).gameObject.AddComponent<ChangeLanguageButton>().buttonAction = ChangeLanguageButton.ButtonAction.NEXT_LANGUAGE;
        Fill(settings);
        Buttons(settings, Pop(PopUpStates.none, Button("Close", settings.transform)));

        var support = PopUp<SupportState>(popUps, PopUpStates.support, canvas);
        support.sendButton = Button("Send", support.transform);
        support.textField = Text("SupportText", support.transform, "");
        Buttons(support, Pop(PopUpStates.none, Button("Close", support.transform)));
        var rateUs = PopUp<RateUsState>(popUps, PopUpStates.rateUs, canvas);
        // Star1 to Star5 are appended in order, so list index 0 is Star1. Each star has a hidden
        // Lit image child, and Fill runs only after all of them exist.
        foreach (var i in Enumerable.Range(1, 5))
        {
            var star = Button("Star" + i, rateUs.transform);
            Ui("Lit", star.transform).AddComponent<Image>().gameObject.SetActive(false);
            rateUs.starsButton.Add(star);
        }
        Fill(rateUs);
        Buttons(rateUs, Pop(PopUpStates.none, Button("Close", rateUs.transform)));

        // Both name popups use the same layout through NamePopUp.
        NamePopUp(PopUp<WhatsYourNameState>(popUps, PopUpStates.whatsYourName, canvas));
        NamePopUp(PopUp<ChangeYourNameState>(popUps, PopUpStates.changeYourName, canvas));

        var makeup = PopUp<MakeupState>(popUps, PopUpStates.makeup, canvas);
        makeup.overlayWaitingGameObject = Ui("Overlay", makeup.transform);
        makeup.overlayWaitingGameObject.SetActive(false);
        Fill(makeup);

        var levelUp = PopUp<LevelUpState>(popUps, PopUpStates.levelUp, canvas);
        levelUp.titleTranslateText = Translated("Title", levelUp.transform, "levelup.title");
        levelUp.descriptionTranslateText = Translated("Description", levelUp.transform, "levelup.description");
        var level = Ui("LevelUpLevel", levelUp.transform).AddComponent<UpdateCurrentLevel>();
        Text("LevelText", level.transform, "");
        level.loveParticles = Ui("LevelParticles", level.transform).AddComponent<ParticleSystem>();
        // Fill must come before the next line, because okButton is read there and Fill creates it
        // if it is still null. Reading it earlier could give the close entry a null button.
        Fill(levelUp);
        Buttons(levelUp, Pop(PopUpStates.none, levelUp.okButton));
        // TitledPopUp builds both keys from the last argument, for example loveslider.title and
        // loveslider.description.
        TitledPopUp<LoveSliderState>(popUps, PopUpStates.loveSlider, canvas, "loveslider");
        TitledPopUp<GotBoyfriendState>(popUps, PopUpStates.gotBoyfriend, canvas, "gotboyfriend");
        var changeClothes = PopUp<ChangeClothesState>(popUps, PopUpStates.changeClothes, canvas);
        changeClothes.descriptionTranslateText = Translated("Description", changeClothes.transform, "changeclothes.description");
        // Change clothes has two exits: GoOut switches the menu to goingOut, while Close only
        // clears the popup.
        Buttons(changeClothes, Menu(MenuStates.goingOut, Button("GoOut", changeClothes.transform)), Pop(PopUpStates.none, Button("Close", changeClothes.transform)));
        var tutorial = PopUp<CommonState>(popUps, PopUpStates.tutorial, canvas);
        Buttons(tutorial, Pop(PopUpStates.none, Button("Close", tutorial.transform)));
        var thanks = PopUp<ThanksForRatingState>(popUps, PopUpStates.thanksForRating, canvas);
        Buttons(thanks, Pop(PopUpStates.none, Button("Close", thanks.transform)));
        var unlockClothes = PopUp<UnlockClothesState>(popUps, PopUpStates.unlockClothes, canvas);
        Buttons(unlockClothes, Pop(PopUpStates.none, Button("Close", unlockClothes.transform)));
        var randomMiniGame = PopUp<RandomMiniGameState>(popUps, PopUpStates.randomMiniGame, canvas);
        Fill(randomMiniGame);
        Buttons(randomMiniGame, Pop(PopUpStates.none, Button("Close", randomMiniGame.transform)));
        var sms = PopUp<SMSState>(popUps, PopUpStates.sms, canvas);
        Buttons(sms, Pop(PopUpStates.none, Button("Close", sms.transform)));

        // Each date popup gets its own new cut-scene prefab, separate from the ones in
        // cutScenesList. Invite passes null instead.
        Date<DinnerState>(popUps, PopUpStates.dinner, canvas, "DinnerDate");
        Date<FilmState>(popUps, PopUpStates.film, canvas, "FilmDate");
        Date<GiftState>(popUps, PopUpStates.gift, canvas, "GiftDate");
        Date<InviteState>(popUps, PopUpStates.invite, canvas, null);
        Date<FlowerState>(popUps, PopUpStates.flower, canvas, "FlowerDate");
        Date<GoingOutsideState>(popUps, PopUpStates.goingOutside, canvas, "OutsideDate");
        Date<BrokeState>(popUps, PopUpStates.broke, canvas, "BrokeDate");
    }

    /// <summary>
    /// A name popup: its OK button dims and blocks taps through a canvas group, and closes the popup.
    /// </summary>
    private static void NamePopUp(CommonState state)
    {
        var ok = Button("Ok", state.transform);
        // Adds the CanvasGroup the OK button's dimming relies on.
        ok.gameObject.AddComponent<CanvasGroup>();
        // Set resolves the field on the runtime type, so every state passed in must have an
        // okButton field.
        Set(state, "okButton", ok);
        // Runs after okButton is set, so Fill makes no second Ok child.
        Fill(state);
        Buttons(state, Pop(PopUpStates.none, ok));
    }

    private static Button Toggle(string name, Transform parent)
    {
        var toggle = Button(name, parent).gameObject.AddComponent<CustomToggle>();
        // Sprite names come from the button name: Sound gives SoundOn and SoundOff.
        toggle.onSprite = Asset<Sprite>(name + "On");
        toggle.offSprite = Asset<Sprite>(name + "Off");
        // Returns the Button on the same object as the CustomToggle, so callers keep a
        // Button-typed reference.
        return toggle.GetComponent<Button>();
    }

    private static void TitledPopUp<T>(PopUpManager popUps, PopUpStates state, Transform canvas, string key) where T : CommonState
    {
        var popUp = PopUp<T>(popUps, state, canvas);
        // Both fields are set by name, so the popup type passed in must have titleTranslateText
        // and descriptionTranslateText fields.
        Set(popUp, "titleTranslateText", Translated("Title", popUp.transform, key + ".title"));
        Set(popUp, "descriptionTranslateText", Translated("Description", popUp.transform, key + ".description"));
        Buttons(popUp, Pop(PopUpStates.none, Button("Close", popUp.transform)));
    }

    private static void Date<T>(PopUpManager popUps, PopUpStates state, Transform canvas, string cutScene) where T : CommonState
    {
        var popUp = PopUp<T>(popUps, state, canvas);
        // A null name stores null without building a prefab. Fill afterwards skips fields ending
        // in Prefab, so that null is kept.
        Set(popUp, "cutScenePrefab", cutScene == null ? null : CutScenePrefab(cutScene));
        Fill(popUp);
        Buttons(popUp, Pop(PopUpStates.none, Button("Close", popUp.transform)));
    }

    private static CutScene Entry(GameObject prefab, int level, int percent, MenuStates after,
        CutScene.EnableHomeObject enable = CutScene.EnableHomeObject.NONE, int miniGame = 0)
    {
        // Any percent other than 50 or 100 sets neither flag, as the 0 entries do. dialogueConfig
        // starts as an empty array, not null.
        return new CutScene
        {
            cutScenePrefab = prefab,
            neededLevel = level,
            showAt50PercentLove = percent == 50,
            showAt100PercentLove = percent == 100,
            playAfter = after,
            enableObject = enable,
            playAfterMiniGameIndex = miniGame,
            dialogueConfig = new CutScene.DialogueConfig[0],
        };
    }

    /// <summary>
    /// A cutscene: the girl and the boy dressed by the managers, their bubbles, the captions and an
    /// animator prefab its FSM can spawn (NAME + "Hearts").
    /// </summary>
    private static GameObject CutScenePrefab(string name)
    {
        // The root is parented to the inactive prefab store, like every template.
        var root = Ui(name, prefabs);
        var controller = root.AddComponent<CutSceneController>();
        root.AddComponent<PlayMakerFSM>();
        root.AddComponent<InjectPrefabAdvanced>();
        controller.playClipAtStart = Asset<AudioClip>("DateMusic");
        Girl("Girl", root.transform);
        Boy("Boy", root.transform);
        controller.girlDialogueAnimator = Ui("GirlBubble", root.transform).AddComponent<Animator>();
        controller.girlDialogueText = Text("GirlText", controller.girlDialogueAnimator.transform, "");
        controller.boyDialogueAnimator = Ui("BoyBubble", root.transform).AddComponent<Animator>();
        controller.boyDialogueText = Text("BoyText", controller.boyDialogueAnimator.transform, "");
        controller.blackBGText = Text("BlackBG", root.transform, "");
        controller.whiteBGText = Text("WhiteBG", root.transform, "");
        // The Hearts object is a sibling under the prefab root, not a child of this cut scene.
        // Each call adds one, so every date and the failure scene get their own.
        Obj(name + "Hearts", prefabs).AddComponent<Animator>().gameObject.AddComponent<CutSceneAnimator>();
        return root;
    }

    private static GameObject FailureCutScene()
    {
        // Starts from the ordinary cut-scene layout, so it also gets the figures, bubbles,
        // captions and a FailureHearts object, then adds the failure screen inside it.
        var root = CutScenePrefab("Failure");
        var screen = Ui("FailureScreen", root.transform).AddComponent<FailureController>();
        screen.failureAnimator = screen.gameObject.AddComponent<Animator>();
        screen.failureTitleText = Text("FailureTitle", screen.transform, "");
        screen.failureDescriptionText = Text("FailureDescription", screen.transform, "");
        screen.homeButton = Button("Home", screen.transform);
        screen.playAgainButton = Button("PlayAgain", screen.transform);
        return root;
    }

    private static MiniGameController MiniGamePrefab(string name)
    {
        var root = Ui(name, prefabs);
        var controller = root.AddComponent<MiniGameController>();
        // The play itself is not in the game's code: the copy goes home after its seconds.
        var after = root.AddComponent<GoToStateAfter>();
        after.goToState = MenuStates.home;
        after.startAfter = 10;
        // GetComponent here returns the inner figure's animator, not the rig's, since Girl and Boy
        // return the component on the inner object.
        controller.girlAnimator = Girl("Girl", root.transform).GetComponent<Animator>();
        controller.boyfriendAnimator = Boy("Boy", root.transform).GetComponent<Animator>();
        // The intro has the same bubble and caption layout as a cut scene, nested under its own
        // Intro object.
        var intro = Ui("Intro", root.transform).AddComponent<IntroController>();
        intro.girlDialogueAnimator = Ui("GirlBubble", intro.transform).AddComponent<Animator>();
        intro.girlDialogueText = Text("GirlText", intro.girlDialogueAnimator.transform, "");
        intro.boyDialogueAnimator = Ui("BoyBubble", intro.transform).AddComponent<Animator>();
        intro.boyDialogueText = Text("BoyText", intro.boyDialogueAnimator.transform, "");
        intro.blackBGText = Text("BlackBG", intro.transform, "");
        intro.whiteBGText = Text("WhiteBG", intro.transform, "");
        return controller;
    }

    /// <summary>
    /// A girl figure: its rig (talk animator) holding the figure (face animator) with four heads and
    /// four of each outfit part.
    /// </summary>
    private static SetGirlOutfit Girl(string name, Transform parent)
    {
        // The rig object is created first with its Animator, and the figure is made its child. The
        // component returned sits on the inner figure.
        var figure = Obj(name, Obj(name + "Rig", parent).AddComponent<Animator>().transform).AddComponent<SetGirlOutfit>();
        figure.gameObject.AddComponent<Animator>();
        figure.heads = Parts(figure.transform, "Head");
        // Each piece fills one slot of its part struct (body, pelvis or right foot), and the
        // struct's other slots stay unset.
        figure.bodyParts = Parts(figure.transform, "Body").Select(p => new SetGirlOutfit.BodyParts { body = p }).ToArray();
        figure.shortsParts = Parts(figure.transform, "Shorts").Select(p => new SetGirlOutfit.ShortsParts { pelvis = p }).ToArray();
        figure.shoesParts = Parts(figure.transform, "Shoes").Select(p => new SetGirlOutfit.ShoesParts { rightFoot = p }).ToArray();
        return figure;
    }

    private static SetBoyfriendOutfit Boy(string name, Transform parent)
    {
        var figure = Obj(name, Obj(name + "Rig", parent).AddComponent<Animator>().transform).AddComponent<SetBoyfriendOutfit>();
        figure.gameObject.AddComponent<Animator>();
        figure.heads = Parts(figure.transform, "Head");
        // additionalHeads is an empty array, so code reading it sees no extra heads instead of
        // null.
        figure.additionalHeads = new GameObject[0];
        figure.bodyParts = Parts(figure.transform, "Body").Select(p => new SetBoyfriendOutfit.BodyParts { body = p }).ToArray();
        figure.shortsParts = Parts(figure.transform, "Shorts").Select(p => new SetBoyfriendOutfit.ShortsParts { pelvis = p }).ToArray();
        figure.shoesParts = Parts(figure.transform, "Shoes").Select(p => new SetBoyfriendOutfit.ShoesParts { rightFoot = p }).ToArray();
        return figure;
    }

    private static GameObject[] Parts(Transform figure, string part)
    {
        // Always four pieces, named part0 to part3 (Head0 to Head3, for example), each with a
        // SpriteRenderer and each inactive.
        return Enumerable.Range(0, 4).Select(i =>
        {
            var piece = Obj(part + i, figure);
            piece.AddComponent<SpriteRenderer>();
            piece.SetActive(false);
            return piece;
        }).ToArray();
    }

    private static T Screen<T>(MenuManager menu, MenuStates state, Transform canvas) where T : Component
    {
        // Example: goingOut becomes GoingOut. The object starts inactive and replaces any earlier
        // screen stored for the same state.
        var screen = Ui(Capitalized(state.ToString()), canvas);
        screen.SetActive(false);
        menu.states[(int)state] = screen;
        return screen.AddComponent<T>();
    }

    private static T PopUp<T>(PopUpManager popUps, PopUpStates state, Transform canvas) where T : Component
    {
        // Example: whatsYourName becomes WhatsYourNamePopUp, stored at that state's index.
        var popUp = Ui(Capitalized(state.ToString()) + "PopUp", canvas);
        popUp.SetActive(false);
        popUps.popUps[(int)state] = popUp;
        return popUp.AddComponent<T>();
    }

    private static string Capitalized(string name)
    {
        // Upper-cases only the first character and leaves the rest as is. An empty string throws,
        // because name[0] does not exist.
        return char.ToUpperInvariant(name[0]) + name.Substring(1);
    }

    private static object Menu(MenuStates state, Button button)
    {
        // Returned as object so Buttons can take menu and popup descriptors mixed in one argument
        // list.
        return new CommonState.MenuButtonController { goToState = state, buttonToClick = button };
    }

    private static object Pop(PopUpStates state, Button button)
    {
        return new CommonState.PopUpButtonController { goToState = state, buttonToClick = button };
    }

    private static void Buttons(CommonState state, params object[] buttons)
    {
        // OfType keeps each kind in argument order. With no arguments both arrays become empty,
        // not null.
        state.menuButtons = buttons.OfType<CommonState.MenuButtonController>().ToArray();
        state.popUpButtons = buttons.OfType<CommonState.PopUpButtonController>().ToArray();
    }

    /// <summary>
    /// Gives each unset Button, text, GameObject and Animator field of the component a child object
    /// named after the field ("yesButton" becomes the button "Yes"). Unset arrays of buttons are left
    /// out, and so are the menu and popup buttons, which Buttons sets, and prefabs, which are no child.
    /// </summary>
    private static void Fill(Component component)
    {
        // GetFields sees only public fields, so non-public ones must be assigned with Set.
        // Value-type fields never read as null, so Fill skips them.
        foreach (var field in component.GetType().GetFields().Where(f => f.GetValue(component) == null && !f.Name.EndsWith("Prefab")))
        {
            // Example: okButton becomes Ok and overlayWaitingGameObject becomes OverlayWaiting.
            // Field types not listed below get nothing.
            string name = Capitalized(field.Name.Replace("Button", "").Replace("GameObject", ""));
            if (field.FieldType == typeof(Button))
            {
                field.SetValue(component, Button(name, component.transform));
            }
            else if (field.FieldType == typeof(TMP_Text) || field.FieldType == typeof(TextMeshProUGUI))
            {
                field.SetValue(component, Text(name, component.transform, ""));
            }
            else if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(component, Ui(name, component.transform));
            }
            else if (field.FieldType == typeof(Animator))
            {
                field.SetValue(component, Ui(name, component.transform).AddComponent<Animator>());
            }
        }
        // Sets empty arrays only if Buttons has not run yet. A later Buttons call replaces them.
        if (component is CommonState state && state.menuButtons == null)
        {
            Buttons(state);
        }
    }

    private static void Set(object target, string field, object value)
    {
        // Searches instance fields of any visibility on the runtime type. A name that isn't found
        // makes GetField return null, and the SetValue call then throws.
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
            | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// A button as the game's buttons are: an image, the click animation and sound.
    /// </summary>
    private static Button Button(string name, Transform parent)
    {
        var button = Ui(name, parent);
        button.AddComponent<Image>();
        button.AddComponent<Animator>();
        // Only the Button component is returned; callers reach the object and its other components
        // through it.
        var component = button.AddComponent<Button>();
        button.AddComponent<CommonButton>();
        return component;
    }

    private static TextMeshProUGUI Text(string name, Transform parent, string text)
    {
        var component = Ui(name, parent).AddComponent<TextMeshProUGUI>();
        component.text = text;
        return component;
    }

    private static TranslateTextTMPro Translated(string name, Transform parent, string key)
    {
        // Creates an empty text object and adds TranslateTextTMPro with the key.
        var translated = Text(name, parent, "").gameObject.AddComponent<TranslateTextTMPro>();
        translated.translationKey = key;
        return translated;
    }

    private static GameObject Ui(string name, Transform parent)
    {
        // Canvas children need a RectTransform. Passing false to SetParent keeps the local
        // position, rotation and scale as created, and a null parent leaves the object at the
        // scene root.
        var gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.transform.SetParent(parent, false);
        return gameObject;
    }

    private static GameObject Obj(string name, Transform parent)
    {
        // Like Ui but with a plain Transform, used off the canvas layout for audio sources,
        // figures and their parts.
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent, false);
        return gameObject;
    }

    private static T Asset<T>(string name) where T : Object, new()
    {
        // Creates an object of the type with only its name set. The new() constraint limits T to
        // types with a public parameterless constructor.
        return new T { name = name };
    }
}
