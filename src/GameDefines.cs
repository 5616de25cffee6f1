/// <summary>
/// Declares enums in the global namespace for characters, enemy states and types, preferences, game
/// state, HUD buttons and labels, music, pay items, posture, rewards, rockets, SDK choices, soldier
/// and sound types, special items, stats and status, and tutorials, plus one interface that takes a
/// hero ID and a DataCentral.IWeaponItem.
/// </summary>
public enum Characters
{
    Man,
    Woman,
    VIP
}

public enum ENEMYSTATE
{
    ENEMY_MOVE,
    ENEMY_STOP,
    ENEMY_SHOT,
    ENEMY_DEAD,
    ENEMY_IDLE,
    ENEMY_BOOMDEAD,
    ENEMY_HURT,
    ENEMY_CREATE,
    ENEMY_MISSING,
    ENEMY_EXP,
    ENEMY_TURN
}

/// <summary>
/// Code inside namespace DataCentral that names EnemyType gets DataCentral.EnemyType, so it must
/// write global::EnemyType to reach this one.
/// </summary>
public enum EnemyType
{
    ENEMY_SOLDIER = 0,
    ENEMY_PARABOY = 1,
    ENEMY_OFFICER = 2,
    ENEMY_LADNING = 3,
    ENEMY_SHIP = 4,
    ENEMY_TRANSPORTER = 5,
    ENEMY_TANK = 6,
    ENEMY_AIRCRAFT = 7,
    ENEMY_TANKBOSS = 8,
    /// <summary>
    /// ENEMY_NULL is -1, below the 0 to 8 range of real types.
    /// </summary>
    ENEMY_NULL = -1
}

public enum GamePref
{
    Sound,
    Music,
    HorizontalFlip,
    VerticalFlip,
    Posture,
    LastChar,
    Joystick,
    JoystickPosture
}

public enum GameState
{
    /// <summary>
    /// Error is -1, outside Lobby (0) and Game (1).
    /// </summary>
    Lobby = 0,
    Game = 1,
    Error = -1
}

public enum HUDBTNNAME
{
    GUNFIRE,
    CANNONFIRE,
    BOOM,
    MEDICALE,
    MID,
    LEVELUP,
    KEYCODE_F
}

public enum HUDLABELNAME
{
    GUNBULLETS,
    CANNONBULLETS,
    BOOM,
    MEDICAL,
    MONEY,
    DIAMOND,
    CANNONBULLETS_JOY
}

public interface ILevelUpItemManager
{
    void InitContent(int heroID, DataCentral.IWeaponItem itemData);
}

public enum MusicType
{
    Win,
    Lose,
    Game
}

public enum PayItemID
{
    UnlockLevel = 0,
    WeaponLevelup = 1,
    Speacial = 2,
    MiniPackage = 3,
    BigPackage = 4,
    LuxuryPackage = 5,
    MeetFlower = 6,
    WineHero = 7,
    AccessoriesHero = 8,
    Revive = 9,
    UnlockHero_Boy = 10,
    UnlockHero_Girl = 11,
    UnlockHero_All = 12,
    NewPlayer_Gift = 13,
    Donate_Gift = 14,
    /// <summary>
    /// NONE is 100, well past the last item (14), so items added after Donate_Gift do not collide
    /// with it unless they reach 100.
    /// </summary>
    NONE = 100
}

public enum PostureState
{
    angle30,
    angle45,
    angle60
}

public enum PrefState
{
    /// <summary>
    /// Off is 0 and On is 1, so a cast to int gives a 0 or 1 flag.
    /// </summary>
    Off,
    On
}

public enum RewardType
{
    Money,
    Diamond,
    Defense,
    Speed,
    Power,
    GunBullets,
    CannonBullets,
    Medical
}

public enum RocketType
{
    MS_LINEROCKET,
    MS_GENEADE,
    MS_TRUCKROCKET
}

public enum SdkID
{
    ChinaUnicom,
    ChinaMobile,
    ChinaTelecom,
    ChinaTencent,
    ChinaMUCH,
    ChinaYanshi,
    ChinaBase,
    ChinaYou2Pay
}

public enum SoliderType
{
    Soldier,
    GatlinSoldier,
    RocketSoldier
}

public enum SoundType
{
    SoldierFire,
    OfficerFire,
    PlayerBeGunHit,
    PlayerBeCannonHit,
    PlayerAddHP,
    SoldierDead,
    MeshExplode,
    OfficerShout,
    ShipAppear,
    ClickBoom,
    TankFire,
    ScreenRandomBoom,
    ScrollOver,
    BtnFail,
    BtnSuccess,
    ScreenBoom
}

public enum SpeacialItemID
{
    Bomb,
    Medikit,
    Gold,
    Shell,
    MiniGift,
    Revive
}

public enum StatsType
{
    Human,
    Tank,
    Plane,
    Ship,
    Gold,
    Accuracy
}

public enum StatusType
{
    Gold,
    Diamond,
    Bomb,
    MedKit,
    Shell
}

public enum TutorialName
{
    Welcome,
    DeviceShake,
    GunFire,
    GunScroll,
    CannonFire,
    Boom,
    LevelUp,
    GoodLuck
}

public enum UI_TutorialName
{
    Pub_Win,
    Pub_Meet,
    Pub_Gift,
    Pub_Back,
    LevelUp_Win,
    LevelUp_Up,
    LevelUp_Back,
    Evaluation,
    Relive
}
