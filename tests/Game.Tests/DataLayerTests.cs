/*
 * Tests drive the game's data layer through the static Visitor facade, one job per test and then
 * the refusal paths. Each test begins with Fresh, which calls TestHost.NewProcess and
 * Visitor.start, grants starting gold and diamonds through the login-reward path, and wires
 * EnemyDied to the hero as the stage scene would. Call runs a callback-style request and captures
 * its reply on the spot. Id turns that reply into an EventResultID. Stage time moves only through
 * Step, which feeds OnUpdate in 0.1 s slices and can clear the field after each slice with
 * KillAll, so Win can play a whole stage. Fresh must run before any other helper, and Start before
 * any stage or hero call.
 */
using System;
using System.Linq;
using System.Threading;
using DataCentral;
using SimpleJson;
using UnityEngine;
using Xunit;
using static DataCentral.EventResultID;

// The data layer: each job through Visitor and its visitor interfaces, as the screens call them
// (a request, or the interface's method with its callback); then the rules and error paths, one group each.
public class DataLayerTests
{
    /// <summary>
    /// These properties are expression-bodied, so each use reads Visitor again rather than keeping
    /// a reference taken before Fresh restarted it.
    /// </summary>
    static IItemVisitor Items => Visitor.Items;
    static IStageVisitor Stage => Visitor.StageInfo;
    static IHeroVisitor Hero => Visitor.PlayerModel;

    /// <summary>
    /// The defaults of zero make a test start with no gold and no diamonds unless it asks for them.
    /// </summary>
    static void Fresh(int gold = 0, int diamonds = 0)
    {
        TestHost.NewProcess();
        Visitor.start();
        // Starting funds come in through the same reward call the login screen uses, so every
        // later balance in these tests is counted from these two amounts.
        Items.LoginRewardCode(ItemType.Money, gold);
        Items.LoginRewardCode(ItemType.ToneCoin, diamonds);
        // GameStage's part: what a dead enemy drops reaches the hero.
        Visitor.on(VisitEvent.EnemyDied, e => Hero.GainDropItem((ItemType)(int)e["dropitem"], (int)e["dropqty"]));
    }
    // The reply a request's callback got (null: none came).
    static JsonObject Call(Action<Action<JsonObject>> request) { JsonObject reply = null; request(r => reply = r); return reply; }
    /// <summary>
    /// A reply that holds a "success" key counts as Success whatever else it carries. Any other
    /// reply must carry "resultid". A null reply, meaning no callback came, cannot be read here.
    /// </summary>
    static EventResultID Id(JsonObject reply) => reply.ContainsKey("success") ? Success : (EventResultID)reply["resultid"];
    static EventResultID Start() => Id(Call(cb => Stage.StartGame(Items.SelectedHeroID, cb)));
    static void Step(float seconds, bool kill = false)
    {
        // The loop runs in slices of 0.1 s. The 1e-4 margin keeps float drift from adding an extra
        // slice: Step(1f) makes 10 updates, Step(0.2f) makes 2 and Step(29.9f) makes 299.
        for (float t = 0; t < seconds - 1e-4f; t += 0.1f) { Stage.OnUpdate(0.1f); if (kill) KillAll(); }
    }
    /// <summary>
    /// Only enemy indices 0 to 29 are scanned. The first live one is returned, or null if there is
    /// none.
    /// </summary>
    static IEnemyVisitor Enemy() => Enumerable.Range(0, 30).Select(Stage.GetEnemy).FirstOrDefault(e => e != null);
    static void KillAll()
    {
        // Each pass takes the first live enemy, hits it until its HP reaches 0 and removes it. The
        // loop ends only when GetEnemy reports no enemy at any scanned index.
        for (IEnemyVisitor e = Enemy(); e != null; e = Enemy())
        {
            while (e.HP > 0) e.BeHit(0, 0f, null);
            e.Remove(false, null);
        }
    }
    // Plays the stage that starts now to its end, every enemy shot with the gun.
    static void Win() { Start(); for (int f = 0; f < 3000 && Stage.Status != GameStatus.Waiting; f++) Step(0.1f, true); }

    /// <summary>
    /// The bomb pack costs 50 diamonds, so 100 becomes 50 and three bombs arrive.
    /// </summary>
    [Fact]
    public void ShopSellsPacksForDiamondsAndShellsForGold()
    {
        Fresh(gold: 5000, diamonds: 100);
        IShopItem bombs = Items.ShopItems.First(i => i.ID == 16); // "轰炸x3"
        Assert.Equal(Success, Id(Call(cb => bombs.Buy(PaymentMethod.ByToneCoin, cb))));
        Assert.Equal((50f, 3, 50), (bombs.Price, Items.Bomb, Items.Diamond));
        // Shells are the cannon's shell item, sold for gold: 6 for 3000 (row 0 of the bazooka table).
        IWeaponItem shells = Items.HeroWeaponItems(0)[(int)WeaponItemType.CannonShell];
        // Gold drops from 5000 to 2000 for the shells.
        Assert.Equal(Success, Id(Call(cb => shells.Upgrade(PaymentMethod.ByMoney, cb))));
        Assert.Equal((6, 2000), (Items.Shell, Items.Gold));
    }

    /// <summary>
    /// Unlocking hero 1 leaves 1 of the 1000 diamonds, so the unlock costs 999. Selecting her makes
    /// her the hero StartGame is given through SelectedHeroID.
    /// </summary>
    [Fact]
    public void AHeroUnlockedWithDiamondsAndSelectedIsTheOneAStageStartsWith()
    {
        Fresh(diamonds: 1000);
        IHeroItem hero = Items.Heroes[1];
        Assert.Equal(Success, Id(Call(cb => hero.Unlock(PaymentMethod.ByToneCoin, cb))));
        Assert.Equal(Success, Id(Call(hero.Select)));
        Assert.Equal((false, 1, 1), (hero.IsLocked, Items.Diamond, Items.SelectedHeroID));
        Assert.Equal(Success, Start());
        // One update is needed to enter the stage before the hero's weapons can be read.
        Stage.OnUpdate(0.1f);
        // Her shotgun (weapon row 1, 25 a shot); her HP 100 less 20 before stage 10.
        IWeapon gun = Hero.GetWeapon(0);
        Assert.Equal((1, 1, 25f, 80), (Hero.HeroID, gun.weaponID, gun.attack, Hero.MaxHP));
    }

    [Fact]
    public void AWeaponItemUpgradedRaisesItsLevelAndValueForItsCost()
    {
        Fresh(gold: 3000, diamonds: 10);
        IWeaponItem power = Items.HeroWeaponItems(0)[(int)WeaponItemType.GunPower];
        // At level 1, 3000 gold pays the cost of 2200, leaving 800, and the next level then costs
        // 4000.
        Assert.Equal((1, 5f, 2200), (power.Level, power.Value, power.NextLvCost));
        Assert.Equal(Success, Id(Call(cb => power.Upgrade(PaymentMethod.ByMoney, cb))));
        Assert.Equal((2, 8f, 800, 4000), (power.Level, power.Value, Items.Gold, power.NextLvCost));
        // Short of gold, diamonds buy what is missing in bars of 10000 gold for 10.
        Assert.Equal(Success, Id(Call(cb => power.Upgrade(PaymentMethod.ByToneCoin, cb))));
        // Worked: 800 gold is short of 4000, so one bar of 10000 is bought for the 10 diamonds,
        // and 800 + 10000 − 4000 = 6800 is left.
        Assert.Equal((3, 12f, 6800, 0), (power.Level, power.Value, Items.Gold, Items.Diamond));
        // With gold to spare, the diamond way buys no bar and pays the price in gold.
        Items.LoginRewardCode(ItemType.Money, 20000);
        int price = power.NextLvCost;
        Assert.Equal(Success, Id(Call(cb => power.Upgrade(PaymentMethod.ByToneCoin, cb))));
        // Gold goes from 6800 to 26800 and loses only this level's price, while diamonds stay at
        // 0.
        Assert.Equal((4, 26800 - price, 0), (power.Level, Items.Gold, Items.Diamond));
    }

    [Fact]
    public void CashBuysAndRechargesAreGrantedOnlyWhenPaid()
    {
        Fresh();
        // A HierarchyManager with a UI root object is created before the pay path runs.
        new GameObject("-HierarchyManager").AddComponent<HierarchyManager>().GUIroot = new GameObject("UI Root");
        AndroidActivity.Reset();
        // Every pay flag is static, so it is set here explicitly rather than taken from an earlier
        // test.
        PublicStaticManage.isDemoVersion = PublicStaticManage.isPaying = PublicStaticManage.isPaySucceeded = false;
        PublicStaticManage.isAndroidPay = true;
        PublicStaticManage.sdkId = SdkID.ChinaYou2Pay;
        PublicStaticManage.payItemId = PayItemID.Speacial;
        PublicStaticManage.specialItemId = SpeacialItemID.Bomb;
        // The shop row's part: a paid order is granted by cash.
        Callback paid = () => { if (PublicStaticManage.isPaySucceeded) Items.BuyItem(16, PaymentMethod.ByCash, -1, null); };
        // The grant is attached to the message that the pay path broadcasts, as the shop row does.
        Messenger.AddListener("ALVOZOUpdate", paid);
        // This first order has no prepared paid answer, so isPaySucceeded stays false and no bombs
        // are granted.
        PublicStaticManage.AndroidBuyItem();
        int unpaid = Items.Bomb;
        // Only the next order is answered as paid, and that order is the one that yields the three
        // bombs.
        AndroidActivity.AnswerNextPayPaid();
        PublicStaticManage.AndroidBuyItem();
        Messenger.RemoveListener("ALVOZOUpdate", paid);
        // The static success flag is cleared and the listener removed so neither reaches later
        // tests.
        PublicStaticManage.isPaySucceeded = false;
        Assert.Equal((0, 3), (unpaid, Items.Bomb));

        // Diamonds come from the store: nothing until it reports a receipt the server accepts.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", GameServer.Server.Start());
        try
        {
            // The recharge's callback is never invoked in this flow; the assertion at the end
            // expects reply to still be null.
            JsonObject reply = Call(cb => Items.Recharge(2, cb));
            bool Granted(int tries, Action store)
            {
                // Granted polls until diamonds appear or the tries run out. It calls the store on
                // every tenth try and steps the player loop by 0.01 s with a 10 ms sleep each
                // time. So 1000 tries can call the store up to 100 times over about 10 s.
                for (int i = 0; i < tries && Items.Diamond == 0; i++) { if (i % 10 == 0) store(); PlayerLoop.Step(0.01f); Thread.Sleep(10); }
                return Items.Diamond != 0;
            }
            // With no store report and no accepted receipt, about 1 s of polling must grant
            // nothing.
            Assert.False(Granted(100, () => { }));
            // The server is told to accept this receipt before the store reports it.
            GameServer.Server.AcceptReceipt("receipt-2", "jaltevio.fortress.tw30");
            Assert.True(Granted(1000, () => AndroidActivity.UnitySendMessage("Iap", "IapPurchaseSuccessed", "receipt-2")));
            // Recharge option 2 gives 900 diamonds.
            Assert.Equal((900, null), (Items.Diamond, reply));
        }
        finally { GameServer.Server.Stop(); Environment.SetEnvironmentVariable("GAME_SERVER_URL", null); }
    }

    [Fact]
    public void LoginRewardsAreAddedAndExchangeCodesStopAtTheirLimit()
    {
        Fresh();
        Assert.Equal(Success, Items.LoginRewardCode(ItemType.Money, 500));
        int qty = 60;
        // Exchange codes take qty by ref and write back how many were actually given.
        Assert.Equal(Success, Items.ExchangeCode(ItemType.Bomb, ref qty));
        qty = 60; // codes give 99 bombs at most: 39 of these
        // Worked: 60 bombs are already held against a cap of 99, so the second 60 is cut to 39 and
        // the result is ItemExchangeIsMax.
        Assert.Equal((ItemExchangeIsMax, 39), (Items.ExchangeCode(ItemType.Bomb, ref qty), qty));
        qty = 1;
        // At the cap, even a single bomb is refused, and qty comes back as 0.
        Assert.Equal((ItemExchangeIsMax, 0), (Items.ExchangeCode(ItemType.Bomb, ref qty), qty));
        Assert.Equal((500, 99), (Items.Gold, Items.Bomb));
    }

    [Fact]
    public void AStageIsPlayedRoundByRoundToAWinThatOpensTheNextStage()
    {
        Fresh();
        int round = 1, created = 0, shots = 0;
        JsonObject win = null;
        // The handlers keep the last round, count creations and count only shots from weapon 0.
        Visitor.on(VisitEvent.NextRound, e => round = (int)e["round"]);
        Visitor.on(VisitEvent.EnemyCreated, e => created++);
        Visitor.on(VisitEvent.HeroShoot, e => shots += (int)e["weaponindex"] == 0 ? 1 : 0);
        Visitor.on(VisitEvent.GameWin, e => win = e);
        Assert.Equal(Success, Start());
        Stage.OnUpdate(0.1f); // enters the stage
        IWeapon gun = Hero.GetWeapon(0);
        Hero.Fire(true, null);
        Step(1f); // a shot every 0.153 s
        Hero.Fire(false, null);
        // At 0.153 s a shot over 1 s, the gun fires 7 shots, and its 50-round clip keeps 43.
        Assert.Equal((7, 43), (shots, gun.bulletQty));
        Assert.Equal(Success, Id(Call(Hero.Reload)));
        Hero.SelectWeapon(1, null);
        // The reload already refilled the clip to 50 before the weapon was switched to 1.
        Assert.Equal((50, 1), (gun.bulletQty, Hero.CurrentWeapon));
        Hero.SelectWeapon(0, null);

        // The cap of 3000 slices, which is 300 s of stage time, keeps a stage that never reports a
        // win from looping forever.
        for (int f = 0; f < 3000 && win == null; f++) Step(0.1f, true);
        // The tutorial: 5 balloons, a tank, 30 and 8 soldiers; each kill drops gold, the win adds 60.
        Assert.Equal((4, 44, 38, 1, 1f), (round, created, Stage.HumanKilled, Stage.VehicleKilled, Stage.StageProgress));
        Assert.Equal((GameStatus.Waiting, 1, 718), (Stage.Status, Items.Stage, Items.Gold));
        Assert.Equal(Success, Start());
        // The next start is stage 1, and stage 0 is recorded as the one before it.
        Assert.Equal((1, 0), (Stage.Stage, Stage.PreviousStage));
    }

    [Fact]
    public void AHeroUsesItemsIsHitUntilDeadIsRelivedOnceAndThenTheStageIsLost()
    {
        Fresh();
        Win(); // the tutorial, where the hero takes no damage
        Items.LoginRewardCode(ItemType.MedKits, 1);
        Items.LoginRewardCode(ItemType.Bomb, 1);
        bool over = false;
        Visitor.on(VisitEvent.GameOver, e => over = true);
        Start();
        // Two slices put the hero into stage 1 with 120 HP.
        Step(0.2f); // stage 1: HP 150 less 30
        // A blast of 0.5 takes 60 of the 120 HP.
        Hero.BeBomb(0.5f, null);
        Assert.Equal((120, 60), (Hero.MaxHP, Hero.HP));
        Hero.UseItem(ItemType.MedKits, null);
        Assert.Equal((120, 0), (Hero.HP, Items.MedKit));
        IEnemyVisitor soldier = Enemy();
        Assert.Equal(Success, Id(Call(cb => Hero.UseItem(ItemType.Bomb, cb))));
        // The test applies the strike's hit itself, with the bomb's weapon index.
        soldier.BeHit((int)Constant.IndexWeapon.Bomb, 0f, null); // the air strike it calls in
        Assert.Equal((0, 0), (soldier.HP, Items.Bomb));

        Hero.BeBomb(0.5f, null);
        // Two more blasts of 0.5 take the remaining 120 HP, so HP ends at 0 rather than below it.
        Hero.BeBomb(0.5f, null);
        Assert.Equal(0, Hero.HP);
        // Reliving restores full HP without firing GameOver.
        Assert.Equal(Success, Id(Call(Hero.Relive)));
        Assert.Equal((120, false), (Hero.HP, over));
        Hero.BeBomb(1f, null);
        // After the second death the relive is declined. That ends the stage with GameOver, and
        // Items.Stage stays at 1 because the stage was not won.
        Assert.Equal(Success, Id(Call(Hero.CancelRelive)));
        Assert.Equal((true, GameStatus.Waiting, 1), (over, Stage.Status, Items.Stage));
    }

    [Fact]
    public void ADroppedBuffChangesTheHeroForItsDurationOnly()
    {
        Fresh();
        Start();
        Stage.OnUpdate(0.1f);
        IWeapon gun = Hero.GetWeapon(0);
        Hero.GainDropItem(ItemType.PowerUp, 1); // "威力加强": +50% for 30 s
        float first = gun.attack;
        // 29.9 s is 299 slices, still inside the 30 s buff. The extra 0.2 s passes its end, and
        // the attack goes back from 7.5 to 5.
        Step(29.9f);
        float last = gun.attack;
        Step(0.2f);
        Assert.Equal((7.5f, 7.5f, 5f), (first, last, gun.attack));
    }

    [Fact]
    public void AGirlMetAtTheBarTakesGiftsForFavourAndGuardsTheHeroInAStage()
    {
        Fresh(diamonds: 1000);
        int meets = 0;
        bool levelUp = false;
        IGirlVisitor girl = null;
        // The loop meets again until the girl with ID 0 appears. Each meeting costs 10 diamonds,
        // which is where the 10 × meets in the balance below comes from.
        do { Visitor.Pub.RandomMeet(false, (r, g) => girl = g); meets++; } while (girl.ID != 0); // Amy
        Assert.Equal(Success, Visitor.Pub.SendGift(false, girl.Gifts[0].ID, (r, up) => levelUp = up)); // a rose, +5
        Assert.Equal((5, 1, true), (girl.Favor, girl.Level, levelUp));
        Assert.Equal(Success, Visitor.Pub.SendGift(false, girl.Gifts[1].ID, (r, up) => levelUp = up)); // whisky, +10
        // The two gifts cost 25 diamonds together and raise favour from 5 to 15, which lifts her
        // from level 1 to 3.
        Assert.Equal((15, 3, true, 1000 - 10 * meets - 25), (girl.Favor, girl.Level, levelUp, Items.Diamond));

        // Her level-3 guard, "防弹力场Lv.2": after 18 hits, no damage for 10 s.
        Win();
        Start();
        Step(0.2f);
        // After 18 hits from a live enemy the guard is up, so the next blast does no damage.
        for (int i = 0; i < 18; i++) Hero.BeHit(Enemy().Index, 0f, null);
        Hero.BeBomb(0.5f, null);
        Assert.Equal(120, Hero.HP);
        // 10.1 s passes the 10 s guard, so a blast of 0.5 takes 60 of the 120 HP again.
        Step(10.1f);
        Hero.BeBomb(0.5f, null);
        Assert.Equal(60, Hero.HP);
    }

    [Fact]
    public void AchievementsProgressFromPlayAndGiveTheirAwardOnceAndAShareReward()
    {
        Fresh(gold: 3000);
        // Item searches both lists, so it finds an achievement whether or not it is complete.
        IAchievementItem Item(int id) => Visitor.Achievements.InProcessItems.Concat(Visitor.Achievements.CompletedItems).First(a => a.ID == id);
        Items.Upgrade(0, WeaponItemType.CannonShell, PaymentMethod.ByMoney, null); // shells bought once: "炮筒准备"
        Win(); // the tutorial: "新兵初阵", and 44 kills toward "击杀破百"
        Assert.Equal((true, true, 44, 3000), (Item(15).IsCompleted, Item(0).IsCompleted, Item(32).Progress, Item(51).Progress));
        Assert.Equal(2, Visitor.Achievements.CompletedCount);
        Assert.Equal(Success, Id(Call(Item(15).ReceiveAwards)));
        // Worked: 718 gold plus the award gives 5718, so this achievement pays 5000. The completed
        // count drops from 2 to 1 once its award is received.
        Assert.Equal((true, 1, 5718), (Item(15).IsReceived, Visitor.Achievements.CompletedCount, Items.Gold));
        Assert.True(Visitor.Achievements.Share(15, null));
        Assert.Equal(15, Visitor.Achievements.CurrentItem.ID);
        // The first successful share pays 5 diamonds. The second share of the same item pays
        // nothing.
        Visitor.Achievements.ShareResult(true);
        Visitor.Achievements.Share(15, null);
        Visitor.Achievements.ShareResult(true);
        Assert.Equal(5, Items.Diamond); // once only
    }

    [Fact]
    public void TheMusicAndSoundSwitchesRaiseTheirEvents()
    {
        Fresh();
        string heard = "";
        // Each setter raises its own event, and the order of heard shows music first and then
        // sound.
        Visitor.Device.MusicSwitched += (s, e) => heard += "music;";
        Visitor.Device.SoundSwitched += (s, e) => heard += "sound;";
        Visitor.Device.MusicOn = false;
        Visitor.Device.SoundOn = true;
        Assert.Equal(("music;sound;", false, true), (heard, Visitor.Device.MusicOn, Visitor.Device.SoundOn));
    }

    // ---- The rules and error paths the jobs rest on, one group each ----

    [Fact]
    public void PaymentsShortOfDiamondsOrGoldOrPastAFullStockAreRefusedAndChangeNothing()
    {
        Fresh(diamonds: 40);
        // 40 diamonds is short of the 50-diamond pack and of the hero unlock.
        Assert.Equal(CoinNotEnough, Id(Call(cb => Items.BuyItem(16, PaymentMethod.ByToneCoin, -1, cb))));
        Assert.Equal(CoinNotEnough, Id(Call(cb => Items.Heroes[1].Unlock(PaymentMethod.ByToneCoin, cb))));
        JsonObject reply = Call(cb => Items.Upgrade(0, WeaponItemType.GunPower, PaymentMethod.ByMoney, cb));
        // The refusal carries the diamonds that would cover the missing gold.
        Assert.Equal((MoneyNotEnough, 10), (Id(reply), (int)reply["tonecoin"])); // the diamonds the gold would cost
        Items.LoginRewardCode(ItemType.ToneCoin, 60);
        Items.LoginRewardCode(ItemType.Bomb, 99); // bombs full: a bomb pack is not sold
        // With 100 diamonds the price is covered, but 99 bombs is a full stock, so the pack is
        // still refused.
        Assert.Equal(ItemIsFull, Id(Call(cb => Items.BuyItem(16, PaymentMethod.ByToneCoin, -1, cb))));
        // None of the refusals changed a balance, a lock or a level.
        Assert.Equal((100, 0, 99, true, 1), (Items.Diamond, Items.Gold, Items.Bomb, Items.Heroes[1].IsLocked, Items.HeroWeaponItems(0)[0].Level));
    }

    [Fact]
    public void LockedHeroesCannotBeChosenAndAMaxedItemCannotBeUpgraded()
    {
        Fresh(gold: 5000);
        // A locked hero is refused both by Select and by StartGame with its ID.
        Assert.Equal(HeroIsLocked, Id(Call(Items.Heroes[2].Select)));
        Assert.Equal(HeroIsLocked, Id(Call(cb => Stage.StartGame(2, cb))));
        Assert.Equal(HeroIsUnlocked, Id(Call(cb => Items.Heroes[0].Unlock(PaymentMethod.ByToneCoin, cb))));
        IWeaponItem power = Items.HeroWeaponItems(0)[(int)WeaponItemType.GunPower];
        // Worked: 1 + 7 × 3 would be 22, but the level stops at the maximum of 21. The cash route
        // leaves the 5000 gold untouched.
        for (int i = 0; i < 7; i++) power.Upgrade(PaymentMethod.ByCash, null); // a paid cash upgrade gives 3 levels
        Assert.Equal((21, true), (power.Level, power.IsMax));
        Assert.Equal(LevelIsMax, Id(Call(cb => power.Upgrade(PaymentMethod.ByMoney, cb))));
        // The refused start left the selection at hero 0 and the stage waiting.
        Assert.Equal((0, GameStatus.Waiting, 5000), (Items.SelectedHeroID, Stage.Status, Items.Gold));
    }

    [Fact]
    public void AStageStartsOnlyWhenWaitingPausesOnlyWhenRunningAndResumesOnlyWhenPaused()
    {
        Fresh();
        // Before any start, neither pause nor quit is accepted.
        Assert.Equal((GameNotRunning, GameNotRunning), (Id(Call(Stage.PauseGame)), Id(Call(Stage.QuitGame))));
        Start();
        Stage.OnUpdate(0.1f);
        // While running, a second start is refused, and resume is refused because nothing is
        // paused.
        Assert.Equal((GameRunning, GameNotPaused), (Start(), Id(Call(Stage.ResumeGame))));
        Assert.Equal((Success, GameStatus.Paused), (Id(Call(Stage.PauseGame)), Stage.Status));
        // Resume returns the stage to running, and quit then brings it back to Waiting.
        Assert.Equal((Success, Success, GameStatus.Waiting), (Id(Call(Stage.ResumeGame)), Id(Call(Stage.QuitGame)), Stage.Status));
    }

    [Fact]
    public void InAStageWeaponsReloadOnlyAPartClipAndFireOnlyLoadedAndOnlyMedKitsAndBombsInStockAreUsed()
    {
        Fresh();
        Start();
        Stage.OnUpdate(0.1f);
        IWeapon gun = Hero.GetWeapon(0), cannon = Hero.GetWeapon(1);
        // A full clip refuses reload, and a firing gun refuses it as well.
        Assert.Equal((WeaponFullClip, Success, WeaponFiring), (gun.Reload(), gun.SetFire(true), gun.Reload()));
        Step(8f); // 50 shots, then 2.5 s to reload
        Assert.Equal((WeaponReloading, WeaponNoAmmo), (gun.SetFire(true), cannon.Reload())); // no shells
        // Only weapons 0 and 1 exist.
        Assert.Equal(IndexOutOfRange, Id(Call(cb => Hero.SelectWeapon(2, cb))));
        // A med kit needs lost HP, every item its stock.
        Items.LoginRewardCode(ItemType.MedKits, 1);
        // The hero is at full HP, so the med kit is refused and the stock stays at 1.
        Assert.Equal(HPFull, Id(Call(cb => Hero.UseItem(ItemType.MedKits, cb))));
        Assert.Equal(ItemNotEnough, Id(Call(cb => Hero.UseItem(ItemType.Bomb, cb))));
        // Shells cannot be used from the item slot at all.
        Assert.Equal(ItemForbidden, Id(Call(cb => Hero.UseItem(ItemType.Shell, cb))));
        Assert.Equal(1, Items.MedKit);
    }

    [Fact]
    public void AnAwardWaitsForCompletionSharesGoOneAtATimeAndTheBarWantsDiamonds()
    {
        Fresh(diamonds: 5);
        // An award is refused until its achievement is complete.
        Assert.Equal(AchievementNotCompleted, Id(Call(cb => Visitor.Achievements.ReceiveAwards(15, cb))));
        // Sharing needs no completion, but only one share can be pending at a time.
        Assert.True(Visitor.Achievements.Share(15, null));
        Assert.False(Visitor.Achievements.Share(0, null));
        Visitor.Achievements.ShareResult(false); // not shared: no reward
        EventResultID met = Success;
        // 5 diamonds does not pay for a meeting, so no girl becomes current.
        Visitor.Pub.RandomMeet(false, (r, g) => met = r);
        Assert.Equal((CoinNotEnough, null), (met, Visitor.Pub.CurrentGirl));
        Visitor.Pub.RandomMeet(true, (r, g) => { }); // a meeting paid in cash
        IGirlVisitor girl = Visitor.Pub.CurrentGirl;
        // Even after a cash meeting, a gift still costs diamonds, and the 5 held are not enough.
        Assert.Equal(CoinNotEnough, Visitor.Pub.SendGift(false, girl.Gifts[0].ID, null));
        Assert.Equal((0, 5, 0), (girl.Favor, Items.Diamond, Items.Gold));
    }
}
