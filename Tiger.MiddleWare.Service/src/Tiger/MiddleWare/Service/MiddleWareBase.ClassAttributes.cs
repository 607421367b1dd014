using System;

using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Models;                     //实体
using ZaldeRix;                                //帮助类
using Tiger.Utility;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Service.BLL.BastPay;
using Tiger.MiddleWare.Service.BLL.UMPay;
using Tiger.MiddleWare.Service.BLL.NaHuaSuan;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL.CCB;
using Tiger.MiddleWare.Service.BLL.CIB;
using Tiger.MiddleWare.Service.BLL.FuYou;
using Tiger.MiddleWare.Service.BLL.LeShua;
using Tiger.MobileReport.ClientModels;
using System.ServiceModel;
using Tiger.MiddleWare.Service.BLL.YunPay;


namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 抽象类硬件接口公共方法类，实现IMiddleWare类
    /// </summary>
    [ServiceThrottling(Int32.MaxValue, 999999, 999999)]
    [System.ServiceModel.ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = System.ServiceModel.InstanceContextMode.PerCall, UseSynchronizationContext = false)]
    [System.Web.Services.Protocols.SoapRpcService(RoutingStyle = System.Web.Services.Protocols.SoapServiceRoutingStyle.SoapAction)]
    [System.ServiceModel.CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public abstract partial class MiddleWareBase : IMiddleWare
    {
    }
}
