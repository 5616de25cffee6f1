/*
 * Tests for the shop, the recharge page, the paid offers and gifts, and the currency bars. The
 * constructor builds a fresh player process with a HierarchyManager and an AudioIndexer, so each
 * test starts from the same empty record. Rows and panels are built with Make, which wires their
 * empty fields, or with Prefab, which swaps a shipped asset for a wired copy that Dispose later
 * puts back. Clicks go through SendMessage, time goes through PlayerLoop steps, and Paid queues a
 * paid answer before a click, so every purchase is first tried unpaid and then paid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using DataCentral;
using UnityEngine;
using Xunit;

// Shop and recharge: shop and charge rows, offers and currency bars, built as their prefabs
// and scenes hold them, driven by clicks, frames and the phone's (or the store's) pay answers.
public class ShopTests : IDisposable
{
    /// <summary>
    /// Receives the names that ButtonClickEvent calls and appends one token per call, so the order
    /// of clicks can be checked from a single string.
    /// </summary>
    public class Heard : MonoBehaviour { public string got = ""; void OnBuyClicked() => got += "buy;"; void OnQuickBuyClicked() => got += "quick;"; }

    public ShopTests() // a fresh player process: no items, heroes 1 and 2 sealed, not logged in
    {
        TestHost.NewProcess(); AndroidActivity.Reset();
        Visitor.start();
        PublicStaticManage.sdkId = SdkID.ChinaYou2Pay;
        // Paying, paid and demo flags start false and Android pay starts true, so no earlier
        // test's state leaks in; with no queued answer, a pay request comes back unpaid.
        PublicStaticManage.isPaying = PublicStaticManage.isPaySucceeded = PublicStaticManage.isDemoVersion = false;
        PublicStaticManage.isAndroidPay = true;
        Make<HierarchyManager>("-HierarchyManager", h => h.GUIroot = new GameObject("UI Root"));
        new GameObject("-AudioIndexer", typeof(AudioIndexer));
    }
    /// <summary>
    /// Static, so the list holds every path placed during the run, not just the current test's.
    /// </summary>
    static readonly List<string> placed = new List<string>();
    // The prefabs a test placed are taken back: other areas' tests load what the build ships, a blank.
    public void Dispose() { foreach (string path in placed) Resources.Place(path, Resources.Load("unshipped/" + path, typeof(GameObject))); }
    /// <summary>
    /// Fixed 0.05 s frames, with the count rounded: Run(0.1f) is 2 frames and Run(0.7f) is 14, so
    /// float error in the division never drops a frame.
    /// </summary>
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.05f); i++) PlayerLoop.Step(0.05f); }
    static void Click(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    static void Buy(Component row) => Click(row.transform.Find("PurchaseButton").gameObject);
    /// <summary>
    /// The paid answer is queued before the click that asks for it, and one more frame lets the
    /// answer be applied before the caller asserts.
    /// </summary>
    static void Paid(Action click) { AndroidActivity.AnswerNextPayPaid(); click(); PlayerLoop.Step(0.05f); }
    /// <summary>
    /// The text of the most recent call the game made to the Android activity.
    /// </summary>
    static string LastCall => AndroidActivity.Calls.Last().ToString();
    static T Make<T>(string name, Action<T> set = null, Transform parent = null) where T : Component
    {
        // The object is built inactive, so Awake and OnEnable only run at the final
        // SetActive(true), after Wire and the caller's setup have filled the fields.
        var go = new GameObject(name); go.SetActive(false); go.transform.parent = parent;
        T c = go.AddComponent<T>(); Wire(c); set?.Invoke(c); go.SetActive(true); return c;
    }
    // A prefab as the build ships it at its path: an asset, so nothing of it runs until it is instantiated.
    static T Prefab<T>(string path, params Type[] more) where T : Component
    {
        var asset = (GameObject)Resources.Load("unshipped/" + path, typeof(GameObject));
        // The extra components are added before T, so any of them that T uses are already there.
        foreach (Type t in more) asset.AddComponent(t);
        T c = asset.AddComponent<T>(); Wire(c);
        // Recording the path lets Dispose restore the shipped asset after the test.
        Resources.Place(path, asset); placed.Add(path);
        return c;
    }
    // Gives each empty label, sprite and object field a child of its own, as the prefab does.
    static void Wire(Component c)
    {
        // Only public instance fields are seen, so private serialized fields stay null.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            // Fields that already hold a value, or whose type is not one of the three, are
            // skipped, so Wire can run more than once without replacing anything.
            if (f.GetValue(c) != null || !new[] { typeof(GameObject), typeof(UILabel), typeof(UISprite) }.Contains(t)) continue;
            var go = Child(c, f.Name);
            // The child takes the field's name, so tests can reach it with transform.Find, as with
            // "PurchaseButton" and "spawned".
            f.SetValue(c, t == typeof(GameObject) ? go : (object)go.AddComponent(t));
        }
    }
    static GameObject Child(Component c, string name) => new GameObject(name) { transform = { parent = c.transform } };
    // The full version's saved flag, internal to the data layer.
    static bool LevelsUnlocked => (bool)Type.GetType("DataCentral.ItemManager, Game").GetProperty("IsUnlockLevel")
        .GetValue(typeof(Visitor).GetProperty("itemManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
    // The Game scene's camera, HUD and game manager (not started), with the stage running.
    static void Game()
    {
        new GameObject("Main Camera", typeof(Camera), typeof(MouseLook), typeof(AccTest)).tag = "MainCamera";
        // HUD and GameManager stay disabled, so their updates never run; the HUD's one button
        // collider is what Paused checks.
        Make<HUDController>("HUD", h => h.m_Btns = new[] { new GameObject("fire", typeof(BoxCollider)).GetComponent<BoxCollider>() }).enabled = false;
        Make<GameManager>("GameManager").enabled = false;
        // One stage update after StartGame moves the stage on from its first state before any test
        // pauses it.
        Visitor.StageInfo.StartGame(0, null); Visitor.StageInfo.OnUpdate(0.05f);
    }
    /// <summary>
    /// A pause counts only when all four agree: the GameManager flag, a zero timeScale, the stage
    /// status and the disabled fire button.
    /// </summary>
    static bool Paused => GameManager.getGamePause() && Time.timeScale == 0f && Visitor.StageInfo.Status == GameStatus.Paused && !HUDController.Instance.m_Btns[0].enabled;
    static ShopManager Shop(Transform parent = null)
    {
        // Each shop row gets a PurchaseButton child, which Buy clicks.
        Child(Prefab<ShopItemManager>("UI/Shop/ShopItem"), "PurchaseButton");
        var shop = Make<ShopManager>("grid", s => s.gameObject.AddComponent<UITable>(), parent);
        // Two frames give the grid time to spawn its rows from the row prefab.
        Run(0.1f);
        return shop;
    }

    [Fact]
    public void ShopRowsBuyOnlyWhenPaidAndFlyTheIconsToTheBar()
    {
        // The flying icon needs a TweenPosition and a sprite child called "icon".
        Child(Prefab<StatusItemController>("UI/Shop/StatusItemEffect", typeof(TweenPosition)), "icon").AddComponent<UISprite>();
        Prefab<SpriteAnimationController>("UI/Shop/fxBuySuccess", typeof(UISprite), typeof(UISpriteAnimation));
        // The bomb label pulses toward 1.2 times its size when an icon lands.
        var bar = Make<StatusBar>("statsBar", b => b.bomb.gameObject.AddComponent<TweenScale>().to = 1.2f * Vector3.one);
        bar.bomb.gameObject.AddComponent<StatusBarItemEffectController>();
        var spawner = bar.gameObject.AddComponent<StatusItemSpawner>();
        (spawner.SpawnedRoot, spawner.bombTransform) = (Child(bar, "spawned"), bar.bomb.transform);
        var rows = Shop(bar.transform).GetComponentsInChildren<ShopItemManager>();
        Assert.Equal(Visitor.Items.ShopItems.Select(i => i.Name), rows.Select(r => r.name.text));
        // The seventh and eighth rows set no sprite name, so theirs stays null.
        Assert.Equal(new[] { "Arms01", "Arms03", "Arms04", "bombing", "Blood Box", "Gold01", null, null }, rows.Select(r => r.sprite.spriteName));
        Assert.Equal(("lblQuickBuy", "0"), (rows[3].QuickBuy.text, bar.bomb.text));
        Buy(rows[3]); // bombs x3, billed as the special item
        Assert.Equal("currentActivity.PaySdk({\"SdkId\":7,\"code\":\"1\",\"props\":\"特殊道具\",\"price\":\"200\"})", LastCall);
        Assert.Equal((0, false), (Visitor.Items.Bomb, PublicStaticManage.isPaying)); // answered unpaid
        Paid(() => Buy(rows[3]));
        // The count goes up at once, but the bar still shows 0 until the flying icon lands.
        Assert.Equal((3, "0", false), (Visitor.Items.Bomb, bar.bomb.text, PublicStaticManage.isPaySucceeded));
        Assert.NotNull(rows[3].transform.Find("fxBuySuccess(Clone)"));
        // The icon in flight sits under the spawner's root.
        Assert.Equal("Iconboming", bar.transform.Find("spawned").GetComponentInChildren<UISprite>().spriteName);
        // Fourteen frames are enough for the icon to land and the label to read 3.
        Run(0.7f);
        Assert.Equal(("3", 0), (bar.bomb.text, bar.transform.Find("spawned").childCount)); // landed, then gone
        Assert.True(bar.bomb.transform.localScale.x > 1f); // the label pulses, then is back to its size
        // Another 20 frames let the pulse finish back at scale one.
        Run(1f);
        Assert.Equal(Vector3.one, bar.bomb.transform.localScale);
    }

    [Fact]
    public void APackThatWouldOverfillIsRefusedWithTheDialog()
    {
        // The alert prefab gets a Message label and three buttons, each with a Label child.
        var alert = Prefab<UIPanel>("UI/Share/Panel-Alert");
        Child(alert, "Message").AddComponent<UILabel>();
        foreach (string b in new[] { "DoubleYesButton", "DoubleCancelButton", "SingleYesButton" }) Child(Child(alert, b).transform, "Label").AddComponent<UILabel>();
        var rows = Shop().GetComponentsInChildren<ShopItemManager>();
        // Gold is granted through the login reward path, so no pay request is involved.
        Visitor.Items.LoginRewardCode(ItemType.Money, 99999999); // gold is full
        int gold = Visitor.Items.Gold;
        // Even when paid, the pack is refused: gold stays at its full value and the alert shows
        // the item-full message.
        Paid(() => Buy(rows[5])); // 10000 gold bars
        Assert.Equal(gold, Visitor.Items.Gold);
        Assert.Equal(EventResult.MSGS[(int)EventResultID.ItemIsFull], GameObject.Find("Panel-Alert(Clone)").transform.Find("Message").GetComponent<UILabel>().text);
    }

    [Fact]
    public void BuyButtonsCallTheChosenReceiverAndTheSmsShopHidesTheChargeTab()
    {
        // With no receiver set, the buy buttons have none until a row picks one.
        MngrPref.Instance.eventReceiver = null;
        var receiver = new GameObject("trait").AddComponent<Heard>();
        var buttons = Make<BuyManager>("buttons");
        buttons.buy.AddComponent<ButtonClickEvent>().CallWhenFinished = "OnBuyClicked";
        buttons.QuickBuy.AddComponent<ButtonClickEvent>().CallWhenFinished = "OnQuickBuyClicked";
        var tabs = Make<SMSShopTabs>("tabs", t => t.tabs = Enumerable.Range(0, 3).Select(i => Child(t, "tab" + i).AddComponent<UICheckbox>()).ToArray());
        Run(0.1f); // no receiver chosen yet
        Assert.Null(buttons.buy.GetComponent<ButtonClickEvent>().eventReceiver);
        // Clicking a row sets its target as the receiver; the frame after it lets the buttons pick
        // that up.
        Click(Make<BuyEvent>("row", e => e.target = receiver.gameObject).gameObject);
        PlayerLoop.Step(0.05f);
        Click(buttons.buy); Click(buttons.QuickBuy);
        Assert.Equal("buy;quick;", receiver.got);
        // Only the third of the three tabs is hidden.
        Assert.Equal(new[] { true, true, false }, tabs.tabs.Select(t => t.gameObject.activeSelf));
    }

    [Fact]
    public void ChargeRowsGrantDiamondsOnlyForAReceiptTheStoreAcceptsAndLinkToTheAchievements()
    {
        Make<FrameDirector>("-FrameDirector", d => d.initPanels = new[] { new GameObject("hud", typeof(UIPanel)).GetComponent<UIPanel>() });
        Make<FrameIndexer>("-FrameIndexer");
        var link = Make<ChargeGoMisson>("goMission");
        // The game server is started and its URL is passed to the game through the environment.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", GameServer.Server.Start());
        Child(Prefab<ChargeItemManager>("UI/Shop/ChargeItem"), "PurchaseButton");
        var charge = Make<ChargeManager>("grid", s => s.gameObject.AddComponent<UITable>());
        // The first-charge badge is visible until a charge is granted.
        var badge = Make<FirstChargeManage>("firstCharge");
        Run(0.1f);
        var rows = charge.GetComponentsInChildren<ChargeItemManager>();
        Assert.Equal(Enumerable.Range(1, 6).Select(i => "Diamond0" + i), rows.Select(r => r.sprite.spriteName));
        Assert.Equal(("包含900颗钻石", "lblShopRMB4.99", "song1", false), (rows[2].description.text, rows[2].cost.text, rows[2].zhekou.spriteName, rows[0].zhekou.gameObject.activeSelf));
        int diamonds = Visitor.Items.Diamond;
        // Polls up to tries frames of 0.01 s, sleeping 10 ms of real time each so the server
        // thread can answer. It calls meanwhile on every tenth try and stops early once the
        // diamond count changes.
        bool Granted(Action meanwhile, int tries)
        {
            for (int i = 0; i < tries && Visitor.Items.Diamond == diamonds; i++) { if (i % 10 == 0) meanwhile(); PlayerLoop.Step(0.01f); Thread.Sleep(10); }
            return Visitor.Items.Diamond != diamonds;
        }
        Buy(rows[2]); // the store is asked once the login this starts is in; nothing is paid meanwhile
        // About a hundred tries with no accepted receipt grant nothing.
        Assert.False(Granted(() => { }, 100));
        GameServer.Server.AcceptReceipt("receipt-2", "jaltevio.fortress.tw30");
        Assert.True(badge.gameObject.activeSelf);
        // The success message is sent again every ten tries until the accepted receipt is
        // redeemed, for up to 1000 tries.
        Assert.True(Granted(() => AndroidActivity.UnitySendMessage("Iap", "IapPurchaseSuccessed", "receipt-2"), 1000));
        PlayerLoop.Step(0.05f);
        // The row's 900 diamonds are added, matching its description, and the badge hides.
        Assert.Equal((diamonds + 900, false), (Visitor.Items.Diamond, badge.gameObject.activeSelf));
        // The server is stopped and the URL cleared, so later tests cannot reach it.
        GameServer.Server.Stop(); Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
        PublicStaticManage.isFromAccomplishment = false;
        Click(link.gameObject); // the mission link
        Run(0.6f);
        // After 12 frames the accomplishment frame is active, with the flag set to show it was
        // opened from here.
        Assert.Equal(("accomplishmentFrame", true), (FrameDirector.Instance.ActiveFrame.mName, PublicStaticManage.isFromAccomplishment));
    }

    [Fact]
    public void TheDiscountOfferSlidesInAndAPaidBuyGivesTheDoubledPack()
    {
        Visitor.Items.ClearingDiscount = 1; Visitor.Items.ClearingDiscount_GoodId = 3; Visitor.Items.ClearingDiscount_Discount = 0; // bombs x3, doubled
        // The offer's zhekou object gets a sprite for its badge.
        Prefab<DiscountManager>("UI/winLose/ClearingDiscount").zhekou.AddComponent<UISprite>();
        // An object named "Anchor" is made before the offer is shown.
        new GameObject("Anchor");
        GameWinManager.showClearingDiscount();
        var offer = GameObject.Find("ClearingDiscount(Clone)").GetComponent<DiscountManager>();
        PlayerLoop.Step(0.05f);
        // On the first frame the badge is still hidden.
        Assert.Equal(("轰炸x3", "bombing", "50", "2b", false), (offer.Name.text, offer.ItemIcon.spriteName, offer.CurrentPrice.text, offer.zhekou.GetComponent<UISprite>().spriteName, offer.zhekou.activeSelf));
        Run(2f);
        // After 40 frames the panel has slid to (-290, -4, 0) and the badge shows at full size.
        Assert.Equal((new Vector3(-290, -4, 0), Vector3.one, true), (offer.mRect.transform.localPosition, offer.zhekou.transform.localScale, offer.zhekou.activeSelf));
        Click(offer.BuyButton);
        Assert.Equal((0, 1), (Visitor.Items.Bomb, Visitor.Items.ClearingDiscount)); // unpaid
        Paid(() => Click(offer.BuyButton));
        // Paid: 3 bombs doubled to 6, the discount state moves from 1 to 2, and the offer is
        // destroyed.
        Assert.Equal((6, 2, false), (Visitor.Items.Bomb, Visitor.Items.ClearingDiscount, (bool)offer));
    }

    [Fact]
    public void TheNewPlayerGiftIsGrantedOnlyWhenPaid()
    {
        PublicStaticManage.IsBuyNewPlayerGift = false; PublicStaticManage.IsFirstLogin = true;
        var gift = Make<GiftManager>("Panel-Gift");
        PlayerLoop.Step(0.05f);
        // On its first frame the gift panel reports a level event to the activity.
        Assert.Equal("currentActivity.sendLevel(0, -3)", LastCall);
        Click(gift.OkButton);
        Assert.Equal((0, false), (Visitor.Items.Bomb, PublicStaticManage.IsBuyNewPlayerGift));
        Paid(() => Click(gift.OkButton));
        // Paid: 4 bombs, 3 med kits and 99 shells, the gift flag set, and the panel replaced by
        // the login panel.
        Assert.Equal((4, 3, 99, true, false), (Visitor.Items.Bomb, Visitor.Items.MedKit, Visitor.Items.Shell, PublicStaticManage.IsBuyNewPlayerGift, (bool)gift));
        Assert.NotNull(GameObject.Find("Panel-Login(Clone)"));
    }

    [Fact]
    public void TheLevelGiftPausesAndOnlyWhenPaidUnlocksBothHeroes()
    {
        Game();
        var gift = Make<LevelGiftManager>("Panel-LevelGift-Joy");
        Run(0.1f);
        // Two frames after it appears, the level gift has paused the game.
        Assert.True(Paused);
        Click(gift.OkButton);
        Assert.True(Visitor.Items.Heroes[1].IsLocked && Visitor.Items.Heroes[2].IsLocked);
        Paid(() => Click(gift.OkButton));
        Assert.False(Visitor.Items.Heroes[1].IsLocked || Visitor.Items.Heroes[2].IsLocked);
        // Paying unpauses the game and sets the stage to Waiting; 12 frames later the Loading
        // scene is loaded.
        Assert.Equal((1f, false, GameStatus.Waiting), (Time.timeScale, GameManager.getGamePause(), Visitor.StageInfo.Status));
        Run(0.6f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void TheFullVersionIsGrantedOnlyWhenPaid()
    {
        Game();
        var exit = Make<ExitManager>("Panel-Exit-Joy(Clone)");
        PlayerLoop.Step(0.05f);
        // This paid answer is used up by the exit panel, so the unlock offer's later click is
        // answered unpaid.
        Paid(() => Click(exit.OkButton)); // an earlier, other order paid
        Assert.False(exit);
        var offer = Make<UnlockLevelManage>("Panel-UnlockLevel");
        PlayerLoop.Step(0.05f);
        Click(offer.UnlockButton);
        Assert.Contains("购买完整版", LastCall);
        PublicStaticManage.Call(); // the bar's Start sends it again
        Assert.True(offer && !LevelsUnlocked);
        // Reloading the record shows that nothing was saved as unlocked.
        Visitor.start(); // the saved record is unchanged
        Assert.False(LevelsUnlocked);
        // The game is paused first, so the paid unlock is seen to resume it.
        GameManager.GamePause();
        Paid(() => Click(offer.UnlockButton));
        Assert.True(!offer && LevelsUnlocked && !GameManager.getGamePause());
        var again = Make<UnlockLevelManage>("Panel-UnlockLevel");
        PlayerLoop.Step(0.05f);
        // Cancel on a second offer leads to the Loading scene with the stage left at Waiting.
        Click(again.Cancel);
        Run(0.6f);
        Assert.Equal(("Loading", GameStatus.Waiting), (Application.loadedLevelName, Visitor.StageInfo.Status));
    }

    [Fact]
    public void TheHelpOverlayResumesOnlyThePauseItMade()
    {
        Game();
        string heard = "";
        // Every stage status change is logged as old>new;.
        Visitor.on(VisitEvent.GameStatusChanged, jo => heard += jo["oldstatus"] + ">" + jo["status"] + ";");
        var help = Make<MUCHHelpManager>("MUCHHelp");
        PlayerLoop.Step(0.05f);
        Assert.True(Paused);
        Click(help.mBoxCollider);
        PlayerLoop.Step(0.05f);
        Assert.False(help);
        // EndsWith ignores transitions from starting the stage and checks only the last pause and
        // resume.
        Assert.EndsWith("Running>Paused;Paused>Running;", heard); // GameStage resumes the game on Paused>Running
        // This time the pause exists before the overlay opens.
        GameManager.GamePause();
        Make<MUCHHelpManager>("MUCHHelp");
        PlayerLoop.Step(0.05f);
        Input.PressKey(KeyCode.Escape); // any key closes it too
        PlayerLoop.Step(0.05f);
        // Escape closes the overlay, and the game stays paused because the overlay did not make
        // this pause.
        Assert.True(Paused && GameObject.Find("MUCHHelp") == null);
        // Resumes the pause this test made.
        GameManager.GameResume();
    }

    [Fact]
    public void CurrencyBarsFollowEveryItemChange()
    {
        Prefab<SpriteAnimationController>("UI/Share/fxComplete", typeof(UISprite), typeof(UISpriteAnimation));
        Prefab<StatusBarQuest>("UI/statsBar-SMSQ");
        // The anchor spawns the quest bar at its x and y.
        var anchor = Make<StatsBarManage>("Anchor", a => (a.x, a.y) = (10, -20));
        var lobby = Make<StatusBar>("lobbyBar");
        var money = Make<MoneyGetter>("money");
        Run(0.1f);
        var quest = anchor.GetComponentInChildren<StatusBarQuest>();
        Assert.Equal(new Vector3(10, -20, 0), quest.transform.localPosition);
        // Three changes, one each of diamonds, gold and shells.
        Visitor.Items.LoginRewardCode(ItemType.ToneCoin, 5); Visitor.Items.LoginRewardCode(ItemType.Money, 700); Visitor.Items.LoginRewardCode(ItemType.Shell, 2);
        string[] now = new[] { Visitor.Items.Gold, Visitor.Items.Diamond, Visitor.Items.Bomb, Visitor.Items.MedKit, Visitor.Items.Shell }.Select(v => v.ToString()).ToArray();
        Assert.Equal(now, new[] { quest.gold, quest.diamond, quest.bomb, quest.medicine, quest.rocket }.Select(l => l.text));
        Assert.Equal(3, quest.GetComponentsInChildren<SpriteAnimationController>().Length); // a flash for each change
        Assert.Equal((now[0], now[0]), (lobby.gold.text, money.moneyNum.text));
        // Destroy takes effect at the end of the frame, so one step is needed before the next
        // change.
        UnityEngine.Object.Destroy(anchor.gameObject); // its frame closed: a later change leaves its labels alone
        PlayerLoop.Step(0.05f);
        Visitor.Items.LoginRewardCode(ItemType.Money, 1);
        Assert.Equal(now[0], quest.gold.text);
    }
}
