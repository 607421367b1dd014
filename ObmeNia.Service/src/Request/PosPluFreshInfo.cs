/*
 * Carries one item's freshness settings as plain settable properties, with no checks, defaults or
 * conversion between them.
 */
namespace ObmeNia.Service.Request
{
    public class PosPluFreshInfo
    {
        public string PosPluFreshNO { get; set; }
        /// <summary>
        /// 保鲜日期
        /// </summary>
        public int PosPluFreshAMT { get; set; }
        /// <summary>
        /// 保鲜单位类型
        /// </summary>
        public string PosPluFreshType { get; set; }

        /// <summary>
        /// Stored apart from PosPluFreshType; nothing here keeps the two values in step.
        /// </summary>
        public string PosPluFreshType18 { get; set; }

    }
}
