/*
 * Defines the CarState steps numbered 1 to 4 and a static table mapping each number to its member
 * name, such as 3 to "SlowDown".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain
{
    public class Utilities
    {
        public enum CarState : int
        {
            Start = 1,
            Run,
            SlowDown,
            Stop
        }

        // ===== 成員變數 =====
        private static Dictionary<int, String> m_StateDefination =
            Enum.GetValues<CarState>().ToDictionary(state => (int)state, state => state.ToString());

        // ===== 方法實作 =====
        public static Dictionary<int, String> GetCarState()
        {
            // Hands out the one shared dictionary, not a copy.
            return m_StateDefination;
        }
    }
}
