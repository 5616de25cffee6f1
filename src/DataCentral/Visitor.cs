/*
 * Single static entry point to the data layer: start creates one instance holding an EventManager
 * and an EventProtocol, and the static properties hand out the protocol's models. Requests get a
 * rising id and a registered callback before going to the protocol, while notifications go out
 * with id 0. Replies and pushes come back through processMessage, which invokes callbacks or
 * listeners, saves after a win or game over, and passes every message on to the statistics
 * collector.
 */
using System;
using SimpleJson;

namespace DataCentral
{
	public class Visitor
	{		
		/// <summary>
		/// 私有构造函数
		/// </summary>
        private Visitor()
		{
			this.eventManager = new EventManager();
			this.protocol = new EventProtocol();
			this.requestId=0;
		}

		private EventManager eventManager;
		private EventProtocol protocol;
		private uint requestId;
		private static Visitor instance = null;
		/// <summary>
		/// Seeded with the millisecond part of the clock, which is 0 to 999.
		/// </summary>
		internal static Random random = new Random(DateTime.Now.Millisecond);

		/// <summary>
		/// 只提供内部使用的访问者
		/// </summary>
		private static Visitor Instance {
			get { 
				// Throws until start has run.
				if(instance==null){
					throw new Exception("Please call Visitor::start!");
				}
				return instance; 
			}
		}
		public static IDeviceVisitor Device 
		{
			get { return Instance.protocol.device; }
		}
		
		public static IAchievementVisitor Achievements
		{
			get { return Instance.protocol.achievement; }
		}

		public static IItemVisitor Items
		{
			get { return Instance.protocol.item; }
		}

		public static IStageVisitor StageInfo
		{
			get { return Instance.protocol.stageModel; }
		}

		public static IHeroVisitor PlayerModel
		{
			get { return Instance.protocol.stageModel.HeroState; }
		}

		public static IBarVisitor Pub
		{
			get { return Instance.protocol.girlManager; }
		}

		internal static ItemManager itemManager
		{
			get { return Instance.protocol.item; }
		}

		internal static StageModel stageData
		{
			get { return Instance.protocol.stageModel; }
		}

		internal static TriggerManager triggerManager
		{
			get { return Instance.protocol.trigger; }
		}

		/// <summary>
		/// Running promotions; a double-recharge promotion doubles the diamonds of a recharge.
		/// </summary>
		internal static class Activity
		{
			public static bool IsDoubleRecharge;
		}

		/// <summary>
		/// 启动，只在第一次调用时生效
		/// </summary>
		public static void start()
		{
			if(instance==null){
				instance = new Visitor();
                // The protocol is loaded first, and the stage model used below comes from it.
                instance.protocol.Load(0u, null);
                new UMengEvent();
                QualityManager.SetQuality();
                // Low quality or lower caps enemies at 30, and anything higher allows 50.
                if (QualityManager.GetCurrentQuality() <= QualityManager.Quality.Low)
                {
                    Visitor.stageData.EnemyManager.MaxQty = 30;
                }
                else
                {
                    Visitor.stageData.EnemyManager.MaxQty = 50;
                }
			}
		}

		/// <summary>
		/// 是否启动完成，可以放心调用接口了。
		/// </summary>
		public static bool IsStartCompleted()
		{
			return instance!=null;
		}
        public static void request(VisitEvent evt, Action<JsonObject> callback)
		{
			request(evt, new JsonObject(), callback);
		}

		/// <summary>
		/// 发送请求
		/// </summary>
		/// <param name="evt">Event</param>
		/// <param name="data">发送内容</param>
		/// <param name="callback">服务器的回应</param>
        public static void request(VisitEvent evt, JsonObject data, Action<JsonObject> callback)
		{
			// The id is incremented before use, so the first request gets 1 and id 0 stays free
			// for notifications and pushes.
			instance.requestId++;
			instance.eventManager.AddCallBack(instance.requestId , callback);
			instance.protocol.send(evt,instance.requestId,data);
		}
		/// <summary>
		/// 发送消息 无回应
		/// </summary>
        public static void notify(VisitEvent evt, JsonObject data)
		{
			instance.protocol.send(evt,0,data);
		}
		/// <summary>
		/// 监听服务端的事件推送
		/// </summary>
        public static void on(VisitEvent evt, Action<JsonObject> callback)
		{
			instance.eventManager.AddOnEvent(evt , callback);
		}

		/// <summary>
		/// 清除所有关于服务端推送的事件和请求
		/// </summary>
		public static void clear()
		{
			instance.eventManager.Clear();
		}
        internal static void processMessage(MessageType type, uint id, VisitEvent evt, JsonObject data)
		{
			switch (type)
			{
				case MessageType.Response:
                    instance.eventManager.InvokeCallBack(id, data);
					break;
				case MessageType.Push:
                    instance.eventManager.InvokeOnEvent(evt, data);
                    // A game end triggers a save after the listeners have run.
                    if (evt == VisitEvent.GameWin || evt == VisitEvent.GameOver)
                    {
                        instance.protocol.Save(0, new JsonObject());
                    }
					break;
				default:
					break;
			}
            // Every message, response or push, also reaches the statistics collector after the
            // handlers.
            instance.protocol.collect.processMessage(type, evt, data);
        }
	}
}
