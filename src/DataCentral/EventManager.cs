using System;
using System.Collections.Generic;
using SimpleJson;

namespace DataCentral
{
	/// <summary>
	/// Holds the callbacks waiting for a response, by request id, and the listeners of pushed
	/// events, by event. A callback runs once; a listener runs on every push until Clear.
	/// </summary>
	class EventManager
	{
		private Dictionary<uint, Action<JsonObject>> callBacks = new Dictionary<uint, Action<JsonObject>>();
		private Dictionary<VisitEvent, List<Action<JsonObject>>> onEvents = new Dictionary<VisitEvent, List<Action<JsonObject>>>();

		public void AddCallBack(uint id, Action<JsonObject> callback)
		{
			if (callback != null)
			{
				callBacks[id] = callback;
			}
		}

		public void AddOnEvent(VisitEvent evt, Action<JsonObject> callback)
		{
			if (!onEvents.ContainsKey(evt))
			{
				onEvents.Add(evt, new List<Action<JsonObject>>());
			}
			onEvents[evt].Add(callback);
		}

		public void Clear()
		{
			callBacks.Clear();
			onEvents.Clear();
		}

		public void InvokeCallBack(uint id, JsonObject data)
		{
			Action<JsonObject> callback;
			if (callBacks.TryGetValue(id, out callback))
			{
				callBacks.Remove(id);
				callback(data);
			}
		}

		public void InvokeOnEvent(VisitEvent evt, JsonObject data)
		{
			List<Action<JsonObject>> listeners;
			if (onEvents.TryGetValue(evt, out listeners))
			{
				// A copy, because a listener may add listeners or clear them.
				foreach (Action<JsonObject> listener in listeners.ToArray())
				{
					listener(data);
				}
			}
		}
	}
}
