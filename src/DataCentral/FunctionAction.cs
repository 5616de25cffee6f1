/*
 * Wraps a caller-supplied callback as a trigger action. Only the JsonObject overload is
 * overridden, and it calls the callback with the content; the other overloads throw through
 * BaseAction.
 */
using System;
using System.Linq;

using SimpleJson;
namespace DataCentral
{
    /// <summary>
    /// 直接用一个方法作为动作
    /// </summary>
    internal class FunctionAction : BaseAction
    {
        private Action<JsonObject> mNewActionDgt;

        public FunctionAction(Action<JsonObject> act)
        {
            Delegate = act;
        }

        #region push parameters from outside
        /// <summary>
        /// 用户传入回调 the callback function from outside
        /// </summary>
        private Action<JsonObject> Delegate
        {
            get { return mNewActionDgt; }
            set { mNewActionDgt = value; }
        }
        #endregion
        #region ITriggerAction implement
        public override void OnResponse(ref JsonObject content)
        {
            // The callback receives the current reference only, so it can edit the object but
            // cannot replace the caller's variable.
            Delegate(content);
        }
        #endregion
    }
}
