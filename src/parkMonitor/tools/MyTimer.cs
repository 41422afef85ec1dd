/*
 * Measures wall-clock time between StartTiming and EndTiming. IsLonger compares that span with a
 * scaled threshold and can restart timing.
 */
using System;

namespace parkMonitor.tools
{
    /// <summary>
    /// 计时器：StartTiming 与 EndTiming 之间的时长
    /// </summary>
    public class MyTimer
    {
        private DateTime startTime;
        private DateTime endTime;

        public void StartTiming()
        {
            startTime = DateTime.Now;
            // Setting endTime too makes the interval zero until EndTiming runs, instead of
            // reaching back to an earlier end.
            endTime = startTime;
        }

        public void EndTiming()
        {
            endTime = DateTime.Now;
        }

        public TimeSpan GetInterval()
        {
            return endTime - startTime;
        }

        /// <summary>
        /// 计时是否超过 seconds * ratio 秒；multiple 为已过的整倍数，restart 为真时超时后重新计时
        /// </summary>
        public bool IsLonger(int seconds, double ratio, bool restart, out int multiple)
        {
            double limit = seconds * ratio;
            double elapsed = GetInterval().TotalSeconds;
            // Elapsed time counts only up to the last EndTiming. For example, seconds 10 and ratio
            // 1.5 give a limit of 15; after 40 s, multiple is 2 and the result is true. A limit of
            // zero or less gives multiple 0 and avoids dividing by zero.
            multiple = limit > 0 ? (int)(elapsed / limit) : 0;
            if (elapsed > limit)
            {
                if (restart)
                {
                    StartTiming();
                }
                return true;
            }
            return false;
        }
    }
}
