// Stands in for GoogleMobileAds.Common.MobileAdsEventExecutor: runs queued actions on the next engine frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public static class MobileAdsEventExecutor
    {
        static readonly List<Action> queued = new List<Action>();

        static MobileAdsEventExecutor()
        {
            Engine.Frame += RunQueued;
            Engine.Resetting += queued.Clear;
        }

        public static void ExecuteInUpdate(Action action)
        {
            queued.Add(action);
        }

        static void RunQueued()
        {
            Action[] due = queued.ToArray();
            queued.Clear();
            foreach (Action action in due)
            {
                action();
            }
        }
    }
}
