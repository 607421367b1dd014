namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 监控接口的错误类别（名称即返回给调用方的错误信息）
    /// </summary>
    public enum ErrorMessage
    {
        数据库异常,
        禁止提交
    }
}
