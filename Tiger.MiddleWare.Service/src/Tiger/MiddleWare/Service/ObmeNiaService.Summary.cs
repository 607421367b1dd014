namespace Tiger.MiddleWare.Service
{
    #region 服务类
    /// <summary>
    /// 服务客户响应类
    /// </summary>
    public partial class ObmeNiaService
    {
    }
    #endregion
}
