/*
 * Result texts for handlers' "failed" field, read by position: AchievementManager pairs MSGS[2]
 * with InvalidParam and MSGS[11] with IndexOutOfRange.
 */
using UnityEngine;

namespace DataCentral
{
	public static class EventResult
	{
		/// <summary>
		/// 文本内容必须和EventResultID对应
		/// </summary>
		public static readonly string[] MSGS = new string[]{"成功", "失败", "非法参数", "钻石不足", "金条不足", "英雄不存在", "英雄需要解锁", "英雄已经解锁", "等级已经最高", "道具不存在", "不是商品，不可以购买", "索引不存在", "成就没有完成", "成就已经完成", "游戏正在运行", "游戏不在运行", "游戏没有暂停", "关卡编号非法", "武器正在上弹", "武器缺少弹药", "武器正在开火", "弹夹是满的", "敌人已经死亡", "敌人状态错误", "生命值已满，不需要治疗", "道具数量不足", "道具禁止使用", "道具已到最大数量\n不需要再购买", "已达兑换上限", "购买尚未完成", "购买被取消", "已经邂逅了所有美女", "关卡未到，请继续过关" , "邂逅还未冷却" , "短信付款"};
	}
}
