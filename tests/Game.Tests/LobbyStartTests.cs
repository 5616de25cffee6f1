/*
 * Drives the lobby's start-up components through a stepped frame loop and checks the results:
 * scene objects, Java calls on the Android activity, the requests the application records, and
 * item counts. Begin resets the process, the Java call log and the request list, and removes the
 * Iap object that TestHost makes. It then sets or clears GAME_CHANNEL and starts the data layer.
 * Lobby adds the hierarchy, audio, frame director and frame indexer singletons around a hud panel.
 * Make configures each component while its object is inactive, so Awake and OnEnable see the
 * test's values. Time moves only through PlayerLoop.Step, in 0.05 s frames through Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DataCentral;
using UnityEngine;
using Xunit;

// Lobby start: start screen, its buttons, back key and exit, texts, beta lock, daily login
// lottery, the Iap object, the state holders and the old map, driven as the player and the phone do.
public class LobbyStartTests
{
    /// <summary>
    /// Receiver for ButtonClickMessenger: a message named Take lands here, and got keeps every
    /// value in arrival order, so the test can show that a failed parse added nothing.
    /// </summary>
    public class Heard : MonoBehaviour { public List<object> got = new List<object>(); void Take(object v) => got.Add(v); }

    /// <summary>
    /// Must run first in every test. The channel argument goes into GAME_CHANNEL, and null clears
    /// it; the variable is process-wide, so the CT tests clear it again at their end.
    /// </summary>
    static void Begin(string channel = null)
    {
        // Clears the Java call log and the recorded requests, so LastJavaCall and
        // Application.Requests only see this test's effects.
        TestHost.NewProcess(); AndroidActivity.Reset(); Application.Requests.Clear();
        UnityEngine.Object.DestroyImmediate(GameObject.Find("Iap")); // these tests make it as the lobby does
        Environment.SetEnvironmentVariable("GAME_CHANNEL", channel);
        Visitor.start();
        // Every test runs with this payment SDK id, set after the data layer has started.
        PublicStaticManage.sdkId = SdkID.ChinaYou2Pay;
    }
    static T Make<T>(string name, Action<T> set = null) where T : Component
    {
        // The object starts inactive so that no Awake or OnEnable runs before set fills the
        // fields; activating it then runs them with the test's values.
        var go = new GameObject(name); go.SetActive(false);
        T c = go.AddComponent<T>(); set?.Invoke(c); go.SetActive(true); return c;
    }
    static GameObject Go(string name, params Type[] types) => new GameObject(name, types);
    static UILabel Label(string name) => Go(name, typeof(UILabel)).GetComponent<UILabel>();
    static void Click(Component c) => c.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    /// <summary>
    /// Math.Round turns seconds into whole 0.05 s frames: Run(0.6f) takes 12 steps and Run(0.25f)
    /// takes 5.
    /// </summary>
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.05f); i++) PlayerLoop.Step(0.05f); }
    /// <summary>
    /// The key is reported as released, and one frame is stepped so that a key handler can read it.
    /// </summary>
    static void Back() { Input.ReleaseKey(KeyCode.Escape); PlayerLoop.Step(0.05f); }
    /// <summary>
    /// A fixed order of gold, shells, bombs and med kits, so two snapshots can be subtracted
    /// element by element.
    /// </summary>
    static int[] Counts() => new[] { Visitor.Items.Gold, Visitor.Items.Shell, Visitor.Items.Bomb, Visitor.Items.MedKit };
    /// <summary>
    /// Last throws if the log is empty, so this must only be read after at least one Java call.
    /// </summary>
    static string LastJavaCall => AndroidActivity.Calls.Last().ToString();
    static UIPanel Lobby(string level = null) // GUI root and frame stack; the hud panel is the bottom frame
    {
        // With a level name, the level is loaded and 12 frames run, so the load finishes before
        // the singletons are added to the new scene.
        if (level != null) { Application.LoadLevel(level); Run(0.6f); }
        Make<HierarchyManager>("-HierarchyManager", h => h.GUIroot = Go("UI Root"));
        Make<AudioIndexer>("-AudioIndexer");
        var hud = Go("hud", typeof(UIPanel)).GetComponent<UIPanel>();
        // The hud panel is the director's only initial frame, so FrameCount is 1 whenever nothing
        // else is open.
        Make<FrameDirector>("-FrameDirector", d => d.initPanels = new[] { hud });
        Make<FrameIndexer>("-FrameIndexer");
        // One frame lets the new components run Start before the tests use FrameDirector.Instance
        // or FrameIndexer.Instance.
        PlayerLoop.Step(0.05f);
        return hud;
    }

    [Fact]
    public void StartScreenShowsTheTipOpensAdsPushesTheHeroAndLogsInASecondLater()
    {
        Begin();
        // Starts the local game server and points web calls at it; it is stopped once the login
        // polling below ends.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", GameServer.Server.Start());
        // All three flags false and isFirstStart true: the first-launch case, in which the login
        // tip and the hero frame appear.
        PublicStaticManage.isTipShown = PublicStaticManage.hideLoginTip = PublicStaticManage.isLoggedIn = false;
        PublicStaticManage.isFirstStart = true;
        // The Iap object carries NetWorkManage, which the login below needs.
        Lobby(); Go("Iap", typeof(Iap), typeof(NetWorkManage));
        // Seven collider buttons; button0 must stay hidden later because there is no new
        // achievement.
        var buttons = Enumerable.Range(0, 7).Select(i => Go("button" + i, typeof(BoxCollider))).ToArray();
        buttons[6].AddComponent<UITransitionClick>();
        GameObject fx = Go("fx"), more = Go("more");
        Go("anim", typeof(UISpriteAnimation)).transform.parent = fx.transform;
        // StartManager is enabled by Make, and that alone opens the ads, as the next line checks
        // before any frame has run.
        var start = Make<StartManager>("Start", s => { s.buttons = buttons; s.achievementFX = fx; s.moreButton = more; });
        Assert.Equal("currentActivity.openAds()", LastJavaCall);
        // Ten frames spawn the login tip panel and push the hero frame, while the login itself is
        // still waiting.
        Run(0.5f);
        Assert.NotNull(GameObject.Find("Panel-Login-Joy(Clone)"));
        Assert.False(buttons[0].activeSelf || more.activeSelf || fx.activeSelf); // no new achievement
        Assert.Equal("heroFrame", FrameDirector.Instance.ActiveFrame.mName);
        Assert.False(PublicStaticManage.isLoggedIn);
        // Polls for up to 300 frames, each with a real 10 ms sleep (about 3 s), because the login
        // waits on a real HTTP reply.
        for (int i = 0; i < 300 && !PublicStaticManage.isLoggedIn; i++) { PlayerLoop.Step(0.05f); Thread.Sleep(10); }
        GameServer.Server.Stop();
        Assert.True(PublicStaticManage.isLoggedIn);
        // Disabling the start screen hides the ads again.
        start.gameObject.SetActive(false);
        Assert.Equal("currentActivity.goneAds()", LastJavaCall);
    }

    [Fact]
    public void LaterStartsShowNoTipNorHeroAndTheCtChannelLinksMoreGames()
    {
        Begin("CT-shop"); Lobby();
        // The tip is already shown and this is not the first start, so no login panel and no hero
        // frame may appear.
        PublicStaticManage.isTipShown = true; PublicStaticManage.isFirstStart = false;
        var more = Go("more");
        Make<StartManager>("Start", s => { s.buttons = new[] { Go("b0") }; s.achievementFX = Go("fx"); s.moreButton = more; });
        Run(0.5f);
        Click(more.transform);
        Assert.Null(GameObject.Find("Panel-Login-Joy(Clone)"));
        // Only the hud frame remains, so nothing was pushed.
        Assert.Equal(1, FrameDirector.Instance.FrameCount);
        // The more button's click is recorded as the single URL request.
        Assert.Equal(new[] { "http://www.play.cn" }, Application.Requests);
        Environment.SetEnvironmentVariable("GAME_CHANNEL", null);
    }

    [Fact]
    public void StartMenuOffersResumeOnlyWithARecordAndQuits()
    {
        // The lobby level loads first; 0.6 s of frames lets the load finish.
        Begin(); Application.LoadLevel("Lobby"); Run(0.6f);
        // Deleting the save file gives the case with no record to resume.
        File.Delete(GameDataManager.GetName());
        // A factory, so a second menu can be built after the save and checked on its own.
        Func<MngrStart> menu = () => Make<MngrStart>("menu", m => { m.StartGameButtons = Go("start"); m.ResumeGameButtons = Go("resume"); });
        var first = menu();
        var options = Make<MngrOption>("options", o => o.buttonColumn = Go("column"));
        // One frame runs Start on the menu and the options, which decides which button groups
        // show.
        PlayerLoop.Step(0.05f);
        Assert.True(first.StartGameButtons.activeSelf && !first.ResumeGameButtons.activeSelf && !options.buttonColumn.activeSelf);
        // Saving a record through the data layer makes resume the choice a new menu offers.
        Visitor.request(VisitEvent.SaveRecord, null);
        var second = menu(); PlayerLoop.Step(0.05f);
        Assert.True(second.ResumeGameButtons.activeSelf && !second.StartGameButtons.activeSelf);
        // Quitting is recorded as a request rather than ending the test process.
        second.SendMessage("OnQuitButtonClicked");
        Assert.Equal(new[] { "Quit" }, Application.Requests);
    }

    [Fact]
    public void TransitionButtonsPushAndPopFramesAndTheSettingsButtonOpensSettings()
    {
        Begin(); UIPanel hud = Lobby();
        // Each button gets a collider, so the test can see it disabled after a push; a null frame
        // name makes the object's name "back".
        Func<FrameOperation, string, UITransitionClick> button = (op, frame) => Make<UITransitionClick>(frame ?? "back",
            b => { b.gameObject.AddComponent<BoxCollider>(); b.operation = op; b.mName = frame; });
        var open = button(FrameOperation.Push, "settingFrame");
        Click(open);
        Assert.Equal("settingFrame", FrameDirector.Instance.ActiveFrame.mName);
        // The push hides the hud panel beneath the new frame and turns off the clicked button's
        // collider.
        Assert.False(hud.gameObject.activeSelf || open.GetComponent<BoxCollider>().enabled);
        // Pop closes settings, leaving the hud as the only frame and showing it again.
        Click(button(FrameOperation.Pop, null));
        Assert.Equal(1, FrameDirector.Instance.FrameCount);
        Assert.True(hud.gameObject.activeSelf);
        Click(Make<UIFrameClick>("settings"));
        Assert.Equal("settingFrame", FrameDirector.Instance.ActiveFrame.mName);
    }

    [Fact]
    public void ClickRelaysPassTheirMessageOnAndSwapTheModalBackdrop()
    {
        Begin();
        // Modal and ui are the two backdrops the window manager swaps between.
        var wm = Make<WindowManager>("windows", w => { w.Modal = Go("modal"); w.ui = Go("ui"); });
        wm.Modal.SetActive(false);
        // ButtonClickEvent relays the click to the window manager as the named message, which
        // shows the modal and hides the ui.
        Click(Make<ButtonClickEvent>("open", b => { b.eventReceiver = wm.gameObject; b.CallWhenFinished = "OnLevelOneWindowOpen"; }));
        Assert.True(wm.Modal.activeSelf && !wm.ui.activeSelf);
        var window = Go("window"); window.SetActive(false);
        // OnClickEnable activates its target and relays the closing message, which reverses the
        // swap.
        Click(Make<OnClickEnable>("close", b => { b.Target = window; b.eventReceiver = wm.gameObject; b.callWhenFinished = "OnLevelOneWindowClosed"; }));
        Assert.True(window.activeSelf && wm.ui.activeSelf && !wm.Modal.activeSelf);
        var heard = Go("heard", typeof(Heard)).GetComponent<Heard>();
        // The messenger parses param as the chosen type, so "7" reaches Take as the int 7.
        var send = Make<ButtonClickMessenger>("send", b => { b.paramType = ParamType.Int; b.param = "7"; b.eventReceiver = heard.gameObject; b.methodName = "Take"; });
        Click(send);
        send.param = "seven";
        Click(send); // a bad parameter throws and sends nothing
        Assert.Equal(new object[] { 7 }, heard.got);
        // The parse failure is caught by the loop as a single FormatException, and got still holds
        // only the first 7.
        Assert.IsType<FormatException>(PlayerLoop.Exceptions.Single());
    }

    [Fact]
    public void OneShotButtonsTurnCollidersOffAndTheMisGunButtonRemovesIt()
    {
        Begin(); Lobby();
        var once = Make<OnlyClickOnce>("once", o => o.gameObject.AddComponent<BoxCollider>());
        Click(once);
        Assert.False(once.GetComponent<BoxCollider>().enabled);
        // Re-enabling the object turns the collider back on, so the button works once for each
        // showing.
        once.gameObject.SetActive(false); once.gameObject.SetActive(true);
        Assert.True(once.GetComponent<BoxCollider>().enabled);
        var main = Go("main");
        // Two child buttons under main, with Play listed first.
        foreach (string n in new[] { "PlayButton", "ScoresButton" }) Go(n, typeof(UIImageButton), typeof(BoxCollider)).transform.parent = main.transform;
        Click(Make<StartButtonManage>("play", s => s.mainObject = main));
        // In child order, Play's collider is off and Scores keeps its collider.
        Assert.Equal(new[] { false, true }, main.GetComponentsInChildren<BoxCollider>().Select(c => c.enabled));
        var tab = Go("tab", typeof(UICheckbox), typeof(BoxCollider));
        var tabs = Make<TabController>("tabs", t => t.tabList = new List<UICheckbox> { tab.GetComponent<UICheckbox>() });
        // The buy click makes the tab controller turn off its tab's collider.
        Click(Make<DisableTabsMessage>("buy", d => d.tabController = tabs));
        Assert.False(tab.GetComponent<BoxCollider>().enabled);
        // The misGun transform is stored on the indexer; clicking alvozo001 then leaves no object
        // by that name after one frame.
        FrameIndexer.Instance.misGun = Go("misGun").transform;
        Click(Make<alvozo001>("remove"));
        PlayerLoop.Step(0.05f);
        Assert.Null(GameObject.Find("misGun"));
    }

    [Fact]
    public void BackKeyClosesTheTopFrameLeavesPopupsAloneThenExitsOrOpensTheExitDialogOnce()
    {
        // A real lobby level, plus the input manager that reads the back key.
        Begin(); Lobby("Lobby"); Make<InputKeyManager>("-InputManager");
        UIFrame settings = FrameIndexer.Instance.SettingFrame;
        // With no disappear animation, the frame closes on the same frame as the key.
        settings.bCanPlayDisappearAnimation = false;
        FrameDirector.Instance.PushFrame(settings);
        Back();
        Assert.Equal(1, FrameDirector.Instance.FrameCount);
        // Without the joystick build, the back key goes to the phone's exit.
        PublicStaticManage.useJoystickAndroid = false;
        // There is no save file yet, so the record found after the exit must come from the exit
        // path.
        File.Delete(GameDataManager.GetName());
        // While an alert panel of this name exists, the back key does not exit.
        var alert = Go("Panel-Alert(Clone)");
        Back();
        Assert.DoesNotContain(AndroidActivity.Calls, c => c.Method == "onExit");
        UnityEngine.Object.DestroyImmediate(alert);
        Back(); // no exit dialog in this build: the phone's exit, and the record is saved
        Assert.StartsWith("currentActivity.onExit(", LastJavaCall);
        Assert.True(GameDataManager.HasRecord());
        PublicStaticManage.useJoystickAndroid = true;
        // In the joystick build, two presses leave exactly one exit panel.
        Back(); Back();
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Where(t => t.name == "Panel-Exit-Joy(Clone)"));
    }

    [Fact]
    public void ExitOfferBuysThroughThePaymentEntryOnlyWhenPaidAndCloseExits()
    {
        Begin(); Lobby(); Go("Iap", typeof(Iap));
        // Not already paying and not the demo version, so a purchase may start.
        PublicStaticManage.isPaying = PublicStaticManage.isDemoVersion = false;
        GameObject ok = Go("ok"), close = Go("close");
        // A factory, because a paid purchase or close destroys the offer and a new one is needed
        // afterwards.
        Func<ExitManager> offer = () => Make<ExitManager>("Panel-Exit-Joy(Clone)", e => { e.OkButton = ok; e.CloseButton = close; });
        var exit = offer(); PlayerLoop.Step(0.05f);
        int[] before = Counts();
        Click(ok.transform); PlayerLoop.Step(0.05f); // the phone answers unpaid
        Assert.Equal(before, Counts());
        // Unity's bool conversion on exit is true while the object lives: the unpaid answer leaves
        // the offer open and isPaying false.
        Assert.True(exit && !PublicStaticManage.isPaying);
        // The Android activity answers the next pay request as paid.
        AndroidActivity.AnswerNextPayPaid();
        Click(ok.transform); PlayerLoop.Step(0.05f);
        Assert.Equal(new[] { 29999, 30, 3, 1 }, Counts().Zip(before, (a, b) => a - b)); // shop item 33, the 5-yuan pack
        // A paid purchase destroys the offer.
        Assert.False(exit);
        exit = offer(); PlayerLoop.Step(0.05f);
        Click(close.transform); PlayerLoop.Step(0.05f);
        Assert.False(exit);
        // Close also destroys the offer, and it calls the phone's exit.
        Assert.StartsWith("currentActivity.onExit(", LastJavaCall);
    }

    [Fact]
    public void TextsShowARandomTipTheAboutTextAndLocalizedLabels()
    {
        Begin();
        var tips = Make<TipManager>("tips", t => t.label = Label("tip"));
        // The tip manager is placed under a UIRoot.
        tips.transform.parent = Go("UI Root", typeof(UIRoot)).transform;
        var about = Make<AboutLabel>("about", a => a.label = Label("about"));
        // The label is inactive while LabelManage is added, so key is set before its enable runs.
        var text = Label("text"); text.gameObject.SetActive(false); text.gameObject.AddComponent<LabelManage>().key = "lblStart"; text.gameObject.SetActive(true);
        PlayerLoop.Step(0.05f);
        // Localized text equals the key here, so the pattern accepts tip0 through tip11.
        Assert.Matches("^tip([0-9]|1[01])$", tips.label.text);
        Assert.Equal(new[] { "cntAbout", "lblStart" }, new[] { about.label.text, text.text });
        // After the label is cleared, a language change must write a new tip into it.
        tips.label.text = "";
        Localization.instance.currentLanguage = "English";
        Assert.Matches("^tip([0-9]|1[01])$", tips.label.text);
    }

    [Fact]
    public void AboutTextForCtChannelsAndPlacedObjectsFollowTheirSettings()
    {
        Begin("CT-shop");
        var about = Make<AboutLabel>("about", a => a.label = Label("about"));
        // x replaces only the local x position, and boxColloder set true turns the collider off,
        // as the checks below show.
        var sms = Make<SetSMSObject>("sms", s => { s.gameObject.AddComponent<BoxCollider>(); s.x = 5; s.boxColloder = true; });
        sms.transform.localPosition = new Vector3(1, 2, 3);
        // CloseShow hides its object, and IsFree hides the SetEnglishGameobject object.
        var hidden = Make<SetSMSObject>("hidden", s => s.CloseShow = true);
        var free = Make<SetEnglishGameobject>("free", s => s.IsFree = true);
        Time.timeScale = 0;
        PlayerLoop.Step(0.05f);
        Assert.Equal("cntAboutCT", about.label.text);
        Assert.Equal(new Vector3(5, 2, 3), sms.transform.localPosition);
        Assert.False(sms.GetComponent<BoxCollider>().enabled || hidden.gameObject.activeSelf || free.gameObject.activeSelf);
        Environment.SetEnvironmentVariable("GAME_CHANNEL", null);
    }

    [Fact]
    public void BetaLockIsPastItsCutOffAndHidesTheStartMenu()
    {
        Begin();
        var warning = Label("warning"); warning.gameObject.SetActive(false);
        // The cut-off is already past, so on its first frame BetaRestrict hides the start menu and
        // shows a non-empty warning.
        var beta = Make<BetaRestrict>("beta", b => { b.betaWarning = warning; b.startMenu = Go("menu"); });
        PlayerLoop.Step(0.05f);
        Assert.False(beta.startMenu.activeSelf);
        Assert.True(warning.gameObject.activeSelf && warning.text.Length > 0);
    }

    /// <summary>
    /// Builds the daily login lottery panel. The completion effect is placed under its resource
    /// path, an Iap object is made, and every field is set before activation.
    /// </summary>
    static LoginManager Lottery()
    {
        var fx = Go("fxComplete", typeof(SpriteAnimationController)); fx.SetActive(false);
        // Resources.Place registers fx under this path, so a load by that path finds it.
        Resources.Place("UI/Share/fxComplete", fx);
        Go("Iap", typeof(Iap));
        var lottery = Make<LoginManager>("Panel-Login", m =>
        {
            m.Receive = Go("receive"); m.ReceiveButton = Go("button"); m.Icons = Go("icons"); m.Diamond = Go("diamond");
            // The caption label is a child of the receive button.
            Label("caption").transform.parent = m.ReceiveButton.transform;
            m.label = Label("amount"); m.icon = Go("icon", typeof(UISprite)).GetComponent<UISprite>();
        });
        PlayerLoop.Step(0.05f);
        return lottery;
    }
    /// <summary>
    /// Sends the key-up message with index 4 that the phone delivers to the Iap object.
    /// </summary>
    static void KeyEvent() => AndroidActivity.UnitySendMessage("Iap", "KeyEvents_Android", "{\"down\":false,\"index\":4}");
    static void OneRewardShown(LoginManager m, int[] before) // by kind: gold, shells, bombs, med kits
    {
        // Gain for each kind; exactly one kind may change.
        int[] gain = Counts().Zip(before, (a, b) => a - b).ToArray();
        int k = Array.FindIndex(gain, g => g != 0);
        Assert.Single(gain.Where(g => g != 0));
        // Expected gain by kind. Gold is 10000 × (Stage / 10 + 1) with integer division, so stages
        // 0 to 9 give 10000 and stage 25 gives 30000; shells 10, bombs 2, med kits 1.
        Assert.Equal(new[] { 10000 * (Visitor.Items.Stage / 10 + 1), 10, 2, 1 }[k], gain[k]);
        // The label shows the gain with a plus sign, for example "+10".
        Assert.Equal("+" + gain[k], m.label.text);
    }

    [Fact]
    public void LoginLotterySpinsDrawsAndGrantsOneRewardThenCloses()
    {
        Begin();
        var m = Lottery();
        int[] before = Counts();
        Click(m.ReceiveButton.transform);
        // One second into the spin, the button and icons are hidden and nothing has been granted
        // yet.
        Run(1f);
        Assert.False(m.ReceiveButton.activeSelf || m.Icons.activeSelf);
        Assert.Equal(before, Counts());
        // Six more seconds let the spin end and draw the reward.
        Run(6f);
        OneRewardShown(m, before);
        // A second click on receive closes the panel.
        Click(m.ReceiveButton.transform); PlayerLoop.Step(0.05f);
        Assert.False(m);
    }

    [Fact]
    public void LotteryKeyEventDuringTheSpinDrawsNoSecondRewardAndClosesAfterwards()
    {
        Begin();
        var m = Lottery();
        int[] before = Counts();
        Click(m.ReceiveButton.transform);
        // A key event during the spin must not draw a second reward.
        KeyEvent();
        Run(7f);
        OneRewardShown(m, before);
        // After the reward, the same key event closes the panel.
        KeyEvent(); PlayerLoop.Step(0.05f);
        Assert.False(m);
    }

    [Fact]
    public void IapIsMadeOnceAndTheHoldersOutliveALevelLoad()
    {
        Begin();
        var prefab = Go("IapPrefab", typeof(Iap));
        // Two loaders share one prefab; after the level load exactly one Iap exists, named "Iap",
        // so the second loader made none and that copy outlived the load.
        Make<IapLoading>("loader", l => l.mIapPrefab = prefab);
        Make<IapLoading>("loader2", l => l.mIapPrefab = prefab);
        // The game state set before the load must still hold after it.
        MngrGameState.Ins.gameState = GameState.Game;
        Application.LoadLevel("Game"); Run(0.6f);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Iap)));
        Assert.Equal("Iap", Iap.Instance.name);
        Assert.Equal(GameState.Game, MngrGameState.Ins.gameState);
    }

    [Fact]
    public void OldMapMovesWithTheDragAndPicksOnClick()
    {
        Begin();
        var cam = Go("cam", typeof(Camera)).GetComponent<Camera>();
        cam.tag = "MainCamera"; cam.orthographic = true; cam.orthographicSize = 10; // 32 px a unit
        // Looking straight down from y 10, screen x follows world x and screen y follows world z.
        cam.transform.position = new Vector3(0, 10, 0); cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        var map = Go("map", typeof(BoxCollider), typeof(MapDrag));
        // A 100 × 100 collider whose top face lies at y 0, under the pointer.
        var box = map.GetComponent<BoxCollider>(); box.size = new Vector3(100, 1, 100); box.center = new Vector3(0, -0.5f, 0);
        var place = Go("place", typeof(MeshRenderer), typeof(MapSelected)).GetComponent<MapSelected>();
        Material normal = place.renderer.material, selected = place.m_Selected = new Material();
        PlayerLoop.Step(0.05f);
        Input.mousePosition = new Vector3(480, 320, 0); map.SendMessage("OnMouseDown");
        // A drag of 64 px right and 32 px up is 2 and 1 units, so the map ends at (2, 0, 1).
        Input.mousePosition = new Vector3(544, 352, 0); map.SendMessage("OnMouseDrag");
        Assert.True((map.transform.position - new Vector3(2, 0, 1)).magnitude < 1e-3f, map.transform.position.ToString());
        // Hovering swaps in the selected material; pressing restores the normal one and starts a
        // level load.
        place.SendMessage("OnMouseOver");
        Assert.Same(selected, place.renderer.material);
        place.SendMessage("OnMouseDown");
        Assert.Same(normal, place.renderer.material);
        // 0.6 s of frames lets the CF3New load finish.
        Run(0.6f);
        Assert.Equal("CF3New", Application.loadedLevelName);
    }
}
