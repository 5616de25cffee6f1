/*
 * Builds scene objects in code and drives them through clicks, SendMessage and player-loop steps,
 * checking labels, saved values, payment flags and calls to the native activity stub. Each test
 * starts with Begin, which resets process state and the stub, loads Visitor data, sets the payment
 * flags the screens read and registers the managers the screens look for. Components are made on
 * inactive objects, filled by Wire or a callback, then activated, so Awake and OnEnable see the
 * filled fields; a loop step then runs Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataCentral;
using UnityEngine;
using Xunit;

// Heroes and upgrades: the hero screen and its sealed tabs, the weapon screen, the upgrade
// rows and the older upgrade panels, built as the scene holds them and driven by clicks and frames.
public class HeroUpgradeTests
{
    /// <summary>
    /// Records each message passed to StartPlay; the shell test parents a row under it and expects
    /// exactly one message from a purchase.
    /// </summary>
    public class Heard : MonoBehaviour { public List<StatusItemMessage> got = new List<StatusItemMessage>(); void StartPlay(StatusItemMessage m) => got.Add(m); }

    /// <summary>
    /// Must come first in each test: resetting AndroidActivity lets later asserts count only this
    /// test's native calls, and the flags put screens on the You2Pay Android path with no box open
    /// and no demo.
    /// </summary>
    static void Begin()
    {
        TestHost.NewProcess(); AndroidActivity.Reset(); // a first start: heroes 1 and 2 sealed, no gold
        Visitor.start();
        PublicStaticManage.sdkId = SdkID.ChinaYou2Pay;
        PublicStaticManage.isPaying = PublicStaticManage.isPaySucceeded = PublicStaticManage._checkIsOpenBox = PublicStaticManage.isDemoVersion = false;
        PublicStaticManage.isAndroidPay = PublicStaticManage.useJoystickAndroid = true;
        // GUIroot is set inside Make, so it is in place before the manager's Awake runs.
        Make<HierarchyManager>("-HierarchyManager", h => h.GUIroot = new GameObject("UI Root"));
        new GameObject("-AudioIndexer", typeof(AudioIndexer));
    }
    // Leaving the scene disables its objects, which drops their Messenger listeners.
    static void Leave() { Application.LoadLevel("Menu"); PlayerLoop.Step(0.05f); }
    /// <summary>
    /// Steps in 0.05 s frames; Round makes 0.6 s give 12 steps even though 0.6 / 0.05f comes out
    /// just under 12 in floating point.
    /// </summary>
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.05f); i++) PlayerLoop.Step(0.05f); }
    /// <summary>
    /// Stands in for an NGUI click; DontRequireReceiver keeps objects without an OnClick handler
    /// silent.
    /// </summary>
    static void Click(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    /// <summary>
    /// The named child must exist, as NewRow creates PurchaseButton and SMSPurchaseButton; a
    /// missing one makes Find return null.
    /// </summary>
    static void Press(Component row, string button) => Click(row.transform.Find(button).gameObject);
    static T Make<T>(string name, Action<T> set = null) where T : Component
    {
        // Starting inactive delays Awake and OnEnable until SetActive(true), after the callback
        // has filled fields.
        var go = new GameObject(name); go.SetActive(false);
        T c = go.AddComponent<T>(); set?.Invoke(c); go.SetActive(true); return c;
    }
    // Gives each empty label, sprite, button and object field a child of its own, as the prefab does.
    static void Wire(Component c)
    {
        // Only public instance fields are considered.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            // A field that is already set is kept, so values assigned before Wire survive; fields
            // of other types stay null.
            if (f.GetValue(c) != null || !new[] { typeof(GameObject), typeof(UILabel), typeof(UISprite), typeof(UIImageButton) }.Contains(t)) continue;
            // Each child is named after its field so Find can reach it, and carries a BoxCollider
            // because screens and tests read a button's collider state.
            var go = new GameObject(f.Name, typeof(BoxCollider)) { transform = { parent = c.transform } };
            // GameObject fields take the child itself; the other types take a new component of
            // that type on the child.
            f.SetValue(c, t == typeof(GameObject) ? go : (object)go.AddComponent(t));
        }
    }
    /// <summary>
    /// Three tabs share the controller's transform as radio root, so checking one unchecks the
    /// others; all start unchecked, and the callback can add components to a tab before the
    /// controller activates.
    /// </summary>
    static TabController Tabs(Action<GameObject, int> each = null) => Make<TabController>("tabs", t => t.tabList =
        Enumerable.Range(0, 3).Select(i =>
        {
            var g = new GameObject("tab" + i, typeof(BoxCollider)) { transform = { parent = t.transform } };
            var cb = g.AddComponent<UICheckbox>(); cb.startsChecked = false; cb.radioButtonRoot = t.transform;
            each?.Invoke(g, i); return cb;
        }).ToList());
    static CharacterManager HeroScreen()
    {
        // Tab i holds the sealed tab for hero i, so tab index and hero id match throughout the
        // tests.
        var tabs = Tabs((g, i) => { var s = g.AddComponent<SealedCharacterTab>(); s.HeroID = i; Wire(s); });
        var screen = Make<CharacterManager>("Character", c => { Wire(c); c.charTabController = tabs; });
        // One step runs Start on the tabs and the screen so their labels reflect the save.
        PlayerLoop.Step(0.05f);
        return screen;
    }
    static SealedCharacterTab Sealed(CharacterManager c, int i) => c.charTabController.tabList[i].GetComponent<SealedCharacterTab>();
    static T NewRow<T>(int slot) where T : LevelUpItemManager => Make<T>("row" + slot, r =>
    {
        Wire(r);
        foreach (string b in new[] { "PurchaseButton", "SMSPurchaseButton" }) new GameObject(b).transform.parent = r.transform;
    });
    // A row as WeaponManager fills it: started, then given the hero's item of that slot.
    static T Row<T>(int slot) where T : LevelUpItemManager
    {
        T row = NewRow<T>(slot);
        PlayerLoop.Step(0.05f);
        // Slot indexes hero 0's item list; InitContent comes after Start, and another step follows
        // before labels are read.
        row.InitContent(0, Visitor.Items.HeroWeaponItems(0)[slot]);
        PlayerLoop.Step(0.05f);
        return row;
    }

    [Fact]
    public void HeroScreenShowsLocksAndPricesAndStartsTheStageWithTheSelectedHero()
    {
        Begin();
        var screen = HeroScreen();
        Assert.Equal(Visitor.Items.Diamond.ToString(), screen.UnsealedMoney.text);
        // On a first start hero 0 is open and hero 2 is sealed at a price of 999.
        Assert.Equal((false, true, "999"), (Sealed(screen, 0).unlock.activeSelf, Sealed(screen, 2).unlock.activeSelf, Sealed(screen, 2).sealedMoney.text));
        Assert.True(screen.UnSealButton.activeSelf && screen.UnlockHero.activeSelf); // hero 2 is sealed
        Click(screen.charTabController.tabList[2].gameObject); // a sealed hero's tab offers its unlock (unpaid)
        Click(screen.charTabController.tabList[0].gameObject);
        Click(screen.intoGameButton);
        Assert.False(screen.intoGameButton.GetComponent<BoxCollider>().enabled);
        Assert.Equal((GameStatus.Running, 0), (Visitor.StageInfo.Status, Visitor.Items.SelectedHeroID));
        // The Loading level is loaded within 0.6 s of the start click.
        Run(0.6f);
        Assert.Equal("Loading", Application.loadedLevelName);
    }

    [Fact]
    public void ASealedHeroDoesNotStartAndIsOfferedByThePaymentEntryWhichAnswersUnpaid()
    {
        Begin();
        var screen = HeroScreen();
        Click(screen.charTabController.tabList[2].gameObject);
        Click(screen.intoGameButton);
        Assert.True(screen.intoGameButton.GetComponent<BoxCollider>().enabled);
        // A sealed hero leaves the stage Waiting and records the pay item and hero id for the
        // payment answer.
        Assert.Equal((GameStatus.Waiting, PayItemID.UnlockHero_Girl, 2), (Visitor.StageInfo.Status, PublicStaticManage.payItemId, PublicStaticManage.selectedHeroId));
        // The tab click and the start click each reach the payment entry, which gives the two
        // calls.
        Assert.Equal(2, AndroidActivity.Calls.Count(c => c.Method == "PaySdk"));
        Assert.True(Visitor.Items.Heroes[2].IsLocked && Sealed(screen, 2).unlock.activeSelf);
        Leave();
    }

    [Fact]
    public void DiamondUnlockIsRefusedWithoutEnoughDiamondsWithTheNeedDiamondDialog()
    {
        Begin();
        // Builds the alert prefab with the Message label and button labels the dialog looks up,
        // then places it at its resource path for the screen to instantiate.
        var alert = new GameObject("Panel-Alert");
        new GameObject("Message", typeof(UILabel)).transform.parent = alert.transform;
        foreach (string b in new[] { "DoubleYesButton", "DoubleCancelButton", "SingleYesButton" })
            new GameObject("Label", typeof(UILabel)).transform.parent = new GameObject(b) { transform = { parent = alert.transform } }.transform;
        Resources.Place("UI/Share/Panel-Alert", alert);
        var screen = HeroScreen();
        int diamonds = Visitor.Items.Diamond; // fewer than hero 2's 999
        Click(screen.UnlockHero);
        // The refused unlock keeps the hero locked and leaves the diamond count unchanged.
        Assert.True(Visitor.Items.Heroes[2].IsLocked && diamonds == Visitor.Items.Diamond);
        Assert.Equal("lblNeedDiamond", GameObject.Find("Panel-Alert(Clone)").transform.Find("Message").GetComponent<UILabel>().text);
        Leave();
    }

    [Fact]
    public void CashUnlockOnlyWhenPaidThenTheHeroPlaysAndItsTabOpensNextTime()
    {
        Begin();
        var screen = HeroScreen();
        var levelUp = Make<LevelUpManager>("LevelUp", l => l.unlockCover = new GameObject("cover"));
        var tab = Sealed(screen, 1);
        // With no paid answer set, this click leaves the hero locked.
        Click(tab.gameObject);
        Assert.True(Visitor.Items.Heroes[1].IsLocked && tab.unlock.activeSelf);
        AndroidActivity.AnswerNextPayPaid();
        // After AnswerNextPayPaid the same tab click unlocks hero 1, hiding its lock and the
        // level-up cover.
        Click(tab.gameObject);
        Assert.False(Visitor.Items.Heroes[1].IsLocked || tab.unlock.activeSelf || levelUp.unlockCover.activeSelf);
        Click(screen.intoGameButton);
        Assert.Equal(1, Visitor.Items.SelectedHeroID);
        Leave();
        // After leaving, a fresh tab set with InitHeroTab selects the last chosen hero's tab, but
        // not on the first step; it is checked within 0.15 s more.
        var tabs = Tabs(); tabs.gameObject.AddComponent<InitHeroTab>();
        PlayerLoop.Step(0.05f);
        Assert.False(tabs.tabList[1].isChecked);
        Run(0.15f);
        Assert.True(tabs.tabList[1].isChecked);
    }

    [Fact]
    public void OnTheUnicomChannelHeroOnesUnlockIsBilledByItsOwnRow()
    {
        Begin();
        // The channel decides which billing row is sent; the finally block restores it and leaves
        // even if the click throws.
        PublicStaticManage.sdkId = SdkID.ChinaUnicom;
        try { Click(Sealed(HeroScreen(), 1).gameObject); }
        finally { PublicStaticManage.sdkId = SdkID.ChinaYou2Pay; Leave(); } // the other tests' channel
        // The last native call carries hero 1's unlock name from the Unicom row and a price of
        // 400.
        Assert.Contains("\"props\":\"解锁拉蒂尼奥\",\"money\":\"400\"", AndroidActivity.Calls.Last().ToString());
    }

    [Fact]
    public void WeaponScreenShowsTheHerosGunCannonRowsAndTutorialStepThatAnUpgradeEnds()
    {
        Begin();
        // Tutorial step 5 makes the screen show the box and the tutorial prefab, which the first
        // upgrade then closes.
        Visitor.Items.TutorialStep = 5;
        var levelUp = Make<LevelUpManager>("LevelUp", l => l.unlockCover = new GameObject("cover"));
        // Nine rows: slots 0 to 6 are weapon rows, 7 the shell row and 8 the skill row; the cast
        // lets the mixed types share one array.
        var rows = Enumerable.Range(0, 9).Select(i => i < 7 ? NewRow<WeaponItemManager>(i) : i == 7 ? NewRow<ShellItemManager>(i) : (LevelUpItemManager)NewRow<HeroSkillManager>(i)).ToArray();
        // The box starts hidden, so finding it shown proves the screen opened it.
        var screen = Make<WeaponManager>("Weapon", w => { Wire(w); w.box.SetActive(false); w.tabController = Tabs(); w.ItemManagers = rows; });
        Run(0.1f);
        Assert.Equal(new[] { Visitor.Items.Heroes[0].MainWeapon.Name, "Weapon01", "Weapon04", "Skill01" },
            new[] { screen.gunName.text, screen.gunImage.spriteName, screen.CannonImage.spriteName, screen.skillImage.spriteName });
        var gun = (WeaponItemManager)rows[0];
        Assert.Equal(new[] { "lv. 1", "2200", "50", "80" }, new[] { gun.level.text, gun.gold.text, gun.currentValue.text, gun.NextValue.text });
        Assert.Equal(("+6", "3000"), (((ShellItemManager)rows[7]).hpGrow.text, ((HeroSkillManager)rows[8]).money.text));
        Assert.True(screen.box.activeSelf && screen.tutorial.transform.GetChild(0).name == "Tutorial_Pub(Clone)");
        // Grants exactly the 2200 the gun row's next level costs.
        Visitor.Items.LoginRewardCode(ItemType.Money, 2200);
        Press(gun, "PurchaseButton");
        Assert.Equal(("lv. 2", false), (gun.level.text, screen.box.activeSelf));
        PublicStaticManage._checkIsOpenBox = true; // then a sealed hero's tab gets the unlock cover
        Click(screen.tabController.tabList[2].gameObject);
        // Tab 2's hero shows its own cannon sprite.
        Assert.Equal((true, "Weapon05"), (levelUp.unlockCover.activeSelf, screen.CannonImage.spriteName));
        Click(screen.tabController.tabList[0].gameObject);
        Assert.False(levelUp.unlockCover.activeSelf);
        Leave();
    }

    [Fact]
    public void GoldUpgradeIsRefusedWithoutEnoughGoldAndAtTheLastLevelTheRowShowsMax()
    {
        Begin();
        Visitor.Items.LoginRewardCode(ItemType.Money, 3000);
        var row = Row<HeroSkillManager>(8);
        Press(row, "PurchaseButton"); Press(row, "PurchaseButton"); // 3000, then 4000 with no gold left
        Assert.Equal((2, "lv. 2", "4000"), (Visitor.Items.HeroWeaponItems(0)[8].Level, row.level.text, row.money.text));
        Assert.Contains(AndroidActivity.Calls, c => c.Method == "showToast" && (string)c.Args[0] == "lblSMSNeedMoney");
        // 4100 covers the 4000 price and leaves 100, the gold checked at the end.
        Visitor.Items.LoginRewardCode(ItemType.Money, 4100);
        Press(row, "PurchaseButton"); PlayerLoop.Step(0.05f);
        // Level 3 is the last, so the row shows its max label and hides its show group.
        Assert.Equal(("lv. 3", true, false), (row.level.text, row.max.gameObject.activeSelf, row.show.activeSelf));
        // A press at the last level changes neither level nor gold.
        Press(row, "PurchaseButton");
        Assert.Equal((3, 100), (Visitor.Items.HeroWeaponItems(0)[8].Level, Visitor.Items.Gold));
        Leave();
    }

    [Fact]
    public void SmsUpgradeGoesThroughThePaymentEntryAndOnlyAPaidOneRaisesThreeLevels()
    {
        Begin();
        var row = Row<WeaponItemManager>(1);
        IWeaponItem speed = Visitor.Items.HeroWeaponItems(0)[1];
        // With no paid answer set, the press records the pay item and weapon type but leaves the
        // level at 1.
        Press(row, "SMSPurchaseButton");
        Assert.Equal((PayItemID.WeaponLevelup, WeaponItemType.GunSpeed, 1), (PublicStaticManage.payItemId, PublicStaticManage.weaponItemType, speed.Level));
        Assert.Contains(AndroidActivity.Calls, c => c.Method == "PaySdk");
        AndroidActivity.AnswerNextPayPaid();
        Press(row, "SMSPurchaseButton");
        // A paid answer takes the level from 1 to 4, and the success flag is cleared again
        // afterwards.
        Assert.Equal((4, "lv. 4", false), (speed.Level, row.level.text, PublicStaticManage.isPaySucceeded));
        Leave();
    }

    [Fact]
    public void ShellRowBuysShellsWithGoldWithTheStatusIconAndFirework()
    {
        Begin();
        Resources.Place("UI/Shop/fxBuySuccess", new GameObject("fxBuySuccess", typeof(UISprite), typeof(UISpriteAnimation), typeof(SpriteAnimationController)));
        // 3000 gold is exactly the shell price, so the purchase leaves 0.
        Visitor.Items.LoginRewardCode(ItemType.Money, 3000);
        var shop = new GameObject("shop").AddComponent<Heard>();
        var row = Row<ShellItemManager>(7);
        row.transform.parent = shop.transform;
        Assert.Equal(("lblShell", "+6", "0"), (row.hpLabel.text, row.hpGrow.text, row.hpOld.text));
        // The purchase adds the shown +6 to shells, taking them from 0 to 6.
        Press(row, "PurchaseButton");
        Assert.Equal((6, "6", 0), (Visitor.Items.Shell, row.hpOld.text, Visitor.Items.Gold));
        Assert.Equal(new[] { ItemType.Shell }, shop.got.Single().Items);
        // The firework is created under the row and destroys itself after playing.
        Assert.True(row.transform.Find("fxBuySuccess(Clone)").GetComponent<SpriteAnimationController>().destroyAfterPlay);
        Leave();
    }

    [Fact]
    public void OldPanelsShowCurrentNextValueAndPriceAndMaxWhenNoMoreCanBeBought()
    {
        Begin();
        var panel = Make<MngrPanel>("panel");
        var trait = Make<MngrTrait>("trait", t => { Wire(t); t.transform.parent = panel.transform; t.weaponProperty = WeaponItemType.GunReload; });
        PlayerLoop.Step(0.05f);
        // The last argument is how many more can be bought; here 3 are left.
        trait.propertyPriceData = new PropertyPriceData("reload", 0, 250, 1.2f, 3) { curProperty = 2.5, postProperty = 2 };
        // Toggling the parent panel runs the trait's OnEnable again, which rereads the new data
        // into its labels.
        panel.gameObject.SetActive(false); panel.gameObject.SetActive(true);
        // Reload values show inversely: 2.5 gives 40 and 2 gives 50.
        Assert.Equal(new[] { "40", "50", "250" }, new[] { trait.cur.text, trait.post.text, trait.cost.text });
        // Zero left to buy, so the next click changes nothing.
        trait.propertyPriceData = new PropertyPriceData("reload", 3, 900, 1.2f, 0) { curProperty = 1.25 };
        trait.SendMessage("OnBuyClicked");
        Assert.Equal("50", trait.post.text); // nothing more to buy: the click changes nothing
        trait.UpdateCall();
        // With nothing left, next value and button read Max, the sprite switches, and 1.25 shows
        // as 80.
        Assert.Equal(new[] { "80", "Max", "Max", "bt_fun_4", "900" }, new[] { trait.cur.text, trait.post.text, trait.buyLabel.text, trait.buySprite.spriteName, trait.cost.text });
        Assert.False(trait.buyButton.GetComponent<Collider>().enabled);
        var general = Make<MngrGeneral>("general", Wire);
        // Crit values show as percentages with one decimal: 0.125 gives 12.5% and 0.15 gives
        // 15.0%.
        general.propertyPriceData = new PropertyPriceData("crit", 1, 120, 1.5f, 1) { curProperty = 0.125, postProperty = 0.15 };
        general.SendMessage("OnBuyClicked");
        Assert.Equal(new[] { "12.5%", "15.0%", "120" }, new[] { general.traitCur.text, general.traitPost.text, general.traitCost.text });
        // The item row shows its price as soon as it is activated under the panel.
        var item = Make<MngrItem>("item", i => { Wire(i); i.transform.parent = panel.transform; i.propertyPriceData = new PropertyPriceData("bomb", 0, 50, 1f, 9); });
        Assert.Equal("50", item.cost.text);
    }

    [Fact]
    public void AutoDragScrollsToTheEndStaysThereAndResetsWhenItsPanelIsDisabled()
    {
        Begin();
        var list = Make<AutoDrag>("list", a =>
        {
            // The panel clips to 200 high, while the content below is scaled to 400 high.
            a.gameObject.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 100, 200);
            a.gameObject.AddComponent<UIDraggablePanel>(); a.gameObject.AddComponent<MngrPanel>(); a.autoScroll = true;
            new GameObject("content", typeof(UIWidget)) { transform = { parent = a.transform, localScale = new Vector3(100, 400, 1) } };
        });
        Run(2.5f);
        Assert.Equal(50f, list.transform.localPosition.y);
        Run(10f); // the 400-high list shows its last 200 after 100 steps, and stays there
        Assert.InRange(list.transform.localPosition.y, 100f, 101f);
        // Disabling the MngrPanel on the same object drives the reset.
        list.GetComponent<MngrPanel>().enabled = false; // back to the top, and no more scrolling
        Run(0.5f);
        Assert.Equal(-100f, list.transform.localPosition.y);
        list.GetComponent<MngrPanel>().enabled = true;
        PlayerLoop.Step(0.05f);
        // Re-enabling resumes scrolling, one unit in the next step.
        Assert.Equal(-99f, list.transform.localPosition.y);
    }
}
