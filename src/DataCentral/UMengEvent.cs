/*
 * Reports game events to an analytics service. The constructor registers handlers for game start,
 * win and loss with Visitor.triggerManager, each behind an uncapped BaseTrigger tagged DataLayer,
 * and each handler sends a level event with code 0, 2 or 1 and the current stage number. The other
 * handlers turn purchase, currency, achievement and upgrade payloads into named events with
 * parallel name and value arrays, sent through PublicStaticManage.sendUMeng by the UploadEvent
 * helpers. Every handler that reads a payload sends nothing when a key it needs is missing.
 */
using SimpleJson;
using System.Runtime.InteropServices;

namespace DataCentral
{
    class UMengEvent
    {
        [DllImport("__Internal")]
        private static extern void Analytics(string eventName, int itemCount, string[] p2, string[] p3);
        
        /// <summary>
        /// Registration happens on construction, so a second instance adds a second set of triggers
        /// and every event is then reported twice; removing the DataLayer tag unhooks these
        /// handlers.
        /// </summary>
        public UMengEvent()
        {
            //事件：打开游戏，开始一个新关卡时
            Visitor.triggerManager.Add(TriggeEvent.AfterStartGame, new BaseTrigger(-1),
                new FunctionAction(onStartGame), TriggerTag.DataLayer);

            //事件：过关
            Visitor.triggerManager.Add(TriggeEvent.AfterGameWin, new BaseTrigger(-1),
                new FunctionAction(onGameWin), TriggerTag.DataLayer);

            //事件：游戏失败
            Visitor.triggerManager.Add(TriggeEvent.AfterGameLose, new BaseTrigger(-1),
                new FunctionAction(onGameLose), TriggerTag.DataLayer);      		
        }


        #region TrigEvent Handler

        /// <summary>
        /// Keeps only the leading digit, for coarse buckets. 34567 becomes 30000. The loop test is
        /// &gt; 10, so 10 itself stays 10 and 100 stays 100.
        /// </summary>
        private static int UploadNumber(int i)
        {
            int digit = 1;
            while (i > 10)
            {
                i /= 10;
                digit *= 10;
            }

            // A negative input skips the loop and comes back unchanged; 1234 passes through 123,
            // 12 and 1 with digit 1000 and returns 1000.
            return i * digit;
        }
        
        void onLogin(JsonObject vdic)
        {
            UploadEvent("login1_2");
        }

        //玩家购买美金
        void onBuy(JsonObject vdic)
        {
            // Needs an item index into Iap.productIds. The mere presence of a success key,
            // whatever its value, counts as a completed purchase and sends both buy events;
            // otherwise resultid tells a cancel apart from any other error.
            int id;
            object ov;
            if (!vdic.TryGetValue("item", out ov))
                return;
            // Unboxing with (int) throws if the payload stored the value as any other numeric
            // type, such as long or double.
            id = (int)ov;

            if (vdic.TryGetValue("success", out ov))
            {
                string[] names = new string[]{ "ok", "level" };
                // Names and values pair up by index, so "ok" goes with the product id and "level"
                // with the stage number.
                string[] values = new string[]{ Iap.productIds[id], Visitor.StageInfo.Stage.ToString() };
                UploadEvent("buy1_2", names , values);
                UploadEvent("buy state1_2", "ok", Iap.productIds[id]);
            }
            else if (vdic.TryGetValue("resultid", out ov))
            {
                EventResultID eid = (EventResultID)((int)ov);

                if (eid == EventResultID.IAPCancel)
                {
                    UploadEvent("buy state1_2", "cancel", Iap.productIds[id]);
                }
                else
                {
                    UploadEvent("buy state1_2", "err", Iap.productIds[id]);
                }
            }
        }
        
        void onStartGame(JsonObject o)
        {
            int level = Visitor.StageInfo.Stage;
            PublicStaticManage.LevelEvent(0, level.ToString());
        }

        void onGameWin(JsonObject jo)
        {
            int level = Visitor.StageInfo.Stage;

            PublicStaticManage.LevelEvent(2, level.ToString());
        }

        void onGameLose(JsonObject jo)
        {
            int level = Visitor.StageInfo.Stage;
            PublicStaticManage.LevelEvent(1, level.ToString());

        }

        void onGainItem(JsonObject jo)
        {
            object oj0, oj1;
            if (jo.TryGetValue("itemtype", out oj0) && jo.TryGetValue("comefrom", out oj1))
            {
                // ToneCoin is reported as diamonds and Money as money; any other item type sends
                // nothing.
                ItemType it = (ItemType)((int)oj0);
                string comefrom = (string)oj1;
                if (it == ItemType.ToneCoin)
                {
                    UploadEvent("diamond give", "give", comefrom);
                }
                else if (it == ItemType.Money)
                {
                    UploadEvent("money", "get", comefrom);
                }
            }
        }
        void onConsumeItem(JsonObject jo)
        {
            object oj0, oj1;
            if (jo.TryGetValue("itemtype", out oj0) && jo.TryGetValue("forwhat", out oj1))
            {
                ItemType it = (ItemType)((int)oj0);
                string forwhat = (string)oj1;
                if (it == ItemType.ToneCoin)
                {
                    UploadEvent("diamond", "expend", forwhat);
                }
                else if (it == ItemType.Money)
                {
                    UploadEvent("money", "expend", forwhat);
                }
            }
        }

        void onHoldCoinMax(JsonObject jo)
        {
            object oj;
            if (jo.TryGetValue("value", out oj))
            {
                int value = (int)oj;
                // Only holdings above 1000 are sent, bucketed by UploadNumber, so 4321 goes out as
                // "4000".
                if (value > 1000)
                {
                    UploadEvent("diamond Max", "now", string.Empty + UploadNumber(value));
                }
            }
        }

        void onHoldMoneyMax(JsonObject jo)
        {
            object oj;
            if (jo.TryGetValue("value", out oj))
            {
                int value = (int)oj;
                // Money above 500000 is bucketed the same way, so 765432 goes out as "700000".
                if (value > 500000)
                {
                    UploadEvent("money Max", "now", string.Empty + UploadNumber(value));
                }
            }
        }

        void onCompleteAchievement(JsonObject jo)
        {
            object oj;
            if (jo.TryGetValue("achievement", out oj))
            {
                int aid = (int)oj;
                UploadEvent("achievement", "get", LocalData.Achievements[aid].Name);
            }
        }

        void onCompleteAward(JsonObject jo)
        {
            object oj;
            if (jo.TryGetValue("achievement", out oj))
            {
                int aid = (int)oj;
                UploadEvent("achievement", "receive", LocalData.Achievements[aid].Name);
            }
        }

        void onCompleteShare(JsonObject jo)
        {
            object oj;
            if (jo.TryGetValue("achievement", out oj))
            {
                int aid = (int)oj;
                UploadEvent("achievement", "share", LocalData.Achievements[aid].Name);
            }
        }

        void onUpgarde(JsonObject jo)
        {
            object oj0, oj1;
            if (jo.TryGetValue("heroid", out oj0) && jo.TryGetValue("weaponitem", out oj1))
            {
                int heroid = (int)oj0;
                WeaponItemType itemid = (WeaponItemType)((int)oj1);
                // Sends two events under the same name: one pairs the hero id with the item type's
                // number, the other pairs "level" plus the hero id with the current stage.
                UploadEvent("weapon", string.Empty + heroid, string.Empty + (int)itemid);

                UploadEvent("weapon", "level" + heroid, string.Empty+Visitor.StageInfo.Stage);
            }
        }
        #endregion

        #region Helper Function

        static void UploadEvent(string s)
        {
            // A bare event: zero parameters and null arrays.
            PublicStaticManage.sendUMeng(s,0,null,null);
        }

        static void UploadEvent(string s, string st, string st2)
        {
            string[] stArr = new string[] { st };
            string[] stArr2 = new string[] { st2 };
            PublicStaticManage.sendUMeng(s,1,stArr,stArr2);
        }

        static void UploadEvent(string s, string[] ss, string[] ss2)
        {
            // ss and ss2 are parallel, and the parameter count sent is taken from ss alone.
            PublicStaticManage.sendUMeng(s,ss.Length,ss,ss2);
        }
        #endregion
    }
}
