// Stands in for Tencent.GDT.GDTSDKManager, the second ads SDK's entry point (no network).
using UnityEngine;

namespace Tencent.GDT
{
    public static class GDTSDKManager
    {
        public static void Init(string appId)
        {
            Engine.Print("ad: gdt init " + appId);
        }
    }
}
