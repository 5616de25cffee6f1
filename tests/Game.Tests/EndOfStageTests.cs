/*
 * Plays stages through the Visitor data layer and the frame stack, then checks the loss screen,
 * the relive offer, resume and settlement buttons, the settings panel and the sound observers.
 * Begin resets the process, the Android stub, the preferences and the record, loads a level and
 * ends any stage left running. Ui builds the frame director, the indexers and the prefabs that
 * frames instantiate, registered through Resources.Place. Tests call Begin, then Ui, then
 * PlayStage in that order, and Lose does the same before ending the stage. The on and off lists
 * record frame names as the director turns frames on and off, so tests can assert the path taken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataCentral;
using UnityEngine;
using Xunit;

// The end of a stage: the loss screen and its buffs, the relive offer, resume and the settlement
// buttons, the settings panel and the sound followers, on objects as the scenes hold them.
public class EndOfStageTests
{
    /// <summary>
    /// Filled by the director callbacks set in Ui. xUnit makes a new instance for each test, so
    /// both lists start empty.
    /// </summary>
    readonly List<string> on = new List<string>(), off = new List<string>();
    /// <summary>
    /// Set by Ui; tests push and pop frames on it directly.
    /// </summary>
    FrameDirector director;
    /// <summary>
    /// The GUI root; alert and gift panels appear as its children, which tests find by name.
    /// </summary>
    GameObject uiRoot;

    // A fresh scene of the level on a clean record and clean preferences, no stage running.
    static void Begin(string level = "Game")
    {
        TestHost.NewProcess(); AndroidActivity.Reset(); PlayerPrefs.Reload(); PlayerPrefs.DeleteAll();
        // Eleven 0.02 s frames after the load, the same wait the tests use after each level
        // change.
        Application.LoadLevel(level); Frames(11);
        new GameObject("Iap").AddComponent<Iap>();
        Visitor.start(); Visitor.clear(); Visitor.StageInfo.OnUpdate(0.01f);
        // A stage still running from an earlier test is quit first, so the record reset and
        // PlayStage start from Waiting.
        if (Visitor.StageInfo.Status != GameStatus.Waiting) Visitor.StageInfo.QuitGame(null);
        Visitor.request(VisitEvent.ResetRecord, null);
        // These static flags outlive a test, so each is set to a known value here.
        PublicStaticManage.isPaying = PublicStaticManage.isPaySucceeded = PublicStaticManage.IsShowJoystickHelp = PublicStaticManage.isDemoVersion = false;
        PublicStaticManage.isAndroidPay = true;
    }

    /// <summary>
    /// A button counts as live while its BoxCollider is enabled.
    /// </summary>
    static bool Live(GameObject button) => button.GetComponent<BoxCollider>().enabled;
    /// <summary>
    /// Each frame is a fixed 0.02 s step.
    /// </summary>
    static void Frames(int n) { for (int i = 0; i < n; i++) PlayerLoop.Step(0.02f); }
    static void Click(Component c) => c.SendMessage("OnClick");
    static void Click(GameObject g) => g.SendMessage("OnClick");
    /// <summary>
    /// GetComponentsInChildren returns the component's own transform first, so Skip(1) leaves only
    /// the names of the descendants.
    /// </summary>
    static string[] Children(Component c) => c.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name).ToArray();
    /// <summary>
    /// The parent is set before the active flag, so an object made under an inactive parent stays
    /// inactive in the hierarchy.
    /// </summary>
    static GameObject Go(string name, Transform parent = null, bool active = true)
    { var g = new GameObject(name); g.transform.parent = parent; g.SetActive(active); return g; }
    static T Add<T>(string name, Transform parent = null) where T : Component => Go(name, parent).AddComponent<T>();
    /// <summary>
    /// Gets a collider so tests can check whether the checkbox is locked.
    /// </summary>
    static UICheckbox Box(string name, Transform parent) { var b = Add<UICheckbox>(name, parent); b.gameObject.AddComponent<BoxCollider>(); return b; }
    static TabController Tabs(Transform parent)
    {
        // Inactive until every tab has startsChecked and its radio root set. Activating it then
        // lets TabController and the three checkboxes start with those values.
        var g = Go("Tabs", parent, false);
        var tabs = g.AddComponent<TabController>();
        tabs.tabList = Enumerable.Range(0, 3).Select(i => Box("Tab" + i, g.transform)).ToList();
        tabs.tabList.ForEach(t => { t.startsChecked = false; t.radioButtonRoot = g.transform; });
        g.SetActive(true);
        return tabs;
    }

    // A stage played through the data layer: started, and entered on its first tick.
    static void PlayStage() { Visitor.StageInfo.StartGame(0, null); Visitor.StageInfo.OnUpdate(0.1f); }

    // Wins n stages, every enemy removed as soon as it comes.
    internal static void WinStages(int n)
    {
        // Each enemy is removed as soon as the EnemyCreated event names its index, so the stage
        // can only end in a win.
        Visitor.on(VisitEvent.EnemyCreated, e => Visitor.StageInfo.GetEnemy((int)e["enemyindex"]).Remove(true, null));
        for (int i = 0; i < n; i++)
        {
            Visitor.StageInfo.StartGame(0, null);
            // One-second ticks, capped at 5000, so a stage that never ends cannot hang the test.
            for (int f = 0; f < 5000 && Visitor.StageInfo.Status == GameStatus.Running; f++) Visitor.StageInfo.OnUpdate(1f);
        }
        // Clearing the Visitor drops the handler, so later stages keep their enemies.
        Visitor.clear();
        // The stage counter must equal the number of wins.
        Assert.Equal(n, Visitor.Items.Stage);
    }

    // A prefab panel whose hide tween lets its frame go.
    static GameObject Panel(string name, Transform parent)
    { var t = Add<TweenScale>(name, parent); t.gameObject.AddComponent<UIPanel>(); t.tweenGroup = 1; t.duration = 0.1f; t.enabled = false; return t.gameObject; }

    // The frame stack over the HUD frame, the frame factory, the audio and UI roots, and the
    // prefabs of the lose frame, the shop and the alert.
    void Ui()
    {
        director = Add<FrameDirector>("-FrameDirector");
        director.initPanels = new[] { Add<UIPanel>("HUDPanel") };
        // Frame names are recorded through mName in order, giving the navigation path.
        director.OnFrameTurnOn = f => on.Add(f.mName); director.OnFrameTurnOff = f => off.Add(f.mName);
        Add<FrameIndexer>("-FrameIndexer").mFrameParents = Go("Frames").transform;
        Add<AudioIndexer>("-AudioIndexer");
        // The same object is both the hierarchy's GUI root and uiRoot here.
        Add<HierarchyManager>("-HierarchyManager").GUIroot = uiRoot = Go("UI Root");
        // The registered prefab is the PanelLose parent, with a hideable panel as its child.
        Resources.Place("Frame/PanelLose", Panel("Panel", Go("PanelLose").transform).transform.parent.gameObject);
        var shop = Go("Anchor-Shop-SMS");
        foreach (string n in new[] { "Panel-Clip-Shop", "Panel-LevelUp", "Panel-Clip-Charge" }) Panel(n, shop.transform);
        GameObject top = Panel("Panel-Top", shop.transform);
        // Switched off while tabList is set, so TabController starts with an empty list instead of
        // none.
        top.SetActive(false); top.AddComponent<TabController>().tabList = new List<UICheckbox>(); top.SetActive(true);
        Resources.Place("Frame/Anchor-Shop-SMS", shop);
        var alert = Go("Panel-Alert");
        Add<UILabel>("Message", alert.transform);
        foreach (string n in new[] { "DoubleYesButton", "DoubleCancelButton", "SingleYesButton" }) Add<UILabel>("Label", Go(n, alert.transform).transform);
        Resources.Place("UI/Share/Panel-Alert", alert);
        // One frame lets the new components start before a stage is played.
        Frames(1);
    }

    // The stage is lost with the tutorial at the given step; the lose frame comes up, then the screen.
    GameLoseManager Lose(int tutorialStep)
    {
        Begin(); Ui(); PlayStage();
        // Set before the loss, because the loss screen reads the tutorial step.
        Visitor.Items.TutorialStep = tutorialStep;
        // Refusing the relive ends the stage, returns it to Waiting and brings up the lose frame.
        Visitor.PlayerModel.CancelRelive(null);
        Assert.Equal(GameStatus.Waiting, Visitor.StageInfo.Status);
        Assert.Equal("loseFrame", on.Last());
        // Built inactive so every field is wired before GameLoseManager runs; activation and one
        // frame follow.
        var panel = Go("Lose", null, false);
        var lose = panel.AddComponent<GameLoseManager>();
        GameObject Button(string name) { var b = Go(name, panel.transform); b.AddComponent<BoxCollider>(); return b; }
        lose.ShopButton = Button("Shop"); lose.LevelUpButton = Button("LevelUp"); lose.PlayAgainButton = Button("PlayAgain"); lose.PubButton = Button("Pub");
        lose.Tutorial = Go("Tutorial", panel.transform);
        lose.heroTabController = Tabs(panel.transform);
        // Three rows, as many as the three hero buffs the test below compares them with.
        lose.loseItems = Enumerable.Range(0, 3).Select(i =>
        {
            var row = Add<LoseItemManager>("Row" + i, panel.transform);
            row.seal = Go("Seal", row.transform); row.unsealPrice = Add<UILabel>("Price", row.transform);
            row.description = Add<UILabel>("Text", row.transform); row.background = Add<UISprite>("Back", row.transform); row.checkmark = Add<UISprite>("Check", row.transform);
            return row;
        }).ToList();
        panel.SetActive(true); Frames(1);
        return lose;
    }

    [Fact]
    public void LossShowsBuffsLeadsToShopsAndPlaysAgainFree()
    {
        GameLoseManager lose = Lose(4);
        HeroBuff[] buffs = Visitor.StageInfo.HeroBuffs;
        // The prices and descriptions come from the stage's buffs, row by row.
        Assert.Equal(buffs.Select(b => b.ToneCoinCost.ToString()), lose.loseItems.Select(r => r.unsealPrice.text));
        Assert.Equal(buffs.Select(b => b.m_description), lose.loseItems.Select(r => r.description.text));
        Assert.All(lose.loseItems, r => Assert.Equal("BtnHero01_1", r.background.spriteName)); // hero 0
        foreach (GameObject button in new[] { lose.ShopButton, lose.LevelUpButton, lose.PubButton })
        {
            // Each button pushes its frame, and popping it returns to the lose frame, as the on
            // list shows.
            Click(button); Frames(10);
            director.PopFrame(); Frames(10); // that frame's back button
        }
        Assert.Equal(new[] { "loseFrame", "shopFrame", "loseFrame", "levelUpFrame", "loseFrame", "pubFrame" }, on);
        Click(lose.PlayAgainButton); // tab 0: buff -1, free
        // Tab 0 needs no payment, so the stage restarts at once.
        Assert.Equal(GameStatus.Running, Visitor.StageInfo.Status);
        Assert.Equal("pubFrame", off.Last());
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void PaidBuffsStartOnlyWhenPaidAndARefusedRetryAsksForDiamonds()
    {
        GameLoseManager lose = Lose(4);
        Click(lose.heroTabController.tabList[1]); // buff 4
        Click(lose.PlayAgainButton);
        // The paid buff sets the pay item and calls the SDK once through the Android stub.
        Assert.Equal(PayItemID.WineHero, PublicStaticManage.payItemId);
        Assert.Single(AndroidActivity.Calls, c => c.Method == "PaySdk");
        Assert.Equal(GameStatus.Waiting, Visitor.StageInfo.Status); // unpaid: nothing starts
        // The unpaid attempt leaves no pay in progress.
        Assert.False(PublicStaticManage.isPaying);
        Click(lose.heroTabController.tabList[2]); // buff 5
        // The stub answers the next pay as paid, so this retry starts the stage.
        AndroidActivity.AnswerNextPayPaid();
        Click(lose.PlayAgainButton);
        Assert.Equal(PayItemID.AccessoriesHero, PublicStaticManage.payItemId);
        Assert.Equal(GameStatus.Running, Visitor.StageInfo.Status);
        // The success flag is left false after the paid start.
        Assert.False(PublicStaticManage.isPaySucceeded);
        Assert.Equal("loseFrame", off.Last());
        Click(lose.heroTabController.tabList[0]);
        // The collider is switched off by hand to see the refusal turn it back on.
        lose.PlayAgainButton.GetComponent<BoxCollider>().enabled = false;
        Click(lose.PlayAgainButton); // the stage runs already: refused
        Assert.True(Live(lose.PlayAgainButton));
        // The alert instantiated under the UI root carries the message key.
        Assert.Equal("lblNeedDiamond", uiRoot.transform.Find("Panel-Alert(Clone)/Message").GetComponent<UILabel>().text);
    }

    [Fact]
    public void FirstLossPaysTheFirstUpgradeAndGuidesToIt()
    {
        GameLoseManager lose = Lose(0);
        // Losing at tutorial step 0 grants exactly the next-level cost of hero 0's first weapon.
        Assert.Equal(Visitor.Items.HeroWeaponItems(0)[0].NextLvCost, Visitor.Items.Gold);
        Assert.Equal(4, Visitor.Items.TutorialStep);
        // The tutorial guide is instantiated under the Tutorial object.
        Assert.Equal(new[] { "Tutorial_Pub(Clone)" }, Children(lose.Tutorial.transform));
        // Only LevelUp stays live, which steers the player to the upgrade.
        Assert.Equal(new[] { false, false, true }, new[] { lose.PlayAgainButton, lose.ShopButton, lose.LevelUpButton }.Select(Live));
    }

    [Fact]
    public void FirstStageOffersReliveOnceAndPauses()
    {
        Begin(); Ui();
        var cam = Go("Main Camera"); cam.tag = "MainCamera";
        cam.AddComponent<Camera>(); cam.AddComponent<MouseLook>(); cam.AddComponent<AccTest>();
        var hud = Go("HUD", null, false);
        // HUDController gets the collider as its only button. The HUD is switched on and off so
        // its setup runs before the stage, and it ends hidden.
        hud.AddComponent<HUDController>().m_Btns = new[] { hud.AddComponent<BoxCollider>() };
        hud.SetActive(true); hud.SetActive(false);
        Add<GameManager>("GameManager");
        PlayStage();
        var relive = Add<ReliveManage>("Relive");
        // Two frames let the relive offer start and pause the stage.
        Frames(2);
        Assert.Equal(new[] { "Tutorial_Pub(Clone)" }, Children(relive));
        Assert.Equal(GameStatus.Paused, Visitor.StageInfo.Status);
        // The pause also stops game time.
        Assert.Equal(0f, Time.timeScale);
        // A relive answers with a success key and restores full HP.
        Visitor.PlayerModel.Relive(r => Assert.True(r.ContainsKey("success")));
        Assert.Equal(Visitor.PlayerModel.MaxHP, Visitor.PlayerModel.HP);
        Visitor.PlayerModel.CancelRelive(null);
        // Refusing afterwards ends the stage the same way a loss does.
        Assert.Equal(GameStatus.Waiting, Visitor.StageInfo.Status);
        Assert.Equal("loseFrame", on.Last());
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Theory]
    [InlineData(3, true, "Panel-LevelGift-Joy(Clone)", null)]
    [InlineData(3, false, null, null)]
    [InlineData(11, true, null, null)]
    [InlineData(11, false, null, "Panel-UnlockLevel(Clone)")] // 11: ConstValue.LevelUnlockLimit
    public void LaterStagesOfferGiftOrUnlockByBuildAndLevel(int wins, bool joystick, string gift, string unlock)
    {
        // Stages are won on the data layer before the UI exists.
        Begin(); WinStages(wins); Ui(); PlayStage();
        // Gift and unlock offers depend on the joystick build flag and the number of stages won;
        // IsGift starts false.
        PublicStaticManage.useJoystickAndroid = joystick; PublicStaticManage.IsGift = false;
        var relive = Add<ReliveManage>("Relive");
        Frames(3);
        // The gift panel, when offered, is the only child of the UI root.
        Assert.Equal(gift == null ? new string[0] : new[] { gift }, Children(uiRoot.transform));
        // The unlock panel, when offered, sits under the relive object instead.
        Assert.Equal(unlock == null ? new string[0] : new[] { unlock }, Children(relive));
        // Neither offer pauses the stage.
        Assert.Equal(GameStatus.Running, Visitor.StageInfo.Status);
    }

    [Fact]
    public void ResumeResumesAPausedStageInTheGameLevelOnly()
    {
        foreach (string level in new[] { "Lobby", "Game" })
        {
            // A fresh Begin for each level, with a paused stage.
            Begin(level); PlayStage(); Visitor.StageInfo.PauseGame(null);
            Click(Add<ResumeButtonClick>("Resume"));
            // Resume only works in the Game level; in Lobby the stage stays paused.
            Assert.Equal(level == "Game" ? GameStatus.Running : GameStatus.Paused, Visitor.StageInfo.Status);
        }
        Click(Add<ResumeButtonClick>("Resume")); // running: nothing to resume
        // Clicking Resume on a running stage changes nothing and throws nothing.
        Assert.Equal(GameStatus.Running, Visitor.StageInfo.Status);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void BackButtonsSetTheNextLevelAndLoadIt()
    {
        Begin("Lobby");
        // Resume sets the next state to Game and loads the Loading level.
        Click(Add<ButtonResumeGame>("Resume"));
        Assert.Equal(GameState.Game, MngrGameState.Ins.gameState);
        Frames(11);
        Assert.Equal("Loading", Application.loadedLevelName);
        Add<MngrSettlement>("Settlement").SendMessage("OnBackClicked");
        // Back from the settlement sets Lobby and starts a load at once.
        Assert.Equal(GameState.Lobby, MngrGameState.Ins.gameState);
        Assert.True(Application.isLoadingLevel);
        Frames(11);
        Add<MngrSettle>("Result").SendMessage("OnBackClicked");
        Frames(11);
        // Back from the result screen lands in the Lobby level.
        Assert.Equal("Lobby", Application.loadedLevelName);
        var settlement = Add<Settlement>("Settlement");
        int heard = 0;
        settlement.LoseAgainClick += () => heard++;
        settlement.SendMessage("OnAgainClick"); settlement.SendMessage("OnContinueClick"); // nobody listens to it
        // Only OnAgainClick raises LoseAgainClick.
        Assert.Equal(1, heard);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    GamePreferenceManager Settings()
    {
        // Built inactive so every field is set before GamePreferenceManager starts.
        var g = Go("Anchor-Settings", null, false);
        var s = g.AddComponent<GamePreferenceManager>();
        Transform t = g.transform;
        s.postureController = Tabs(t);
        s.soundChecker = Box("Sound", t); s.musicChecker = Box("Music", t); s.JoystickChecker = Box("Joystick", t);
        s.inGameLayout = Go("InGame", t); s.inLobbyLayout = Go("InLobby", t);
        s.toMainMenuButton = Go("MainMenu", t); s.continueGameButton = Go("Continue", t); s.cleanRecordButton = Go("Clean", t);
        s.JoystickClose = Go("Off", t); s.JoystickOpen = Go("On", t);
        s.SettingLabel = Add<UILabel>("Label", t);
        g.SetActive(true); Frames(2); // Start, then the switches a frame later
        return s;
    }

    [Fact]
    public void SettingsAreKeptAfterARestartAndContinueResumes()
    {
        Begin(); Ui(); PlayStage(); Visitor.StageInfo.PauseGame(null);
        // A joystick device with every joystick default off.
        PublicStaticManage.IsJoystickDevice = true;
        PublicStaticManage.IsANZHI_JOYSTICK = PublicStaticManage.useJoystickAndroid = PublicStaticManage.useJoystickDefault = false;
        // The settings frame is pushed, so Continue later turns it off.
        director.PushFrame(FrameIndexer.Instance.SettingFrame);
        GamePreferenceManager s = Settings();
        // In a running game the in-game layout shows, sound and music start on, and the joystick
        // starts off.
        Assert.Equal(new[] { true, false, true, true, false }, new[] { s.inGameLayout.activeSelf, s.inLobbyLayout.activeSelf, s.soundChecker.isChecked, s.musicChecker.isChecked, s.JoystickChecker.isChecked });
        // Sound and music switch off, and posture tab 0 is chosen.
        Click(s.soundChecker); Click(s.musicChecker); Click(s.postureController.tabList[0]);
        Click(s.JoystickChecker); // the stick: posture tabs locked
        Assert.True(PublicStaticManage.useJoystickDefault);
        // The joystick's On marker shows and Off hides.
        Assert.Equal(new[] { true, false }, new[] { s.JoystickOpen.activeSelf, s.JoystickClose.activeSelf });
        Assert.All(s.postureController.tabList, t => Assert.False(t.collider.enabled));
        PlayerPrefs.Reload(); // a restart reads them back
        // Sound and music read back false and the joystick true.
        Assert.Equal(new[] { false, false, true }, new[] { GamePref.Sound, GamePref.Music, GamePref.Joystick }.Select(MngrPref.Instance.GetBoolPref));
        Assert.Equal(0, MngrPref.Instance.GetInPref(GamePref.Posture));
        Click(s.continueGameButton);
        Assert.Equal(GameStatus.Running, Visitor.StageInfo.Status);
        Assert.Equal("settingFrame", off.Last());
        Assert.Equal(new[] { "MUCHHelp(Clone)" }, Children(uiRoot.transform)); // the stick's help, once
        // The help flag is cleared once the help has been shown.
        Assert.False(PublicStaticManage.IsShowJoystickHelp);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void MainMenuQuitsOnlyARunningStageAndCleanNeedsTheConfirm()
    {
        Begin(); Ui();
        GamePreferenceManager s = Settings();
        Click(s.toMainMenuButton); // no stage runs: refused and told
        string failed = null;
        // The failure text is taken straight from QuitGame to compare it with the alert's message.
        Visitor.StageInfo.QuitGame(r => failed = r["failed"].ToString());
        Transform alert = uiRoot.transform.Find("Panel-Alert(Clone)");
        Assert.Equal(failed, alert.Find("Message").GetComponent<UILabel>().text);
        // The refusal starts no level load.
        Assert.False(Application.isLoadingLevel);
        PlayStage();
        Click(s.toMainMenuButton);
        // With a stage running, Main Menu quits it and starts a load.
        Assert.Equal(GameStatus.Waiting, Visitor.StageInfo.Status);
        Assert.True(Application.isLoadingLevel);
        // 500 gold is given, so the clean can be seen to wipe it.
        Visitor.Items.LoginRewardCode(ItemType.Money, 500);
        Click(s.cleanRecordButton);
        Assert.Equal(500, Visitor.Items.Gold); // asked first
        Click(alert.Find("DoubleYesButton"));
        // Only the confirm button clears the record.
        Assert.Equal(0, Visitor.Items.Gold);
        Frames(1);
        // The alert is gone one frame after the confirm.
        Assert.Null(uiRoot.transform.Find("Panel-Alert(Clone)"));
    }

    [Fact]
    public void RadioGroupStoresTheCheckedToggle()
    {
        Begin();
        // Stored before the group exists, so the group must read it on start.
        MngrPref.Instance.SetInPref(GamePref.JoystickPosture, 1);
        var g = Go("Posture", null, false);
        var radio = g.AddComponent<GamePrefRadioCheckBox>();
        radio.pref = GamePref.JoystickPosture; radio.toggles = Tabs(g.transform).tabList.ToArray();
        g.SetActive(true); Frames(1);
        // The toggle at the stored index starts checked.
        Assert.Equal(new[] { false, true, false }, radio.toggles.Select(t => t.isChecked));
        Click(radio.toggles[2]); Frames(1);
        // Checking toggle 2 stores its index, one frame later.
        Assert.Equal(2, MngrPref.Instance.GetInPref(GamePref.JoystickPosture));
        Assert.False(radio.toggles[1].isChecked);
    }

    static UICheckbox Checker(GamePref pref)
    {
        // Inactive until the pref is set, so GamePrefChecker reads the right preference when it
        // starts.
        var g = Go(pref.ToString(), null, false);
        var box = g.AddComponent<UICheckbox>(); g.AddComponent<GamePrefChecker>().pref = pref; g.SetActive(true);
        return box;
    }

    [Fact]
    public void MusicAndSoundFollowTheirSwitches()
    {
        Begin();
        // Music is off before the observers start.
        MngrPref.Instance.SetBoolPref(GamePref.Music, false);
        var music = Go("Music");
        AudioSource[] tracks = { Add<AudioSource>("Track", music.transform), Add<AudioSource>("Ambient", music.transform) };
        // The ambient track's own 0.5 volume is what it returns to when music comes back on.
        tracks[1].volume = 0.5f; music.AddComponent<MusicObserver>();
        var buttons = Go("Buttons", null, false);
        var click = Add<UIButtonSound>("Button", buttons.transform); click.volume = 0.8f;
        buttons.AddComponent<SoundObserver>(); buttons.SetActive(true);
        var manager = Add<SoundManager>("SoundManager");
        manager.m_MusicSource = tracks[0]; manager.m_AmbientSource = tracks[1]; manager.m_Acc = Add<AccTest>("Camera");
        AudioSource fx = Add<AudioSource>("Fx"); fx.gameObject.AddComponent<SoundPlayOnAwake>();
        UICheckbox soundSwitch = Checker(GamePref.Sound), musicSwitch = Checker(GamePref.Music);
        Frames(2);
        // Music off mutes both tracks; sound on keeps the click at 0.8.
        Assert.Equal(new[] { 0f, 0f, 0.8f }, new[] { tracks[0].volume, tracks[1].volume, click.volume });
        Click(musicSwitch); Click(soundSwitch); Frames(1);
        // Music on restores 1 and 0.5, and sound off mutes the click.
        Assert.Equal(new[] { 1f, 0.5f, 0f }, new[] { tracks[0].volume, tracks[1].volume, click.volume });
        Assert.True(tracks[0].isPlaying);
        // With sound off, the play-on-awake source is disabled.
        Assert.False(fx.enabled);
        Click(soundSwitch); Frames(1);
        // Sound back on restores the click's 0.8 and re-enables the source.
        Assert.Equal(0.8f, click.volume);
        Assert.True(fx.enabled);
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
