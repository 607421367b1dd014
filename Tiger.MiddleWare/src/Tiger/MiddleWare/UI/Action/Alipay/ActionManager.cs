using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 支付宝业务流程日志
    /// </summary>
    public static class ActionManager
    {
        /// <summary>
        /// Writes a record whose is_log is set to the error log, titled with its input.
        /// </summary>
        public static void AddAlipayInfoRecord(TigerData.Client.Model.AlipayInfoRecord record)
        {
            if (record.is_log)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("AlipayInfoRecord " + record.input, record.result + "\r\n" + record.output + "\r\n" + record.data);
            }
        }
    }
}
