/*
 * Base for trigger actions. Every OnResponse overload is virtual and throws NotSupportedException,
 * so a subclass overrides only the overloads it handles, and calls to the others fail.
 */
using System;
using SimpleJson;
namespace DataCentral
{
    internal class BaseAction : ITriggerAction
    {
        public BaseAction()
        {

        }

        #region ITriggerAction implement

        public virtual void OnResponse()
        {
            throw new NotSupportedException();
        }

        public virtual void OnResponse(ref JsonObject content)
        {
            throw new NotSupportedException();
        }

        public virtual void OnResponse(ref double damage, double effect)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
