namespace TigerData.Client.Model.ClientDataModels
{
    /// <summary>
    /// 软件类型
    /// </summary>
    public enum TigerSoftWareType
    {
        /// <summary>
        /// 升级程序
        /// </summary>
        Upgrader,

        /// <summary>
        /// 本机程序（管理界面检查新版本）
        /// </summary>
        LocalCar
    }
}
