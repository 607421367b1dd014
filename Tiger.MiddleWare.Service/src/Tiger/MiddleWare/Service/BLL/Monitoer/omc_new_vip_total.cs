namespace Tiger.MiddleWare.Service.BLL.Monitoer
{
    /// <summary>
    /// 监控中心: 新增会员数.
    /// </summary>
    public class omc_new_vip_total
    {
        public string type { get; set; }

        public int vip_count { get; set; }
    }
}
