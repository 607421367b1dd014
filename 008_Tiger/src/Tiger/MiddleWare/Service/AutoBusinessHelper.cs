using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务端自动业务：全局配置建立后加载服务业务参数。
    /// </summary>
    public class AutoBusinessHelper
    {
        /// <summary>
        /// 加载各支付通道的系统参数（与 ObmeNiaService.EditPayParameter 重新加载的是同一组）；
        /// 每个失败的通道把原因追加到 msg，全部加载成功才返回 true。
        /// </summary>
        public bool LoadServiceBusiness(ref Message msg)
        {
            bool state = true;
            string message = "";

            if (BLL.Alipay.Config.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            message = "";
            if (BLL.LeShua.Config.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            message = "";
            if (BLL.FuYou.Config.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            message = "";
            if (BLL.lib.WxPayConfig.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            return state;
        }
    }
}
