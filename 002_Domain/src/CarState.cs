using System;
using System.Collections.Generic;

namespace Domain
{
    public class Utilities
    {
        /// <summary>
        /// Members count up from Start = 1, so Run is 2, SlowDown 3 and Stop 4.
        /// </summary>
        public enum CarState : int
        {
            Start = 1,
            Run,
            SlowDown,
            Stop
        }

        // ===== 成員變數 =====
        private static Dictionary<int, String> m_StateDefination = null;

        // ===== 方法實作 =====
        public static Dictionary<int, String> GetCarState()
        {
            // Nothing shown fills this dictionary, so it returns null.
            return m_StateDefination;
        }
    }
}
