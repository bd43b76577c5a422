/*
 * Named-event bus. It keeps one multicast delegate per name, and PushEvent calls all of them in
 * the order they were added, with a new empty Event. Pushing a name with no handlers does nothing.
 */
using System;
using System.Collections.Generic;

public class EventManager : Singleton<EventManager>
{
    private Dictionary<string, EventHandler<HKEvent.Event>> handlers = new Dictionary<string, EventHandler<HKEvent.Event>>();

    public void Register(string eventName, EventHandler<HKEvent.Event> handler)
    {
        EventHandler<HKEvent.Event> current;
        handlers.TryGetValue(eventName, out current);
        // For a new name current is null, and null plus the handler is just the handler; adding
        // the same handler twice makes it run twice.
        handlers[eventName] = current + handler;
    }

    public void UnRegister(string eventName, EventHandler<HKEvent.Event> handler)
    {
        EventHandler<HKEvent.Event> current;
        if (handlers.TryGetValue(eventName, out current))
        {
            // Removing the last handler leaves null under the name, which PushEvent skips.
            handlers[eventName] = current - handler;
        }
    }

    public void PushEvent(string eventName)
    {
        EventHandler<HKEvent.Event> current;
        if (handlers.TryGetValue(eventName, out current) && current != null)
        {
            current(this, new HKEvent.Event());
        }
    }
}
