/*
 * Sets up the bar screen, its tutorial pages and the game HUD in code, as their prefabs and scenes
 * hold them, and drives them through button messages, 0.05-second frames and the phone's pay
 * answers. Begin has to run first in every test: it resets the process, the Android call log and
 * the data layer, sets the tutorial step, chooses the ChinaYou2Pay billing and the pay flags, and
 * creates the GUI root and main camera that the screens use. Each test then places prefabs with
 * Prefab before building the screen or stage that loads them. Paid payments are arranged through
 * AndroidActivity before the click that bills; any other bill is taken as answered unpaid.
 */
using System;
using System.Linq;
using DataCentral;
using UnityEngine;
using Xunit;

// The bar: the bar screen as Panel-Pub holds it, driven by its buttons' messages, frames and the
// phone's pay answers; its help page, the Tutorial_Pub pages (bar steps, rating, paid relive); the girl's buff on the HUD.
public class BarTests
{
    static void Begin(int step = 0)
    {
        TestHost.NewProcess(); AndroidActivity.Reset(); Visitor.start();
        (Visitor.Items.TutorialStep, PublicStaticManage.sdkId) = (step, SdkID.ChinaYou2Pay);
        // These payment and edition flags are static, so each test clears them rather than inherit
        // another test's values.
        PublicStaticManage.isPaying = PublicStaticManage.isPaySucceeded = PublicStaticManage.isDemoVersion = PublicStaticManage.m_IsSpeAll = false;
        PublicStaticManage.isAndroidPay = PublicStaticManage.useJoystickAndroid = true;
        new GameObject("-HierarchyManager").AddComponent<HierarchyManager>().GUIroot = new GameObject("UI Root");
        new GameObject("Main Camera", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
    }
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.05f); i++) PlayerLoop.Step(0.05f); }
    static void Click(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    /// <summary>
    /// Arranges for the next payment to be answered paid, then clicks and steps one frame so the
    /// paid result is applied.
    /// </summary>
    static void Paid(Action click) { AndroidActivity.AnswerNextPayPaid(); click(); PlayerLoop.Step(0.05f); }
    /// <summary>
    /// Each pay item takes four entries in payItems and the third is its props code, so item id n
    /// is checked at index n * 4 + 2; for id 3 that is index 14.
    /// </summary>
    static void Billed(PayItemID id) => Assert.Contains("\"props\":\"" + ChinaYou2Pay.payItems[(int)id * 4 + 2] + "\"", AndroidActivity.Calls.Last().ToString());
    /// <summary>
    /// With a null parent the new object sits at the root of the scene.
    /// </summary>
    static T Add<T>(Component parent, string name) where T : Component => new GameObject(name) { transform = { parent = parent?.transform } }.AddComponent<T>();
    /// <summary>
    /// The BoxCollider makes the object clickable and the UIButtonMessage sends message to target
    /// on click, so tests can press buttons by name.
    /// </summary>
    static GameObject Button(Component parent, string name, Component target, string message)
    { var b = Add<BoxCollider>(parent, name).gameObject.AddComponent<UIButtonMessage>(); (b.target, b.functionName) = (target.gameObject, message); return b.gameObject; }
    // Gives each empty object, label, sprite, slider and particle field a child of its own, as the prefab does.
    static T Wire<T>(T c) where T : Component
    {
        // Fields are read from T's own field list; only null ones of these five types get a child,
        // and every other field stays as the caller set it.
        foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null && new[] { typeof(GameObject), typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(ParticleSystem) }.Contains(f.FieldType)))
        { var go = new GameObject(f.Name) { transform = { parent = c.transform } }; f.SetValue(c, f.FieldType == typeof(GameObject) ? go : go.AddComponent(f.FieldType)); }
        return c;
    }
    /// <summary>
    /// The "x/" object is built by the caller's action and then stored under path with
    /// Resources.Place, where the game code loads it.
    /// </summary>
    static void Prefab(string path, Action<GameObject> build) { var a = (GameObject)Resources.Load("x/" + path, typeof(GameObject)); build(a); Resources.Place(path, a); }
    // The Tutorial_Pub prefab: pages 0-6, the ring, the rating and relive prompts.
    static void TutorialPrefab() => Prefab("Game/Tutorial_Pub", a =>
    {
        var t = a.AddComponent<TutorialPubController>();
        // Seven pages, all hidden; the tutorial shows the page for the current step.
        t.m_TurObjs = Enumerable.Range(0, 7).Select(i => new GameObject("page" + i) { transform = { parent = a.transform } }).ToArray();
        foreach (GameObject p in t.m_TurObjs) p.SetActive(false);
        // The "text" label under the background is the one the rating test expects hidden while
        // the rating prompt is shown.
        Wire(t); Add<UILabel>(t.m_BackGround.transform, "text");
        // Each button is named after the message it sends, so tests find it with transform.Find
        // and click it.
        foreach (string m in new[] { "OnYes", "OnYesRelive", "OnCancelRelive" }) Button(a.transform, m, t, m);
    });
    static PubItemManage Pub()
    {
        // Each girl card is tagged Girl and tints its sprite; the meet test tells the met girl by
        // her card's white colour.
        Prefab("UI/Pub/Ragazza", a => { a.tag = "Girl"; a.AddComponent<PubItem>().mGril1 = a.AddComponent<UISprite>(); });
        Prefab("UI/Share/fxComplete", a => { a.AddComponent<UISprite>(); a.AddComponent<UISpriteAnimation>(); a.AddComponent<SpriteAnimationController>(); });
        // The name matches an instantiated bar panel, and the panel has an AudioSource for the
        // bar's sounds.
        var panel = new GameObject("Panel-Pub(Clone)", typeof(AudioSource)).transform;
        // The strip stays inactive until every field is set, so the manager only starts after
        // wiring is done.
        var strip = new GameObject("strip"); strip.SetActive(false); strip.transform.parent = panel;
        var pub = strip.AddComponent<PubItemManage>();
        (pub.mGameObject, pub.Chance) = (strip, Button(panel, "pub_chance", pub, "meet"));
        // The meet button sits at x = 300 and the back button at x = -400, the positions the
        // tutorial test reads from the ring.
        pub.Chance.transform.position = new Vector3(300, -250, 0);
        // The price label lives under a UIImageButton under the meet button, and the meet test
        // reads its text there.
        Add<UILabel>(Add<UIImageButton>(pub.Chance.transform, "price").transform, "label");
        Wire(pub.Chance.AddComponent<PubChanceManage>());
        pub.Gift = Enumerable.Range(0, 3).Select(i => Button(panel, "pub_gift" + i, pub, "gift" + i)).ToArray();
        // The gifts stay hidden until a girl has been met.
        foreach (GameObject g in pub.Gift) g.SetActive(false);
        pub.backButton = Add<BoxCollider>(panel, "pub_back").gameObject;
        pub.backButton.transform.position = new Vector3(-400, 300, 0);
        Button(panel, "help", pub, "help");
        // The buff fly-in gets an icon sprite holding a time label, which the meet test reads.
        Wire(pub); Add<UILabel>(Add<UISprite>(pub.mBuffFly.transform, "icon").transform, "time");
        // Activating the strip and stepping one frame starts the bar with every field in place.
        pub.mLoveFly.SetActive(false); strip.SetActive(true); PlayerLoop.Step(0.05f);
        return pub;
    }

    [Fact]
    public void AMeetPaidByPhoneScrollsToTheMetGirlAndFliesHerBuffIn()
    {
        Begin();
        var lobby = Add<UIImageButton>(null, "t_pub"); (lobby.target = lobby.gameObject.AddComponent<UISprite>()).spriteName = "bar_botton_a";
        // The lobby's bar button is checked to change from bar_botton_a to bar_botton_b within
        // half a second.
        lobby.gameObject.AddComponent<PubButtonFream>().pubIcon = lobby; // the lobby's bar button blinks
        var pub = Pub(); Run(0.5f);
        Assert.Equal("bar_botton_b", lobby.target.spriteName);
        var chance = pub.Chance.GetComponent<PubChanceManage>(); // the meet is paid by phone: no diamond price shown
        // With phone billing the meet label is shown and the diamond price and icon stay hidden.
        Assert.True(chance.meetLabel.gameObject.activeSelf && !chance.meet.gameObject.activeSelf && !chance.diamondIcon.gameObject.activeSelf);
        Assert.Equal("Girl_0 Girl_1 Girl_2 Girl_3", string.Join(" ", pub.GetComponentsInChildren<PubItem>().Select(c => c.mGril1.spriteName)));
        Assert.Equal("10", pub.Chance.GetComponentInChildren<UIImageButton>().GetComponentInChildren<UILabel>().text); // the meet price
        // No paid answer was arranged, so this bill is answered unpaid and no girl is met.
        Click(pub.Chance); // answered unpaid: no girl met
        Billed(PayItemID.MeetFlower); Assert.Null(Visitor.Pub.CurrentGirl);
        Paid(() => Click(pub.Chance));
        IGirlVisitor girl = Visitor.Pub.CurrentGirl;
        // Her details stay hidden while the cards scroll to her.
        Assert.False(pub.GirlInfo.activeSelf);
        Run(5.1f); // the cards scroll to her
        // The met girl's card is the only white one, and it ends at x = 0.
        PubItem card = pub.GetComponentsInChildren<PubItem>().Single(c => c.mGril1.color == Color.white);
        Assert.Equal((girl.ID, 0f), (card.getIndex(), card.transform.position.x));
        Assert.Equal((girl.Name, girl.Description, girl.buffName), (pub.girlName.text, pub.girlInfo.text, pub.girlSkill.text));
        Assert.True(pub.Gift.All(g => g.activeSelf));
        var (icon, time) = (pub.mBuffFly.GetComponentInChildren<UISprite>(), pub.mBuffFly.GetComponentInChildren<UILabel>());
        // The buff icon number is the girl's ID plus one, and diamonds are still 0 because the
        // meet was paid by phone.
        Assert.Equal(("buff_girl_" + (girl.ID + 1), "2:00:00", 0), (icon.spriteName, time.text, Visitor.Items.Diamond));
        Run(1.1f);
        // Just over a second after the scroll, the buff icon has flown to its HUD spot.
        Assert.Equal(new Vector3(-46, -193, -50), pub.mBuffFly.transform.localPosition);
    }

    [Fact]
    public void AGiftIsGivenOnlyWhenPaidAndFillsTheLoveBarAndAPaidMeetAfterItMeets()
    {
        Begin(); var pub = Pub();
        Paid(() => Click(pub.Chance)); Run(6.2f);
        IGirlVisitor girl = Visitor.Pub.CurrentGirl;
        // Gift 1 is billed as WineHero; unpaid, her favor stays 0 and no heart flies.
        Click(pub.Gift[1]); Billed(PayItemID.WineHero); // whisky, answered unpaid
        Assert.Equal((0, false), (girl.Favor, pub.mLoveFly.activeSelf));
        Paid(() => Click(pub.Gift[1]));
        // A paid gift adds 10 favor and costs no diamonds.
        Assert.Equal((10, true, 0), (girl.Favor, pub.mLoveFly.activeSelf, Visitor.Items.Diamond));
        Run(1f + 66 * 0.05f); // the heart flies to her, then the bar fills to 10 of her tier's 15
        Assert.Equal((0.66f, true, false), (pub.girlLove.sliderValue, pub.giftParticle.isPlaying, pub.Gift[0].activeSelf));
        // A paid meet after a gift meets a girl again instead of giving another gift: favor stays
        // 10 and her details hide for the scroll.
        Paid(() => Click(pub.Chance)); // a meet, not a second gift
        Assert.Equal((10, false), (girl.Favor, pub.GirlInfo.activeSelf));
    }

    [Fact]
    public void TheBarTutorialMeetsFreeThenPointsAtTheWayBack()
    {
        // At step 1 the bar opens its tutorial and moves the step to 3.
        Begin(step: 1); // the first win's page 0 was shown
        TutorialPrefab();
        var pub = Pub(); PlayerLoop.Step(0.05f);
        var tutorial = GameObject.Find("Tutorial_Pub(Clone)").GetComponent<TutorialPubController>();
        // While the tutorial points at the meet button, the back button's collider is disabled so
        // the bar cannot be left.
        Assert.Equal((false, true, 3), (pub.backButton.GetComponent<BoxCollider>().enabled, tutorial.m_TurObjs[1].activeSelf, Visitor.Items.TutorialStep));
        Assert.Equal(300f, tutorial.m_LightTipPrefab.transform.position.x); // the ring on the meet button
        // The tutorial meet is free, so nothing goes to Android and a girl is still met.
        Click(pub.Chance); // free: nothing billed, no diamonds needed
        Assert.True(AndroidActivity.Calls.Count == 0 && Visitor.Pub.CurrentGirl != null);
        Run(6.2f);
        // The tutorial object is looked up again so the test reads the page shown after the meet,
        // not the earlier one.
        tutorial = GameObject.Find("Tutorial_Pub(Clone)").GetComponent<TutorialPubController>();
        Assert.Equal((true, true, 4), (pub.backButton.GetComponent<BoxCollider>().enabled, tutorial.m_TurObjs[3].activeSelf, Visitor.Items.TutorialStep));
        // At step 4 the ring has moved to the back button at x = -400, and its collider is enabled
        // again.
        Assert.Equal(-400f, tutorial.m_LightTipPrefab.transform.position.x);
    }

    [Fact]
    public void TheHelpPageOpensFromTheBarAndClosesOnBackOrEscape()
    {
        Begin();
        // The help page has two labels, which it fills with their localisation keys.
        Prefab("Frame/Panel-PubHelp", a => Wire(a.AddComponent<PubHelpManage>()).labels = new[] { Add<UILabel>(a.transform, "l0"), Add<UILabel>(a.transform, "l1") });
        var pub = Pub();
        // Clicks the bar's help button, steps a frame and returns the page opened under the GUI
        // root, or null if there is none.
        GameObject Help() { Click(GameObject.Find("help")); PlayerLoop.Step(0.05f); return GameObject.Find("UI Root/Panel-PubHelp(Clone)"); }
        var page = Help();
        Assert.Equal(new[] { "lblSMSInfoAboutP6C2", "lblSMSInfoAboutP6C3" }, page.GetComponent<PubHelpManage>().labels.Select(l => l.text));
        Click(page.GetComponent<PubHelpManage>().back); PlayerLoop.Step(0.05f);
        Assert.Null(GameObject.Find("Panel-PubHelp(Clone)"));
        Assert.NotNull(Help());
        // Escape also closes the help page, like its back button.
        Input.ReleaseKey(KeyCode.Escape); Run(0.1f);
        Assert.Null(GameObject.Find("Panel-PubHelp(Clone)"));
    }

    [Fact]
    public void TheRatingPromptGivesFiveDiamondsForARatingAndNothingWhenDeclined()
    {
        // At step 7 a won stage shows the rating prompt instead of a tutorial text.
        Begin(step: 7); TutorialPrefab();
        var parent = new GameObject("PanelWin");
        GameWinManager.showTutorial(parent); PlayerLoop.Step(0.05f);
        var t = parent.GetComponentInChildren<TutorialPubController>();
        Assert.True(t.m_Evaluation.activeSelf && !t.m_BackGround.transform.Find("text").gameObject.activeSelf);
        Click(t.transform.Find("OnYes").gameObject); PlayerLoop.Step(0.05f);
        // Rating gives 5 diamonds, marks the rating as done, leaves the step at 7 and destroys the
        // prompt; (bool)t is false for a destroyed object.
        Assert.Equal((true, 5, 7, false), (Visitor.Items.RatingDone, Visitor.Items.Diamond, Visitor.Items.TutorialStep, (bool)t));
        Assert.StartsWith("itms-apps://", Application.Requests.Last());
        GameWinManager.showTutorial(parent); PlayerLoop.Step(0.05f);
        // Escape declines the second prompt: diamonds stay at 5 and the prompt is removed from the
        // parent.
        Input.ReleaseKey(KeyCode.Escape); Run(0.1f); // declined
        Assert.Equal((5, 0), (Visitor.Items.Diamond, parent.transform.childCount));
    }

    // The Game scene's HUD and game manager, the next stage running, then a bomb takes all of the hero's health.
    static TutorialPubController FallenHero()
    {
        TutorialPrefab(); EndOfStageTests.WinStages(1); // the tutorial stage, where the hero takes no damage
        // The stage needs these two components on the camera.
        Camera.main.gameObject.AddComponent<MouseLook>(); Camera.main.gameObject.AddComponent<AccTest>();
        // The HUD stays inactive until its fields and the joystick are wired, then starts with
        // everything set.
        var hud = new GameObject("HUD"); hud.SetActive(false);
        var (h, j) = (Wire(hud.AddComponent<HUDController>()), Wire(hud.AddComponent<MeJoystick>()));
        h.m_Btns = new[] { Add<BoxCollider>(hud.transform, "fire") };
        h.m_Labels = Enumerable.Range(0, 7).Select(i => Add<UILabel>(hud.transform, "label" + i)).ToArray();
        (h.m_GunAmmoBar, h.mHurtTweenAlpha) = (Add<UIScrollBar_VAE>(hud.transform, "ammo"), Add<TweenAlpha>(hud.transform, "hurt"));
        // The joystick is disabled so the relive test can check that the relive prompt hides it
        // and a paid relive shows it again.
        hud.SetActive(true); j.enabled = false;
        // The game manager is disabled and only used for its pause state.
        new GameObject("GameManager", typeof(GameManager)).GetComponent<GameManager>().enabled = false;
        Visitor.StageInfo.StartGame(0, null); Visitor.StageInfo.OnUpdate(0.05f); PlayerLoop.Step(0.05f);
        // The bomb takes all of the hero's health; after one frame a relive prompt, if one is
        // offered, is under the HUD, and null is returned otherwise.
        Visitor.PlayerModel.BeBomb(1f, null); PlayerLoop.Step(0.05f);
        return hud.GetComponentInChildren<TutorialPubController>();
    }

    [Fact]
    public void AFallenHeroIsOfferedAReliveThatResumesTheStageOnlyWhenPaid()
    {
        Begin(step: 4); var t = FallenHero();
        Assert.True(t.m_Relive.activeSelf && !HUDController.Instance.mJoystick.activeSelf);
        // Exactly one prompt is open, the stage is paused with the time scale at 0, and the
        // tutorial step stays 4.
        Assert.Equal((1, GameStatus.Paused, 0f, 4), (UnityEngine.Object.FindObjectsOfType(typeof(TutorialPubController)).Length, Visitor.StageInfo.Status, Time.timeScale, Visitor.Items.TutorialStep));
        Click(t.transform.Find("OnYesRelive").gameObject); // answered unpaid
        Billed(PayItemID.Revive);
        // Unpaid, the game stays paused, the prompt stays and the hero stays at 0 HP.
        Assert.True(GameManager.getGamePause() && (bool)t && Visitor.StageInfo.Status == GameStatus.Paused && Visitor.PlayerModel.HP == 0);
        PublicStaticManage.m_IsSpeAll = true; // the all-specials bundle adds 5000 gold
        int gold = Visitor.Items.Gold;
        Paid(() => Click(t.transform.Find("OnYesRelive").gameObject));
        Assert.Equal((false, 1f, GameStatus.Running, gold + 5000, false), (GameManager.getGamePause(), Time.timeScale, Visitor.StageInfo.Status, Visitor.Items.Gold, (bool)t));
        // A paid relive restores full health, shows the joystick again and clears isPaySucceeded.
        Assert.True(HUDController.Instance.mJoystick.activeSelf && !PublicStaticManage.isPaySucceeded && Visitor.PlayerModel.HP == Visitor.PlayerModel.MaxHP);
    }

    [Fact]
    public void ACancelledReliveLosesTheStageWithoutBilling()
    {
        Begin(step: 4); var t = FallenHero();
        Click(t.transform.Find("OnCancelRelive").gameObject); PlayerLoop.Step(0.05f);
        // Cancelling returns the stage to Waiting and unpauses it, with no PaySdk call.
        Assert.Equal((GameStatus.Waiting, false, false, 0), (Visitor.StageInfo.Status, GameManager.getGamePause(), (bool)t, AndroidActivity.Calls.Count(c => c.Method == "PaySdk")));
    }

    [Fact]
    public void AHeroTheGirlRevivesIsOfferedNoRelive()
    {
        Begin(step: 4);
        IGirlVisitor girl = null;
        do Visitor.Pub.RandomMeet(true, (r, g) => girl = g); while (girl.ID != 2); // Lucia: "First Aid", a relive at 0 HP
        // Her relive brings the hero back before the prompt is offered, so no relive controller
        // exists and the stage keeps running.
        Assert.Null(FallenHero());
        Assert.True(Visitor.PlayerModel.HP > 0 && Visitor.StageInfo.Status == GameStatus.Running && !GameManager.getGamePause());
    }

    [Fact]
    public void TheGirlsBuffShowsOnTheHudWithItsTimeAndFlashesWhenSheRevivesTheHero()
    {
        Begin();
        IGirlVisitor girl = null;
        do Visitor.Pub.RandomMeet(true, (r, g) => girl = g); while (girl.ID != 2); // Lucia: "First Aid", a relive at 0 HP
        EndOfStageTests.WinStages(1);
        var buff = new GameObject("GirlBuff"); buff.SetActive(false); // on the HUD
        var sprite = Add<UISprite>(Add<UILabel>(buff.transform, "icon").transform, "sprite");
        var hud = buff.AddComponent<GirlBuff>(); (hud.mBuffParticle = Add<ParticleSystem>(buff.transform, "fx")).gameObject.SetActive(false);
        buff.SetActive(true);
        // The first update starts the stage and the 60-second update lowers her remaining guard
        // time.
        Visitor.StageInfo.StartGame(0, null); Visitor.StageInfo.OnUpdate(0.05f); Visitor.StageInfo.OnUpdate(60f);
        PlayerLoop.Step(0.05f);
        int left = (int)girl.guardTime;
        // The time shows minutes and two-digit seconds: 125 seconds left reads "2:05".
        Assert.Equal(("buff_girl_3", $"{left / 60}:{left % 60:00}"), (sprite.spriteName, buff.GetComponentInChildren<UILabel>().text));
        Visitor.PlayerModel.BeBomb(1f, null); // down to 0 HP: she revives him
        // Her revive turns on the particle, tints the icon red and scales it to 1.3.
        Assert.Equal((true, Color.red, 1.3f, true), (hud.mBuffParticle.gameObject.activeSelf, sprite.color, sprite.transform.localScale.x, Visitor.PlayerModel.HP > 0));
        // After 1.2 seconds the icon is back to white at scale 1 and the particle is off.
        Run(1.2f);
        Assert.Equal((false, Color.white, 1f), (hud.mBuffParticle.gameObject.activeSelf, sprite.color, sprite.transform.localScale.x));
        // An update as long as her whole guard time ends the buff: no girl remains current and the
        // icon's parent is hidden.
        Visitor.StageInfo.OnUpdate(girl.guardTime); PlayerLoop.Step(0.05f); // her guard is over
        Assert.Equal((null, false), (Visitor.Pub.CurrentGirl, sprite.transform.parent.gameObject.activeSelf));
    }
}
