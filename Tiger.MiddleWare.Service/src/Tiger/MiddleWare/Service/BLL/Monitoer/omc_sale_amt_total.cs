namespace Tiger.MiddleWare.Service.BLL.Monitoer
{
    /// <summary>
    /// 监控中心: 销售金额合计 (one row per type).
    /// </summary>
    public class omc_sale_amt_total
    {
        public string type { get; set; }

        public decimal sale_amt { get; set; }
    }
}
