/*
 * Names the values the data layer shares with its callers: achievement kinds, states and trigger
 * events, buffs, enemy kinds and statistics, result codes for requested actions, game states,
 * item, payment, weapon and language kinds, trigger events and tags, and visit events. Members
 * without an explicit value are numbered by position, so inserting a member shifts the later
 * implicit values. Several enums keep sentinels beside their real members, such as Null at -1 and
 * a Count or All member at or past the last real value. A second namespace, Constant, names weapon
 * indices of a hit.
 */
namespace DataCentral
{
    internal enum AchievementDataType
    {
        Null = -1,
        /// <summary>
        /// Numbering starts at 1, so 0 has no name here: a default or zero-filled field of this
        /// type holds neither Null nor a real kind.
        /// </summary>
        CurrentStage = 1,
        BuyShellQty,
        BuyBombQty,
        BuyMedKitsQty,
        TotalSpendGold,
        PowerMaxLevel,
        AmmoMaxLevel,
        SpeedMaxLevel,
        ReloadMaxLevel,
        TotalMaxLevel,
        TotalKillEnemy,
        TotalKillAPC,
        TotalKillTank,
        TotalKillParaboy,
        TotalKillPlane,
        TotalKillLandingBoat,
        TotalKillMachine,
        TotalKillCruiser,
        HitRate,
        PlaneRunAwayInStage,
        ParaboyLandInStage,
        PanzerRunAwayInStage,
        LandingBoatLoadedInStage,
        ReachQtyInStage,
        ContinuedStageClear,
        HoldGoldMax,
        ResidueHP,
        UseShellQtyInStage,
        UseMedicalKitsQtyInStage,
        RetryQty,
        /// <summary>
        /// Count is 30, the number of kinds from CurrentStage (1) to RetryQty (30), so it shares
        /// RetryQty's value, and the two cannot both be case labels in one switch.
        /// </summary>
        Count = 30
    }

    internal enum AchievementStatus
    {
        Waiting,
        InProcess,
        Completed,
        Closed
    }

    internal enum AchievementTriggerEvent
    {
        Null = -1,
        /// <summary>
        /// StageClear starts at 1 and 0 is unnamed, so a default value of this enum is neither Null
        /// nor a trigger event.
        /// </summary>
        StageClear = 1,
        StageFailed,
        BuyItem,
        SkillUpgrade,
        KillEnemy,
        GainMoney,
        SpendMoney,
        UseItem,
        StageClearWithoutItem,
        StageClearWithPlane,
        StageClearWithAPC,
        StageClearWithLandingBoat,
        HeroBeHit
    }

    public enum BuffType
    {
        PowerUp,
        SpeedUp,
        DamageOff,
        AllUp,
        MoneyAdd,
        MultiLevel,
        CapacityUp,
        ReloadUp,
        CannonPowerUp
    }

    internal enum EnemyDataType
    {
        QtyKilledByGun,
        QtyKilledByCannon,
        QtyKilledByGrenade,
        QtyKilledByBomb,
        QtyCreated,
        QtyReachFront,
        QtyRunAway,
        /// <summary>
        /// Count is 7, the number of members above it; TotalKilled (8) comes after it, so an array
        /// sized by Count has no slot for TotalKilled.
        /// </summary>
        Count,
        TotalKilled
    }

    public enum EnemyKind
    {
        Human = 1,
        Machinery = 2,
        /// <summary>
        /// All is 3, the bitwise OR of Human (1) and Machinery (2).
        /// </summary>
        All = 3
    }

    public enum EnemyType
    {
        Soldier,
        Paraboy,
        Captain,
        LandingBoat,
        Cruiser,
        APC,
        Tank,
        Transport,
        LightTank,
        MediumTank,
        HeavyTank,
        SuicideBomber,
        BazookaSoldier,
        SubmachineGunner,
        HiSpeedSoldier,
        HiBloodSoldier,
        TankBoss,
        Ballon,
        /// <summary>
        /// Count is 18, the number of single types from Soldier (0) to Ballon (17); All is set to
        /// the same 18.
        /// </summary>
        Count,
        All = 18,
        /// <summary>
        /// The group values start at 20, past Count, leaving 19 unnamed, so they never fall inside
        /// an array sized by Count.
        /// </summary>
        Machine = 20,
        Human,
        Vehicle,
        Ship
    }

    public enum EventResultID
    {
        /// <summary>
        /// Success is 0, so an unassigned or default EventResultID reads as Success.
        /// </summary>
        Success,
        Failed,
        InvalidParam,
        CoinNotEnough,
        MoneyNotEnough,
        HeroNotExist,
        HeroIsLocked,
        HeroIsUnlocked,
        LevelIsMax,
        ItemNotExist,
        ItemNotCommodity,
        IndexOutOfRange,
        AchievementNotCompleted,
        AchievementCompleted,
        GameRunning,
        GameNotRunning,
        GameNotPaused,
        StageIndexInvalid,
        WeaponReloading,
        WeaponNoAmmo,
        WeaponFiring,
        WeaponFullClip,
        EnemyDied,
        EnemyStatusError,
        HPFull,
        ItemNotEnough,
        ItemForbidden,
        ItemIsFull,
        ItemExchangeIsMax,
        IAPNotCompleted,
        IAPCancel,
        MeetAll,
        MeetLimited,
        TrystDontCold,
        SMSPayAlert
    }

    public enum GameStatus
    {
        Waiting,
        Running,
        Paused
    }

    internal enum ItemDataType
    {
        QtyReceived,
        QtyBought,
        QtyUsed,
        QtyExchanged
    }

    /// <summary>
    /// Values are the row positions in LocalData.Items: the code casts a row index to ItemType
    /// and indexes the rows by it. The names are also the keys of the saved item counts.
    /// </summary>
    public enum ItemType
    {
        Null = -1,
        ToneCoin,
        Money,
        Shell,
        Bomb,
        MedKits,
        SmallMK,
        Clip,
        PowerUp,
        SpeedUp,
        DamageOff,
        /// <summary>
        /// Count is 10, the number of items from ToneCoin (0) to DamageOff (9); All (11) and Null
        /// (-1) lie outside that range.
        /// </summary>
        Count,
        All
    }

    public enum LocalLanguage
    {
        ZH,
        ZHT,
        EN
    }

    internal enum MessageType
    {
        Response,
        Push
    }

    public enum PaymentMethod
    {
        ByToneCoin,
        ByMoney,
        ByCash
    }

    /// <summary>
    /// Values 13 to 18 are the event ids held in the LocalData.Buffs rows.
    /// </summary>
    internal enum TriggeEvent
    {
        AfterCompleteAchievement,
        AfterCompleteAward,
        AfterCompleteShare,
        AfterConsumeItem,
        AfterGainItem,
        AfterGameLose,
        AfterGameWin,
        AfterHoldCoinMax,
        AfterHoldMoneyMax,
        AfterRecharged,
        AfterSelectHero,
        AfterStartGame,
        AfterUpgraded,
        /// <summary>
        /// Setting 13 matches what sequential numbering already gives after AfterUpgraded (12);
        /// inserting a member above would make AfterUpgraded 13 as well, so both names would share
        /// one value.
        /// </summary>
        AfterHeroDamaged = 13,
        BeforeEnemyDamaged,
        BeforeHeroDead,
        AfterTankKilled,
        BeforeDropMoney,
        AfterEnemyKilledByGun
    }

    internal enum TriggerTag
    {
        Unknown,
        StageLayer,
        DataLayer
    }

    /// <summary>
    /// Values 0 to 47 follow StringList.VisitName.
    /// </summary>
    public enum VisitEvent
    {
        LoadRecord,
        SaveRecord,
        ResetRecord,
        ItemQtyChanged,
        UnlockHero,
        SelectHero,
        UpgradeWeaponItem,
        BuyShopItem,
        Recharge,
        AchievementOpened,
        AchievementCompleted,
        AchievementClosed,
        ReceiveAwards,
        ShareAchievement,
        AchievementShared,
        StartGame,
        QuitGame,
        PauseGame,
        ResumeGame,
        NextRound,
        GameStatusChanged,
        GameStart,
        GameWin,
        GameOver,
        HPChanged,
        BulletQtyChanged,
        CapacityChanged,
        BuffAdded,
        BuffRemoved,
        HeroShoot,
        ReloadStart,
        ReloadOver,
        UseItem,
        SelectWeapon,
        Fire,
        Reload,
        HitHero,
        BombHero,
        Relive,
        EnemyCreated,
        EnemyStartHatch,
        EnemyHatchOver,
        HitEnemy,
        EnemyDied,
        EnemyRemoved,
        EnemyAllowFire,
        EnemyFire,
        EnemyReachTarget,
        /// <summary>
        /// From CancelRelive (48) through Unknown (54) the values lie past the 0 to 47 range named
        /// in the summary.
        /// </summary>
        CancelRelive,
        GirlNoHurt,
        GirlCrit,
        GirlRelive,
        GirlMoney,
        GuardLost,
        Unknown
    }

    /// <summary>
    /// Gun types come first up to GunReload, then cannon types up to CannonShell; the values
    /// are the slots of a hero's weapon items.
    /// </summary>
    public enum WeaponItemType
    {
        GunPower,
        GunSpeed,
        GunAmmo,
        GunReload,
        CannonPower,
        CannonReload,
        CannonRadius,
        CannonShell,
        /// <summary>
        /// HeroSkill is 8, outside both the gun range (0 to 3) and the cannon range (4 to 7).
        /// </summary>
        HeroSkill
    }

    /// <summary>
    /// Values are the row positions in LocalData.Weapons.
    /// </summary>
    public enum WeaponType
    {
        Gatling,
        Shotgun,
        HellfireGatling,
        Bazooka,
        Bomb,
        HurricaneBazooka,
        Grenade
    }
}

namespace Constant
{
    /// <summary>
    /// Weapon indices of a hit: 0 gun, 1 cannon, 2 the last hero weapon; 3 is the bomb.
    /// </summary>
    public enum IndexWeapon
    {
        /// <summary>
        /// Only 2 and 3 are named; 0 and 1 have no member in this enum.
        /// </summary>
        Machine = 2,
        Bomb = 3
    }
}
