namespace Tiger.MiddleWare.Service.BLL.Monitoer
{
    /// <summary>
    /// 监控中心: 要货金额合计 (one row per type).
    /// </summary>
    public class omc_yh_total
    {
        public string type { get; set; }

        public decimal yh_amt { get; set; }
    }
}
