namespace DataCentral
{
    internal static class ConstValue
    {
        /// <summary>
        /// 本地服务器的默认IP Local Server IP setup
        /// </summary>
        public readonly static int LOCALGAMESERVERIP;
        /// <summary>
        /// 默认的语言设置 Default language setup
        /// </summary>
        public readonly static LocalLanguage CURRENTLANGUAGE = LocalLanguage.ZHT;
        /// <summary>
        /// 最大的节点深度 MAX Node depth
        /// </summary>
        public readonly static int MAXNODEDEPTH = 5000;

        public readonly static int MAXNODEWIDTH = 10;
        /// <summary>
        /// 系统保留3个英雄位 System retains 3 spots for heros alway
        /// </summary>
        public readonly static int HEROSPOTMAX = 3;
        /// <summary>
        /// 武器最大等级 The MAX weapon level for hero
        /// </summary>
        public readonly static int WEAPONLEVELMAX = 2;
        /// <summary>
        /// 解锁关卡的等级 From this level on the full version must be unlocked (ReliveManage)
        /// </summary>
        public readonly static int LevelUnlockLimit = 11;
        /// <summary>
        /// 使用钻石购买子弹量 the conversion rate of diamond to bullet
        /// </summary>
        public readonly static int CONVERTDIAMONDTOKILL = 10000;
        /// <summary>
        /// 使用钻石购买轰炸包的量 the conversion rate of diamond to bombard amplitude 
        /// </summary>
        public readonly static int CONVERTDIAMONDTOBOMBARD = 1000000;
        /// <summary>
        /// 关卡历史记录，用于计算下一个关卡出现的AIition table for next stage checking value 
        /// </summary>
        public readonly static int STAGEHISTORY = 100;

        /// <summary>
        /// 手机端的账号最大长度 The max length of the account name in mobile side
        /// </summary>
        public readonly static int MAXACCOUNTLENGTHFORCLIENT = 100;

        /// <summary>
        /// 钻石变化最大值
        /// </summary>
        public readonly static int MAXDIAMONDDEL = 100;
        /// <summary>
        /// 子弹变化最大值
        /// </summary>
        public readonly static int MAXKILLDEL = 5;

        /// <summary>
        /// 消费系数
        /// </summary>
        public readonly static int CONSUME_RATIO = 40;


        /// <summary>
        /// 最大豆芽数量
        /// </summary>
        public readonly static int MAX_VERMIEETI = 5;

        /// <summary>
        /// 最大集结令的数量
        /// </summary>
        public readonly static int RALLY_NUM = 7200;
        /// <summary>
        /// 简报冷却时间
        /// </summary>
        public readonly static int BRIEFINE_COLDING_TIME = 600;

        /// <summary>
        /// Stage 51 开始额外的波次数，用于框定波次数生成AI
        /// </summary>
        public readonly static int MAX_RUSHINE_NUM = 21;

        /// <summary>
        /// G4B换算系数
        /// </summary>
        public readonly static int RUSHINE_ADD_RATE = 6;

        public readonly static int G04STATE_MULTIPLE = 30;


        public readonly static int MAX_BRIEFNUM = 5;

        public readonly static float FINAL_CREDIT_TIECOF = 1.3f;

        /// <summary>
        /// 道具初始数量 Item quantities of a new record
        /// </summary>
        public readonly static int ITEM_TONECOIN_INITIAL_QTY = 0;
        public readonly static int ITEM_MONEY_INITIAL_QTY = 0;
        public readonly static int ITEM_SHELL_INITIAL_QTY = 0;
        public readonly static int ITEM_BOMB_INITIAL_QTY = 0;
        public readonly static int MEDKIT = 0;

        /// <summary>
        /// 兑换码可兑换的最大数量 The most of each item exchange codes may give, as much as can be held
        /// </summary>
        public readonly static int MAX_EXCHANGE_TONECOIN = 9999999;
        public readonly static int MAX_EXCHANGE_MONEY = 9999999;
        public readonly static int MAX_EXCHANGE_SHELL = 999;
        public readonly static int MAX_EXCHANGE_BOMB = 99;
        public readonly static int MAX_EXCHANGE_MEDKIT = 99;

        /// <summary>
        /// 激光武器编号 The weapon row of the hero's third weapon
        /// </summary>
        public readonly static int LaserWeapon = 6;

        /// <summary>
        /// 邂逅价格(钻石) Diamonds a meeting costs
        /// </summary>
        public readonly static int meetPrice = 10;

        /// <summary>
        /// 免费邂逅冷却时间、守护时间(秒) Free meeting cooldown and guard time, in seconds
        /// </summary>
        public readonly static int freeTryCoolTime = 1200;
        public readonly static int tryCoolTime = 7200;

        /// <summary>
        /// 第一个礼物的道具编号 Items row of the first gift
        /// </summary>
        public readonly static int gift_inital = 21;

        /// <summary>
        /// 分享成就奖励的钻石 Diamonds given for sharing an achievement
        /// </summary>
        public readonly static int SHARE_REWARD = 5;

        /// <summary>
        /// 1136屏幕上敌人的缩放 Enemy scale on 1136-wide (phone) screens
        /// </summary>
        public static float GetEnemyScale1136()
        {
            return 1.5f;
        }

        /// <summary>
        /// VIP英雄未解锁时士兵的缩放 Soldier scale while the VIP hero is locked
        /// </summary>
        public readonly static float m_SoldierNotVIPScale = 1.5f;
    }
}
