namespace DataCentral
{
    internal enum AchievementDataType
    {
        Null = -1,
        /// <summary>
        /// Counting from 1, CurrentStage is 1 and RetryQty is 30; inserting a member shifts every
        /// value after it.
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
        /// Counting from 1, StageClear is 1 and HeroBeHit is 13; Null stays -1.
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
        /// Count is 7, the number of members above it; TotalKilled is 8, outside the 0 to 6 range.
        /// </summary>
        Count,
        TotalKilled
    }

    public enum EnemyKind
    {
        Human = 1,
        Machinery = 2,
        /// <summary>
        /// All is 3, the bitwise OR of Human 1 and Machinery 2.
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
        /// Concrete types run from Soldier 0 to Ballon 17, so Count and All are both 18; the groups
        /// Machine to Ship take 20 to 23.
        /// </summary>
        Count,
        All = 18,
        Machine = 20,
        Human,
        Vehicle,
        Ship
    }

    public enum EventResultID
    {
        /// <summary>
        /// Success is 0, so an EventResultID left at its default value reads as Success.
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
}
