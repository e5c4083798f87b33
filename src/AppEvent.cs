/*
 * Events tagged with an AppEventType; the generic subclasses carry one or two payload values,
 * which fall back to default(T) when omitted, and each property is settable only within the class
 * hierarchy.
 */
using System;

public class AppEvent
{
    public AppEvent(AppEventType type)
    {
        this.Type = type;
    }
    public AppEventType Type { get; protected set; }
}

public class AppEvent<T> : AppEvent
{
    /// <summary>
    /// The data argument is optional, so for reference types it can be null.
    /// </summary>
    public AppEvent(AppEventType type, T data = default(T))
        : base(type)
    {
        this.Data = data;
    }
    public T Data { get; protected set; }
}

public class AppEvent<T1, T2> : AppEvent
{
    public AppEvent(AppEventType type, T1 first = default(T1), T2 second = default(T2))
        : base(type)
    {
        this.First = first;
        this.Second = second;
    }
    public T1 First { get; protected set; }
    public T2 Second { get; protected set; }

}
