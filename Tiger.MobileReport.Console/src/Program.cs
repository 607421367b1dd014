using System;
using System.IO.Compression;
using System.ServiceModel;
using Tiger.MobileReport.ClientModels;

namespace Tiger.MobileReport.Console
{
    /// <summary>
    /// 移动报表控制台：向移动报表服务（地址由参数给出）查询序列号的状态，并取回一条待执行的指令
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Tiger.MobileReport.Console.exe &lt;服务地址&gt; &lt;序列号&gt;; an https address uses the Https contract.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                System.Console.WriteLine("usage: Tiger.MobileReport.Console.exe <service address> <serial no>");
                return 1;
            }
            EndpointAddress address = new EndpointAddress(args[0]);
            string serialNo = args[1];
            try
            {
                bool state;
                byte[] action;
                if (address.Uri.Scheme == Uri.UriSchemeHttps)
                {
                    HttpsMobileReport.MobileReportActionService service = new ChannelFactory<HttpsMobileReport.MobileReportActionService>(new BasicHttpBinding(BasicHttpSecurityMode.Transport), address).CreateChannel();
                    state = service.CheckState(serialNo);
                    action = service.GetAction(serialNo, true);
                }
                else
                {
                    HttpMobileReport.MobileReportActionService service = new ChannelFactory<HttpMobileReport.MobileReportActionService>(new BasicHttpBinding(), address).CreateChannel();
                    state = service.CheckState(serialNo);
                    action = service.GetAction(serialNo, true);
                }
                System.Console.WriteLine("state: " + state);
                if (action != null && action.Length > 0)
                {
                    ActionBase a = JsonTools.ByteToObject<ActionBase>(JsonTools.Compression(action, CompressionMode.Decompress));
                    System.Console.WriteLine("action " + a.Guid + ": " + a.Request.Command);
                }
                return 0;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return 2;
            }
        }
    }
}
