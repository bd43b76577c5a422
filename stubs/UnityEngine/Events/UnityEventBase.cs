// Stand-in for the engine's UnityEventBase: the listeners of an event; Instantiate binds those aimed inside the copied tree to the copies.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        internal void CopyListeners(UnityEventBase source, Dictionary<Object, Object> map)
        {
            foreach (Delegate d in source.listeners)
            {
                Object target = d.Target as Object;
                Object mapped;
                if (!ReferenceEquals(target, null) && map.TryGetValue(target, out mapped))
                {
                    listeners.Add(Delegate.CreateDelegate(d.GetType(), mapped, d.Method));
                }
                else
                {
                    listeners.Add(d);
                }
            }
        }
    }
}
