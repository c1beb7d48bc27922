using System;
using System.Collections.Generic;

/// <summary>
/// Event bus keyed by the numeric ids of ECoreEventType. A dispatch reaches every listener of
/// its id whose data type matches, in the order they were added. Listeners may add or remove
/// listeners while a dispatch runs: a listener removed before its turn is not called, one added
/// during the dispatch waits for the next one.
/// </summary>
public class EventMgr
{
    public delegate void CoreEventDelegate<T>(CoreEvent<T> e);

    private static EventMgr m_Instance;

    private Dictionary<int, List<Delegate>> m_Listeners = new Dictionary<int, List<Delegate>>();

    public static EventMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new EventMgr();
            }
            return m_Instance;
        }
    }

    public void AddEventListener<T>(int eventId, CoreEventDelegate<T> handler)
    {
        if (handler == null)
        {
            return;
        }
        List<Delegate> list;
        if (!m_Listeners.TryGetValue(eventId, out list))
        {
            list = new List<Delegate>();
            m_Listeners.Add(eventId, list);
        }
        list.Add(handler);
    }

    public void AddEventListener<T>(uint eventId, CoreEventDelegate<T> handler)
    {
        AddEventListener<T>((int)eventId, handler);
    }

    /// <summary>
    /// Removes one registration of the handler (the same method on the same object) for the id.
    /// </summary>
    public void RemoveEventListener<T>(int eventId, CoreEventDelegate<T> handler)
    {
        List<Delegate> list;
        if (handler == null || !m_Listeners.TryGetValue(eventId, out list))
        {
            return;
        }
        int index = list.IndexOf(handler);
        if (index < 0)
        {
            return;
        }
        list.RemoveAt(index);
        if (list.Count == 0)
        {
            m_Listeners.Remove(eventId);
        }
    }

    public void RemoveEventListener<T>(uint eventId, CoreEventDelegate<T> handler)
    {
        RemoveEventListener<T>((int)eventId, handler);
    }

    public void DispatchEvent<T>(CoreEvent<T> e)
    {
        if (e == null)
        {
            return;
        }
        List<Delegate> list;
        if (!m_Listeners.TryGetValue(e.EventID, out list))
        {
            return;
        }
        // A copy is walked, so listeners can add or remove listeners of this id meanwhile.
        Delegate[] handlers = list.ToArray();
        for (int i = 0; i < handlers.Length; i++)
        {
            CoreEventDelegate<T> handler = handlers[i] as CoreEventDelegate<T>;
            if (handler == null || !IsListening(e.EventID, handlers[i]))
            {
                continue;
            }
            handler(e);
        }
    }

    public void DispatchEvent<T>(int eventId, T data)
    {
        DispatchEvent(new CoreEvent<T>(eventId, data));
    }

    private bool IsListening(int eventId, Delegate handler)
    {
        List<Delegate> list;
        return m_Listeners.TryGetValue(eventId, out list) && list.Contains(handler);
    }
}
