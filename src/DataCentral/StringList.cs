/*
 * Fixed Chinese display strings held as static readonly arrays and one format string, read by
 * position. StageModel reads StageName and StageDesc by stage number. The trailing number comments
 * mark positions, so inserting or removing an entry shifts every later index.
 */
namespace DataCentral
{
    internal static class StringList
    {
        /// <summary>
        /// Nine names, with positions 0–7 marked; the last entry has no marker and sits at 8.
        /// </summary>
        public static readonly string[] SalesItemsName =
        {
            "钻石",//0
            "金币",//1
            "弹匣",//2
            "炮弹",//3
            "轰炸",//4
            "小药包",//5
            "药包",//6
            "威力加强",//7
            "射速加强",
        };

        /// <summary>
        /// Five weapon attribute names, indexes 0–4.
        /// </summary>
        public static readonly string[] WeaponName =
        {
            "威力",
            "射速",
            "上弹",
            "弹匣",
            "范围"
        };

        /// <summary>
        /// Twelve rank names in four groups of three, indexes 0–11.
        /// </summary>
        public static readonly string[] GradeName =
        {
            "下士",
            "中士",
            "上士",

            "少尉",
            "中尉",
            "上尉",

            "少校",
            "中校",
            "上校",

            "少将",
            "中将",
            "上将",
        };

        /// <summary>
        /// Three weapon categories, indexes 0–2.
        /// </summary>
        public static readonly string[] WeaponType =
        {
            "枪",
            "炮",
            "轰炸"
        };

        /// <summary>
        /// Four descriptions, indexes 0–3. The second and third contain \n line breaks.
        /// </summary>
        public static readonly string[] HeroTrainingDesc =
        {
            "战士永不言败，允我再次挑战。",
            "以200%的状态进入战斗。\n这次必将洗刷失败的耻辱！",
            "以400%的状态进入战斗。\n愚蠢的敌人，你们这是自寻死路！",
            "金币翻倍"
        };

        /// <summary>
        /// {0} is a composite-format placeholder meant to be filled through string.Format. Literal
        /// braces added elsewhere in the text would need doubling.
        /// </summary>
        public static readonly string InviteDesc = "我在《@火线要塞 》中横扫滩头，以一当千，完成了使命:{0}。与我并肩作战吧，战友！现在就加入《火线要塞》，保卫世界最后的和平！http://app.studio.example/invite_[q].php";

        /// <summary>
        /// 48 entries, indexes 0–47; the markers 0, 4, 7, 8, 9, 15, 19, 24, 29, 36, 39, 42 and 45
        /// show where groups begin.
        /// </summary>
        public static readonly string[] VisitName =
        {
            "载入进度",//0
            "保存进度",
            "重置进度",
            "道具数量被改变",

            "解锁英雄",//4
            "选择英雄",
            "升级武器",
            "购买道具",//7
            "充值",//8
            
            "成就开启",//9
            "成就达成",
            "成就关闭",
            "领取成就奖励",
            "分享成就",
            "成就被分享",

            "开始关卡",//15
            "退出关卡",
            "暂停关卡",
            "继续关卡",

            "开始生成新一轮敌人",//19

            "游戏状态被改变",
            "游戏开始了",
            "游戏胜利",
            "游戏结束",

            "英雄血量被改变",//24
            "弹夹中的子弹数量被改变",
            "弹夹容量被改变",
            "Buff被增加",
            "Buff被移除",

            "发射子弹",//29
            "自动上弹开始",
            "上弹结束",
            "使用道具",
            "玩家选择武器",
            "玩家开枪",
            "玩家手动上弹",
            "玩家被击中",//36
            "玩家被轰炸",
            "玩家复活",

            "生成敌人",//39
            "宿主开始孵化敌人",
            "宿主孵化结束",

            "敌人被击中",//42
            "敌人死亡",
            "敌人被移除",
            
            "敌人可以开枪",//45
            "敌人开枪",
            "敌人到达目的地"
        };

        /// <summary>
        /// 52 entries, indexes 0–51, so CurrentStageName can index any stage from 0 to 51. Empty
        /// entries mean no text for that stage. Entry 2 ends with a #1 suffix and holds a
        /// [66FFEB]…[-] span, both kept exactly as written.
        /// </summary>
        public static readonly string[] StageName =
        {
            string.Empty,//0
            string.Empty,//1

            "空袭警报！运输机空运伞兵来袭！他们装备精良，随身携带如下道具：\n\n\n[66FFEB]在未着陆前击落他们，将有机会获得这些道具！[-]#1",//2
            string.Empty,//3

            "最新情报！敌人投入了登陆艇辅助作战，这些坚固的大铁皮会运送大量的兵员。祝你好运！",//4
            "嗨，告诉你一个秘密吧。登陆艇并非坚不可摧，试试将它摧毁，你将会获得大量的金钱！",
            "习惯新的战场吗，士兵？不要大意，因为军官亲自上阵的原因，敌人的士气非常高昂。将这些军官击毙，挫一挫他们的锐气！",

            string.Empty,//7

            "小心！敌人开始向战场投放坦克。对付这些铁甲兽，你要多花些心思！",//8

            string.Empty,//9

            "我们的情报人员报告说，敌人已经秘密研发出一种巨型战车“堡垒”，它可能已被投入实战。如果你遇到这种战车，我只能祈祷你好运了。请小心！",//10
            "干得不错，士兵！可是不要大意！从现在起敌人的攻势将会更猛烈。留意那些装甲车，它们会将士兵快速运送到前线！",
            
            string.Empty,//12
           
            "从现在起你必须瞪大眼睛，在战场中搜寻那些鬼鬼祟祟的自爆兵。一旦让这些亡命徒接近阵地，后果将不堪设想！",
            
            string.Empty,//14
            string.Empty,//15

            "我得到最新情报：敌军开始投放被称为“猎犬”的特种兵。他们经过生化改造，行动异常迅速，见到他们一定要第一时间消灭！",//16

            string.Empty,//17
            
            "注意了，敌人派出配置了火箭筒的精英士兵，他们的攻击比军官更加猛烈，也更难以被杀死！",//18

            string.Empty,//19
            string.Empty,//20

            "从现在起敌人将投入更多的兵力，战斗会更加漫长。当心那些新型坦克，它们比一般的坦克更难对付！",//21
            "小心！有些阴险的自爆兵会躲藏在运兵车中，不要被他们偷袭得手。",
            string.Empty,//23
            
            "你将首次面对一支由装甲单位为主力的进攻部队。如果不想损失惨重，就用你的火箭筒迅速解决他们！",//24
            
            string.Empty,//25
            
            "坏消息，敌人的巡洋舰来了，它会向进攻部队提供火力支援，还会投放运输艇。务必要尽快消灭它！",//26
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,//30

            "敌人又出动了新型特种兵“战熊”，他们拥有高于一般士兵的作战能力，以及难以倒下的躯体。当他们成群结队出现时将成为非常难缠的对手！",//31

            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,

            "新的敌人！重型坦克出动了，它们的护甲更加坚硬，你可能不会只需要一发炮弹。小心！",//36
            
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            
            "最新情报！敌人向战场投放了重机枪兵，他们的进攻能力相当强悍，你最好优先考虑消灭他们。",//41

            string.Empty,//42
            
            "敌人似乎正因缺少装甲车而苦恼呢，不过正因如此你必须更加小心，那些装甲车可能都超载了，一旦打开的话会很~恐~怖~的！",

            string.Empty,//44
            string.Empty,//45

            "敌人配备了最新式的坦克，这种超级坦克拥有极其凶猛的火力，以及能保证必定命中的瞄准设备。你最好能尽早消灭它！",

            string.Empty,//47
            string.Empty,//48
            
            "一支精英装甲师正在接近，真是糟透了！想要生存下来，你的火箭筒得耍的利索点。Good luck！",

            string.Empty,//50

            "恭喜你，士兵……啊，对不起，我不该再称呼你士兵了。你已经消灭了无数敌人，已经是个优秀的战士啦。\n但是请不要掉以轻心，随着战事的升级，前来进犯的敌人规模会越来越庞大，战争才刚刚开始。勇敢的战斗吧，我们的英雄！",
        };

        /// <summary>
        /// Also 52 entries, indexes 0–51, matching the same stage guard in CurrentStageDesc. Only
        /// entries 5 and 10 hold text.
        /// </summary>
        public static readonly string[] StageDesc =
        {
            string.Empty,//0
            string.Empty,//1
            string.Empty,//2
            string.Empty,//3
            string.Empty,//4

            "注意了，这个警报是敌人发动总攻的标志！敌人的主力会相当强大，坚守住你的阵地，不要吝啬弹药！",//5
            
            string.Empty,//6
            string.Empty,//7
            string.Empty,//8
            string.Empty,//9

            "啊，不好，“堡垒”出现啦！赶快扛起你的火箭筒，对准它狂轰吧！",//10
            
            string.Empty,//11
            string.Empty,//12
            string.Empty,//13
            string.Empty,//14
            string.Empty,//15
            string.Empty,//16
            string.Empty,//17
            string.Empty,//18
            string.Empty,//19
            string.Empty,//20
            string.Empty,//21
            string.Empty,//22
            string.Empty,//23
            string.Empty,//24
            string.Empty,//25
            string.Empty,//26
            string.Empty,//27
            string.Empty,//28
            string.Empty,//29

            string.Empty,//30
            string.Empty,//31
            string.Empty,//32
            string.Empty,//33
            string.Empty,//34
            string.Empty,//35
            string.Empty,//36
            string.Empty,//37
            string.Empty,//38
            string.Empty,//39

            string.Empty,//40
            string.Empty,//41
            string.Empty,//42
            string.Empty,//43
            string.Empty,//44
            string.Empty,//45
            string.Empty,//46
            string.Empty,//47
            string.Empty,//48
            string.Empty,//49
            string.Empty,//50
            string.Empty,//51
        };
    }
}
