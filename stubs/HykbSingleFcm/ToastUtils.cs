// Stands in for HykbSingleFcm.ToastUtils, the anti-addiction SDK's Android toast: printed and kept.
using UnityEngine;

namespace HykbSingleFcm
{
    public static class ToastUtils
    {
        public static void showToast(string text)
        {
            Engine.Print("toast: " + text);
        }
    }
}
