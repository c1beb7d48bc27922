using System;

/// <summary>
/// Payload of one event on the EventMgr bus: the numeric id (an ECoreEventType.EID_* value) and
/// the data that goes with it.
/// </summary>
public class CoreEvent<T>
{
    private int m_EventID;
    private T m_Data;

    public CoreEvent(int eventId, T data)
    {
        m_EventID = eventId;
        m_Data = data;
    }

    /// <summary>
    /// Some callers pass the id through a (uint) cast; it is the same id.
    /// </summary>
    public CoreEvent(uint eventId, T data)
        : this((int)eventId, data)
    {
    }

    public int EventID
    {
        get { return m_EventID; }
    }

    public T Data
    {
        get { return m_Data; }
        set { m_Data = value; }
    }
}

/// <summary>
/// Event sent back by a popup dialog; TargetSeqId and PageID tell the opener which dialog the
/// answer belongs to.
/// </summary>
public class CoreDialogEvent<T> : CoreEvent<T>
{
    public int TargetSeqId;
    public EUIPage PageID;

    public CoreDialogEvent(int eventId, T data)
        : base(eventId, data)
    {
    }
}

/// <summary>
/// Short form for building an event: CoreEvent.NEW(id, data) is new CoreEvent&lt;T&gt;(id, data).
/// </summary>
public static class CoreEvent
{
    public static CoreEvent<T> NEW<T>(int eventId, T data)
    {
        return new CoreEvent<T>(eventId, data);
    }
}
