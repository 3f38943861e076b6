/*
 * Supplies midnight values in local time for today and yesterday.
 */
using System;

namespace RenneDor.Dornevik.BusinessObjects
{
    /// <summary>
    /// 常用时间点（本地时间）
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// 今天 00:00
        /// </summary>
        public static DateTime TodayZeroHour
        {
            get { return DateTime.Today; }
        }

        /// <summary>
        /// 昨天 00:00
        /// </summary>
        public static DateTime Yesterday
        {
            // Recomputed on each read from DateTime.Today, so a call just after midnight returns a
            // date one day later than a call just before it.
            get { return TodayZeroHour.AddDays(-1); }
        }
    }
}
