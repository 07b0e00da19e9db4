using System;

namespace Other
{
    /// <summary>
    /// Работа со временем.
    /// </summary>
    public static class TimeManager
    {
        /// <summary>
        /// Округление секунд до целых.
        /// </summary>
        public static int RoundTime(double seconds)
        {
            return (int)Math.Round(seconds);
        }
    }
}
