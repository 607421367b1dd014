namespace Tiger.MiddleWare.Service.BLL.Monitoer
{
    /// <summary>
    /// 监控中心: 配送/要货数量合计 (one row per type).
    /// </summary>
    public class omc_ps_total
    {
        public string type { get; set; }

        public decimal ps_qty { get; set; }

        public decimal yh_qty { get; set; }
    }
}
