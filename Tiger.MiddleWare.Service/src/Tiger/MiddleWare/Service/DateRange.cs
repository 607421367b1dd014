using System;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 统计日期区间（开始、结束时间），由 ObmeNiaService 按 date_period 计算。
    /// </summary>
    public class DateRange
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? Start { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? End { get; set; }
    }
}
