using System;

namespace Tiger.Utility
{
    /// <summary>
    /// 日期时间帮助
    /// </summary>
    public static class DateTimeHelper
    {
        /// <summary>
        /// 长日期编号: the current time to the millisecond as digits (yyyyMMddHHmmssfff).
        /// </summary>
        public static string GetLongDateNo()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }
}
