namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 站点价格/销售统计结果的一行（ObmeNiaService 的统计方法按数组返回）
    /// </summary>
    public class StationPriceResultItem
    {
    }
}
