/*
 * A composite trigger action: a list of actions that passes each OnResponse overload to every
 * element in list order. Ref arguments go through in turn, so each action sees the value the
 * previous one left, and an empty set changes nothing.
 */
using System.Collections.Generic;
using SimpleJson;

namespace DataCentral
{
    internal class ActionSet : List<ITriggerAction>, ITriggerAction
    {
        public ActionSet()
        {
        }

        #region ITriggerAction implement
        public void OnResponse()
        {
            foreach (var item in this)
            {
                item.OnResponse();
            }
        }

        public void OnResponse(ref JsonObject content)
        {
            foreach (var item in this)
            {
                item.OnResponse(ref content);
            }
        }

        public void OnResponse(ref double damage, double effect)
        {
            foreach (var item in this)
            {
                item.OnResponse(ref damage, effect);
            }
        }
        #endregion
    }
}
