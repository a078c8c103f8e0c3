/*
 * Logs through Unity's Debug.Log unless InsideUnitTest is set, which keeps test runs quiet. It
 * also hands out random integers from one shared System.Random created when the class is first
 * initialized.
 */
using System;
using UnityEngine;

namespace Assets.scripts.bl.core
{
    public static class UnitTestHelper
    {
        public static bool InsideUnitTest
        {
            get; set;
        }

        public static void Log(object message)
        {
            if(! InsideUnitTest)
            {
                Debug.Log(message);
            }
        }

        /// <summary>
        /// Seeded once per process from the current UTC ticks.
        /// </summary>
        private static readonly System.Random Random = new System.Random((int)(DateTime.UtcNow.Ticks % int.MaxValue));

        public static int GetRandom(int min,int max)
        {
            
            // Next excludes max, so GetRandom(1, 7) yields 1 through 6.
            return Random.Next(min, max);
        }

        public static int GetRandom(int max)
        {
            return Random.Next(max);
        }
    }
}
