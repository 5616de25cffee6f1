/*
 * Declares the contracts through which callers read and change game data: achievements, the bar
 * and its girls, device settings, enemies, heroes and their weapons, items and the shop, the
 * running stage, saving, and triggers. Many actions hand their outcome to an Action<JsonObject>
 * callback, while some return an EventResultID or bool directly and a few do both. IStageVisitor
 * hands out the running hero through HeroState and enemies through GetEnemy, while IItemVisitor
 * exposes hero, weapon item and shop arrays. The internal trigger interfaces pair an ITrigger with
 * an ITriggerAction under a TriggeEvent key and a TriggerTag through ITriggerManager.Add.
 */
using System;
using SimpleJson;

namespace DataCentral
{
    public interface IAchievementItem
    {
        int ID { get; }
        string Name { get; }
        string Description { get; }
        string Icon { get; }
        int Progress { get; }
        int Target { get; }
        bool IsCompleted { get; }
        bool IsReceived { get; }
        bool IsAcquired { get; }
        ItemType AwardItem { get; }
        int AwardQty { get; }
        /// <summary>
        /// The outcome arrives through the callback; IAchievementVisitor.ReceiveAwards does the
        /// same when given an achievement ID instead of an item.
        /// </summary>
        void ReceiveAwards(Action<JsonObject> action);
    }

    public interface IAchievementVisitor
    {
        IAchievementItem[] AllItems { get; }
        IAchievementItem[] InProcessItems { get; }
        IAchievementItem[] CompletedItems { get; }
        int CompletedCount { get; }
        void ReceiveAwards(int achievementID, Action<JsonObject> action);
        /// <summary>
        /// Share returns a bool and also takes a callback, while ShareResult passes a success flag
        /// in as a separate call.
        /// </summary>
        bool Share(int achievementID, Action<JsonObject> action);
        void ShareResult(bool result);
        IAchievementItem CurrentItem { get; }
    }

    public interface IBarVisitor
    {
        IGirlVisitor[] Girls { get; }
        IGirlVisitor CurrentGirl { get; }
        int MeetCount { get; }
        int MeetPrice { get; }
        /// <summary>
        /// RandomMeet and SendGift both return an EventResultID and also hand one to their
        /// callbacks, so a caller can see a result in either place.
        /// </summary>
        EventResultID RandomMeet(bool paid, Action<EventResultID, IGirlVisitor> action);
        EventResultID SendGift(bool paid, int gift, Action<EventResultID, bool> action);
    }

    public interface IDeviceVisitor
    {
        /// <summary>
        /// Each of the three settings pairs a settable property with an EventHandler event of the
        /// same subject.
        /// </summary>
        event EventHandler MusicSwitched;
        event EventHandler SoundSwitched;
        event EventHandler ScreenPitchChanged;
        bool MusicOn { get; set; }
        bool SoundOn { get; set; }
        int ScreenPitch { get; set; }
    }

    public interface IEnemyVisitor
    {
        EnemyType Type { get; }
        int Index { get; }
        int ID { get; }
        string Name { get; }
        int HP { get; }
        int MaxHP { get; }
        float Speed { get; }
        float Damage { get; }
        float AttackInterval { get; }
        float AttackRange { get; }
        float Distance { get; }
        float Accuracy { get; }
        IEnemyVisitor Carrier { get; }
        void BeHit(int weapon, float distance, Action<JsonObject> action);
        void ReachTarget(Action<JsonObject> action);
        void Remove(bool force, Action<JsonObject> action);
    }

    public interface IGift
    {
        int ID { get; }
        string Name { get; }
        string Icon { get; }
        int Price { get; }
        int Favor { get; }
        string Description { get; }
    }

    public interface IGirlVisitor
    {
        int ID { get; }
        string Name { get; }
        string Description { get; }
        int Favor { get; }
        int MaxFavor { get; }
        bool IsMet { get; }
        IGift[] Gifts { get; }
        int Level { get; }
        float BuffRate { get; }
        int BuffDuration { get; }
        string Portrait { get; }
        string Greeting { get; }
        int buffId { get; }
        float guardTime { get; }
        string buffName { get; }
        string buffInfo { get; }
    }

    public interface IHeroItem
    {
        int ID { get; }
        string Name { get; }
        string Description { get; }
        int Price { get; }
        /// <summary>
        /// IsSelected can be set directly, apart from Select, which reports through its callback.
        /// </summary>
        bool IsSelected { get; set; }
        bool IsLocked { get; }
        IHeroWeapon MainWeapon { get; }
        IHeroWeapon SubWeapon { get; }
        int Level { get; }
        int HP { get; }
        string Icon { get; }
        void Unlock(PaymentMethod payment, Action<JsonObject> action);
        void Select(Action<JsonObject> action);
    }

    public interface IHeroVisitor
    {
        int HeroID { get; }
        int HP { get; }
        int MaxHP { get; }
        int CurrentWeapon { get; }
        IWeapon GetWeapon(int index);
        void UseItem(ItemType type, Action<JsonObject> action);
        void SelectWeapon(int weapon, Action<JsonObject> action);
        void Fire(bool fire, Action<JsonObject> action);
        void Reload(Action<JsonObject> action);
        /// <summary>
        /// Unlike the other hero actions here, GainDropItem takes no callback and returns its
        /// EventResultID directly.
        /// </summary>
        EventResultID GainDropItem(ItemType item, int qty);
        void BeHit(int enemyindex, float distance, Action<JsonObject> action);
        void BeBomb(float percent, Action<JsonObject> action);
        void Relive(Action<JsonObject> action);
        void CancelRelive(Action<JsonObject> action);
        void UnlockMissile(Action<JsonObject> action);
    }

    public interface IHeroWeapon
    {
        int wp { get; }
        int Power { get; }
        int Capacity { get; }
        string Name { get; }
        string Icon { get; }
    }

    public interface IItemVisitor
    {
        int Gold { get; }
        int Diamond { get; }
        int Bomb { get; }
        int MedKit { get; }
        int Shell { get; }
        int Grenade { get; }
        int GetItemQty(ItemType item);
        EventResultID LoginRewardCode(ItemType id, int qty);
        /// <summary>
        /// qty is passed by ref, so the call can change the caller's variable as well as return a
        /// result.
        /// </summary>
        EventResultID ExchangeCode(ItemType id, ref int qty);
        int RedoRecharge(int item);
        string PlayerName { get; set; }
        int Stage { get; }
        int adAwardBegin { get; set; }
        bool TutorialFinished { get; set; }
        bool IsNewPlayer { get; }
        bool RatingDone { get; set; }
        bool LoginRewarded { get; set; }
        string LastLoginDate { get; set; }
        string LastShareDate { get; set; }
        string LastGiftDate { get; set; }
        /// <summary>
        /// LoginDays, ShareTimes and GiftTimes are bytes holding 0 to 255; an increment past 255
        /// wraps to 0 in unchecked code.
        /// </summary>
        byte LoginDays { get; set; }
        byte ShareTimes { get; set; }
        byte GiftTimes { get; set; }
        bool MissileUnlocked { get; set; }
        string DeviceID { get; set; }
        string ChannelID { get; set; }
        byte SdkType { get; set; }
        int ReliveCount { get; set; }
        bool IsPaid { get; set; }
        int TutorialStep { get; set; }
        int ClearingDiscount { get; set; }
        /// <summary>
        /// Both ClearingDiscount_ parts are bytes, limited to 0 to 255, beside the int
        /// ClearingDiscount.
        /// </summary>
        byte ClearingDiscount_GoodId { get; set; }
        byte ClearingDiscount_Discount { get; set; }
        IHeroItem[] Heroes { get; }
        int SelectedHeroID { get; }
        IHeroItem SelectedHero { get; }
        void UnlockHero(int heroID, PaymentMethod payment, Action<JsonObject> action);
        IWeaponItem[] HeroWeaponItems(int heroID);
        /// <summary>
        /// An upgrade is addressed here by hero ID and WeaponItemType slot rather than by an
        /// IWeaponItem.
        /// </summary>
        void Upgrade(int heroID, WeaponItemType type, PaymentMethod payment, Action<JsonObject> action);
        IShopItem[] ShopItems { get; }
        void BuyItem(int itemID, PaymentMethod payment, int type, Action<JsonObject> action);
        IShopItem[] RechargeItems { get; }
        void Recharge(int itemID, Action<JsonObject> action);
    }

    internal interface ISavable
    {
        /// <summary>
        /// Load and Save share one signature: the save version, the byte array and the offset at
        /// which this object's data begins.
        /// </summary>
        int Load(int version, byte[] data, int offset);
        void Reset();
        int Save(int version, byte[] data, int offset);
    }

    public interface IShopItem
    {
        int ID { get; }
        /// <summary>
        /// Price is a float here, while IHeroItem.Price is an int.
        /// </summary>
        float Price { get; }
        int Qty { get; }
        string Name { get; }
        string Description { get; }
        void Buy(PaymentMethod payment, Action<JsonObject> action);
    }

    internal interface IStageObject
    {
        /// <summary>
        /// IStageVisitor.OnUpdate has the same float deltaTime signature as OnUpdate here.
        /// </summary>
        void OnEnterStage();
        void OnUpdate(float deltaTime);
        void OnExitStage();
    }

    public interface IStageVisitor
    {
        int Stage { get; }
        int PreviousStage { get; }
        int StageTotalEnemy { get; }
        int HeroLevel { get; }
        int CurrentRush { get; }
        bool IsOnGoing { get; }
        int Credit { get; }
        int HumanKilled { get; }
        int VehicleKilled { get; }
        int ShipKilled { get; }
        int TransportKilled { get; }
        float StageProgress { get; }
        float MissRate { get; }
        int HeroIndex { get; }
        HeroBuff[] HeroBuffs { get; }
        IHeroVisitor HeroState { get; }
        GameStatus Status { get; }
        void StageLoaded();
        /// <summary>
        /// StartGame takes the hero ID, and NextGame takes a buff ID rather than a hero.
        /// </summary>
        void StartGame(int heroid, Action<JsonObject> callback);
        void NextGame(int buffid, Action<JsonObject> callback);
        void QuitGame(Action<JsonObject> callback);
        void PauseGame(Action<JsonObject> callback);
        void ResumeGame(Action<JsonObject> callback);
        IEnemyVisitor GetEnemy(int index);
        void OnUpdate(float deltaTime);
    }

    internal interface ITrigger
    {
        /// <summary>
        /// isDel, tag and vE can be set from outside, while maxTimes and curTimes are read-only
        /// here.
        /// </summary>
        bool isDel { get; set; }
        TriggerTag tag { get; set; }
        int maxTimes { get; }
        int curTimes { get; }
        VisitEvent vE { get; set; }
        /// <summary>
        /// Callers that omit arg pass 0; C# compiles the default into each call site, so changing
        /// it here needs those callers rebuilt.
        /// </summary>
        bool Trigge(double arg = 0);
    }

    internal interface ITriggerAction
    {
        void OnResponse();
        void OnResponse(ref JsonObject jo);
        void OnResponse(ref double info, double arg);
    }

    internal interface ITriggerManager
    {
        void Add(TriggeEvent te, ITrigger iT, ITriggerAction iTA, TriggerTag tg);
        /// <summary>
        /// The Remove overloads match by event and trigger, by event and tag, or by tag alone.
        /// </summary>
        void Remove(TriggeEvent te, ITrigger iT);
        void Remove(TriggeEvent te, TriggerTag tg);
        void Remove(TriggerTag tg);
        void Clear();
        /// <summary>
        /// The three Trigge overloads carry the same arguments as the three
        /// ITriggerAction.OnResponse overloads, with the TriggeEvent added in front.
        /// </summary>
        bool Trigge(TriggeEvent te);
        bool Trigge(TriggeEvent te, ref JsonObject jo);
        bool Trigge(TriggeEvent te, ref double info, double arg);
    }

    /// <summary>
    /// weaponType is the weapon index: 0 gun, 1 cannon, 2 laser.
    /// </summary>
    public interface IWeapon
    {
        int weaponType { get; }
        int weaponID { get; }
        float attack { get; }
        int capacity { get; }
        int bulletQty { get; }
        float RocketPrice { get; }
        void OnUpgrade();
        /// <summary>
        /// SetFire and Reload return an EventResultID directly instead of taking a callback.
        /// </summary>
        EventResultID SetFire(bool fire);
        EventResultID Reload();
    }

    public interface IWeaponItem
    {
        int Id { get; }
        int HeroId { get; }
        WeaponItemType Type { get; }
        int Level { get; }
        bool IsMax { get; }
        int NextLvCost { get; }
        float Value { get; }
        float NextLvValue { get; }
        string Name { get; }
        string FullName { get; }
        string Info { get; }
        void Upgrade(PaymentMethod method, Action<JsonObject> action);
        /// <summary>
        /// UpgradeMax takes neither a PaymentMethod nor a callback, unlike Upgrade.
        /// </summary>
        void UpgradeMax();
    }
}
