// Stands in for Umeng.GA, the analytics SDK's game calls: each event is printed and kept.
using UnityEngine;

namespace Umeng
{
    public static class GA
    {
        public static void StartLevel(string level)
        {
            Engine.Print("umeng: StartLevel " + level);
        }

        public static void FinishLevel(string level)
        {
            Engine.Print("umeng: FinishLevel " + level);
        }

        public static void FailLevel(string level)
        {
            Engine.Print("umeng: FailLevel " + level);
        }

        public static void SetUserLevel(int level)
        {
            Engine.Print("umeng: SetUserLevel " + level);
        }
    }
}
