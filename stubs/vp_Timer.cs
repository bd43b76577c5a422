// Stands in for the vp_Timer utility: runs callbacks after a delay of game time.
using System.Collections.Generic;
using UnityEngine;

public class vp_Timer
{
    public delegate void Callback();

    static readonly List<Handle> pending = new List<Handle>();

    static vp_Timer()
    {
        Engine.Frame += Update;
        Engine.Resetting += pending.Clear;
    }

    /// <summary>
    /// Scheduling on a handle that is still active replaces its pending event.
    /// </summary>
    public static void In(float delay, Callback callback, Handle handle = null)
    {
        if (handle == null)
        {
            handle = new Handle();
        }
        handle.dueTime = Time.time + delay;
        handle.callback = callback;
        if (!pending.Contains(handle))
        {
            pending.Add(handle);
        }
    }

    static void Update()
    {
        foreach (Handle handle in pending.ToArray())
        {
            if (handle.Active && Time.time >= handle.dueTime)
            {
                pending.Remove(handle);
                handle.callback();
            }
        }
    }

    public class Handle
    {
        internal float dueTime;
        internal Callback callback;

        public bool Active
        {
            get { return pending.Contains(this); }
        }

        public void Cancel()
        {
            pending.Remove(this);
        }
    }
}
