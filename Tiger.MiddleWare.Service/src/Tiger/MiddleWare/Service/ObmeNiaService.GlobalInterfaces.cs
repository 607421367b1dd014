using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.ServiceModel;
using ZaldeRix;
using Tiger.MiddleWare;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.Utility;
using Tiger.MiddleWare.Service.BLL.Monitoer;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler;
using Tiger.NewHandler.Handler;
using System.Web.Script.Serialization;
using TigerData.Client.Model;
namespace Tiger.MiddleWare.Service
{
    #region 接口服务
    /// <summary>
    /// WebService服务类。
    /// 所有WebService提供的集成接口不支持长连接，
    /// 客户封装的WebService应该介绍后立即释放
    /// </summary>
    //wcf写法
    public partial class ObmeNiaService
    {

        public Dictionary<string, TrasferedRequest> TransferQueues
        {
            get { return GlobalHelper.transfer_http_result; }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        public Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult GetSaleItemTotalTop10(string filter_station_no, string filter_shift_code, string filter_start_time, string filter_end_time)
        {
            return MonitoerHelper.GetSaleItemTotalTop10(filter_station_no, filter_shift_code, filter_start_time, filter_end_time, null);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        public Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult GetSaleClsTotalTop10(string filter_station_no, string filter_shift_code, string filter_start_time, string filter_end_time)
        {
            return MonitoerHelper.GetSaleClsTotalTop10(filter_station_no, filter_shift_code, filter_start_time, filter_end_time, null);
        }

        /// <summary>
        /// 获取显示价格
        /// </summary>
        /// <returns></returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        public Tiger.MiddleWare.Models.MonitoerInfo.MonitoerResult GetPriceShow(int template_no, int page, int pagesize, string filter_station_no, string json_arg)
        {
            return MonitoerHelper.GetPriceShow(template_no, page, pagesize, filter_station_no, json_arg);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        [Tiger.MiddleWare.Service.Global(1, true)]
        public string HtmlEncode(string text)
        {
            return HttpUtility.UrlDecode(text);
        }
        [Tiger.MiddleWare.Service.Global(2, true)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        public string SendovoparkData(string f, string b, string key)
        {
            return ItemInOutHelper.SendovoparkData(f, b, key).ToJSON();
        }

        /// <summary>
        /// 获取单位信息
        /// </summary>
        /// <returns></returns>
        [Tiger.MiddleWare.Service.Global(3, true)]
        public string GetvoparkData(object o)
        {
            return null;
        }

        #region 车牌号直接售油接口
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        [OperationContract]
        [Tiger.MiddleWare.Service.Global(4, true)]
        public string GetVipInfo(object o)
        {
            return WSHardHelper.GetVipInfo(o);
        }

        #region 创建车牌号直接售油订单
        /// <summary>
        /// 创建车牌号直接售油订单
        /// </summary>
        /// <param name="o"></param>
        /// <param name="token"></param>
        /// <param name="amount">使用金额</param>
        /// <returns></returns>
        [Tiger.MiddleWare.Service.Global(5, true)]
        public string Create(object o, string token, decimal amount)
        {
            return WSHardHelper.Create(o, token, amount);
        }
        #endregion

        #region 【车牌直售】支付
        /// <summary>
        /// 【车牌直售】支付
        /// </summary>
        /// <param name="o"></param>
        /// <param name="token"></param>
        /// <param name="act"></param>
        /// <returns></returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        [OperationContract]
        [Tiger.MiddleWare.Service.Global(6, true)]
        public string Pay(object o, string token, object act)
        {
            return WSHardHelper.Pay(o, token, act);
        }
        #endregion

        #region 【车牌直售】订单查询
        /// <summary>
        /// 【车牌直售】订单查询
        /// </summary>
        /// <param name="o"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("", "")]
        [OperationContract]
        [Tiger.MiddleWare.Service.Global(7, true)]
        public string Query(object o, string token)
        {
            return WSHardHelper.Query(o, token);
        }
        #endregion

        #region 退款接口
        /// <summary>
        /// 退款接口
        /// </summary>
        /// <param name="o"></param>
        /// <param name="token"></param>
        /// <param name="act"></param>
        /// <returns></returns>
        [Tiger.MiddleWare.Service.Global(8, true)]
        public string Refund(object o, string token, object act)
        {
            return WSHardHelper.Refund(o, token, act);
        }
        #endregion
        #endregion
        /// <summary>
        /// 美新IC加油卡使用的接口，请使用下列入口进行调用，Action为HtmCardClient，采用同步机制，服务端通常情况下会立即返回！
        /// -- HtmCardClient_WriteCardForOMCRequest   OMC油卡转换请求
        /// -- HtmCardClient_WriteOMCCardPasswordRequest   OMC密码变更请求
        /// -- HtmCardClient_WriteOMCCardTransferRequest   OMC充值请求
        /// -- HtmCardClient_WriteStandardCardTransferRequest   标准IC旧卡转换请求
        /// -- HtmCardClient_GetAccountInfoByPhysicalNoRequest   根据卡物理编号查询账户信息
        /// -- HtmCardClient_UpdateConsumeAccountInfoRequest   更新账户信息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        /// <param name="arg5"></param>
        /// <param name="arg6"></param>
        /// <param name="arg7"></param>
        /// <param name="arg8"></param>
        /// <param name="arg9"></param>
        /// <param name="arg10"></param>
        /// <returns></returns>
        [OperationContract]
        [Tiger.MiddleWare.Service.Global(9, true)]
        public byte[] TigerActionBackByte(string arg1, string arg2, string arg3, string arg4, string arg5, string arg6,
                    string arg7, string arg8, byte[] arg9, byte[] arg10)
        {
            return TigerActionHandler.TigerActionBackByte(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
        }
        /// <summary>
        /// 美新IC加油卡使用的接口，请使用下列入口进行调用，Action为HtmCardClient，采用同步机制，服务端通常情况下会立即返回！
        /// -- HtmCardClient_WriteCardForOMCRequest   OMC油卡转换请求
        /// -- HtmCardClient_WriteOMCCardPasswordRequest   OMC密码变更请求
        /// -- HtmCardClient_WriteOMCCardTransferRequest   OMC充值请求
        /// -- HtmCardClient_WriteStandardCardTransferRequest   标准IC旧卡转换请求
        /// -- HtmCardClient_GetAccountInfoByPhysicalNoRequest   根据卡物理编号查询账户信息
        /// -- HtmCardClient_UpdateConsumeAccountInfoRequest   更新账户信息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        /// <param name="arg5"></param>
        /// <param name="arg6"></param>
        /// <param name="arg7"></param>
        /// <param name="arg8"></param>
        /// <param name="arg9"></param>
        /// <param name="arg10"></param>
        /// <returns></returns>
        [Tiger.MiddleWare.Service.Global(225, true)]
        public string TigerActionBackJson(string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, byte[] arg9, byte[] arg10)
        {
            return TigerActionHandler.TigerActionBackJson(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
        }
        /// <summary>
        /// 美新IC加油卡使用的接口，请使用下列入口进行调用，Action为HtmCardClient，采用同步机制，服务端通常情况下会立即返回！
        /// -- HtmCardClient_WriteCardForOMCRequest   OMC油卡转换请求
        /// -- HtmCardClient_WriteOMCCardPasswordRequest   OMC密码变更请求
        /// -- HtmCardClient_WriteOMCCardTransferRequest   OMC充值请求
        /// -- HtmCardClient_WriteStandardCardTransferRequest   标准IC旧卡转换请求
        /// -- HtmCardClient_GetAccountInfoByPhysicalNoRequest   根据卡物理编号查询账户信息
        /// -- HtmCardClient_UpdateConsumeAccountInfoRequest   更新账户信息
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        /// <param name="arg4"></param>
        /// <param name="arg5"></param>
        /// <param name="arg6"></param>
        /// <param name="arg7"></param>
        /// <param name="arg8"></param>
        /// <param name="arg9"></param>
        /// <param name="arg10"></param>
        /// <returns></returns>
        [Tiger.MiddleWare.Service.Global(237, true)]
        public string TigerActionBackStr(string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8, byte[] arg9, byte[] arg10)
        {
            return TigerActionHandler.TigerActionBackStr(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
        }
        [Tiger.MiddleWare.Service.Global(239, true)]
        public W82NewRetMsg GetNoTigerMonitoerData(string filter_station_no, string filter_pump_no, string filter_lisence_plate_no)
        {
            return MonitoerHelper.GetNoTigerMonitoerData(filter_station_no, filter_pump_no, filter_lisence_plate_no);
        }

        [Tiger.MiddleWare.Service.Global(187, true)]
        public HttpConnectRequestConfigure ReadHttpConnectRequestConfigFromOMC()
        {
            return HttpConnectRequestConfigure.ReadHttpConnectRequestConfigFromOMC(new Func<Tiger.MiddleWare.Models.OMCRegisterInfo, int>(t => t.MappingType));
        }

        [Tiger.MiddleWare.Service.Global(189, true)]
        public int GAS_CommonMethod_HttpRequest(string guid, string method, string url, string body, string contentType)
        {
            try
            {
                switch (method.ToLower())
                {
                    case "post":
                        {
                            var response = ZaldeRix.HttpHelper.PostWebRequest(url, body, contentType, System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                            lock (GlobalHelper.transfer_http_result)
                                GlobalHelper.transfer_http_result.Add(guid, new TrasferedRequest(guid) { Code = 1, Response = response });
                        }
                        break;
                    case "get":
                        {
                            var response = ZaldeRix.HttpHelper.GetHttp(url + body, contentType, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                            lock (GlobalHelper.transfer_http_result)
                                GlobalHelper.transfer_http_result.Add(guid, new TrasferedRequest(guid) { Code = 1, Response = response });
                        }
                        break;
                    default:
                        {
                            lock (GlobalHelper.transfer_http_result)
                                GlobalHelper.transfer_http_result.Add(guid, new TrasferedRequest(guid) { Code = 2, Response = "unknown HTTPRequest Method at [[" + method });
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase(url + "@@@", ex.ToString());
                lock (GlobalHelper.transfer_http_result)
                    GlobalHelper.transfer_http_result.Add(guid, new TrasferedRequest(guid) { Code = 2, Response = ex.ToString() });
            }
            return 0;
        }

    }
    #endregion
}
