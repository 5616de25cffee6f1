/*
 * Provides a static publish/subscribe bus keyed by event name. AddListener merges a handler into
 * the multicast delegate stored under that name. RemoveListener takes the handler out and drops
 * the name once no handlers remain. Invoke calls every stored handler in the order they were
 * added. Each number of arguments, and each closed generic type, has its own table, so identical
 * names used with different argument types never interact.
 */
using System;
using System.Collections.Generic;

public delegate void Callback();
public static class Messenger
{
    /// <summary>
    /// A name is present only while at least one handler is registered, so a failed lookup means
    /// there are no listeners.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();


    public static void AddListener(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType))
            {
                eventTable.Add(eventType, null);
            }

            // Combining with the null placeholder yields just the handler. Adding the same handler
            // twice makes it run twice on each Invoke.
            eventTable[eventType] = (Callback)eventTable[eventType] + handler;
        }
    }
    public static void RemoveListener(string eventType, Callback handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                // Subtraction removes the last matching occurrence of the handler. A handler that
                // was never added leaves the list unchanged.
                eventTable[eventType] = (Callback)eventTable[eventType] - handler;

                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }
    public static void Invoke(string eventType)
    {
        Delegate dele;
        // Reads the table without taking the lock. An unknown name does nothing, and a handler
        // that throws prevents the handlers after it from running.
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

public delegate void Callback<T, U>(T arg1, U arg2);

/// <summary>
/// The same string-keyed bus for handlers that take one argument, e.g. Messenger&lt;HUDBTNNAME&gt;.
/// </summary>
public static class Messenger<T>
{
    /// <summary>
    /// Messenger&lt;int&gt; and Messenger&lt;string&gt; each get their own separate static table.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback<T> handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType))
            {
                eventTable.Add(eventType, null);
            }

            eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
        }
    }
    public static void RemoveListener(string eventType, Callback<T> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;

                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }
    public static void Invoke(string eventType, T arg1)
    {
        Delegate dele;
        // Follows the same rules as the argument-less Invoke, and arg1 is passed unchanged to
        // every handler.
        if (eventTable.TryGetValue(eventType, out dele))
        {
            Callback<T> handler = dele as Callback<T>;
            if (handler != null)
            {
                handler(arg1);
            }
        }
    }
}

/// <summary>
/// The same string-keyed bus for handlers that take two arguments, e.g. Messenger&lt;bool, IAchievementItem&gt;.
/// </summary>
public static class Messenger<T, U>
{
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Callback<T, U> handler)
    {
        lock (eventTable)
        {
            if (!eventTable.ContainsKey(eventType))
            {
                eventTable.Add(eventType, null);
            }

            eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
        }
    }
    public static void RemoveListener(string eventType, Callback<T, U> handler)
    {
        lock (eventTable)
        {
            if (eventTable.ContainsKey(eventType))
            {
                eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;

                // When the last handler is removed the name is deleted, so a later AddListener
                // starts again from the null placeholder.
                if (eventTable[eventType] == null)
                {
                    eventTable.Remove(eventType);
                }
            }
        }
    }
    public static void Invoke(string eventType, T arg1, U arg2)
    {
        Delegate dele;
        if (eventTable.TryGetValue(eventType, out dele))
        {
            Callback<T, U> handler = dele as Callback<T, U>;
            if (handler != null)
            {
                handler(arg1, arg2);
            }
        }
    }
}
