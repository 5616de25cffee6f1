using System;
using System.Collections.Generic;

public delegate void Callback();
public static class Messenger
{
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();


    public static void AddListener(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType))
            {
                // Starts as null so the combine below yields just the handler.
                eventTable.Add(eventType, null);
            }

            eventTable[eventType] = (Callback)eventTable[eventType] + handler;
        }
    }
    public static void RemoveListener(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = (Callback)eventTable[eventType] - handler;

                // Removing the last handler drops the key, so later Invoke calls do nothing.
                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }
    /// <summary>
    /// Unknown names do nothing; handlers run in the order they were added.
    /// </summary>
    public static void Invoke(string eventType)
    {
        Delegate dele;
        if (eventTable.TryGetValue(eventType, out dele))
        {
            Callback handler = dele as Callback;
            if (handler != null)
            {
                handler();
            }

        }
    }
}
