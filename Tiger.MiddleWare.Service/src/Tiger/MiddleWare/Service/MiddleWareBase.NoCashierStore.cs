using System;
using System.Threading;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;

namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 无人小卖部：等顾客扫码付款。每 3 秒查一次支付结果，最多 2 分钟；
        /// 支付成功时写付款与售货记录，支付失败或订单关闭时停止。
        /// </summary>
        /// <param name="payInfo">付款记录（PayWay 01 微信，02 支付宝；PayFlowNo 为提交的订单号）</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="posID">机号</param>
        private void NoCashierStoreQueryPayResult(NoCashierStorePayFlowInfo payInfo, string branchNo, string posID)
        {
            for (int i = 0; i < 40; i++)
            {
                Thread.Sleep(3000);
                W82QueryResult query = payInfo.PayWay == "01"
                    ? Wechat1QueryOrder("", payInfo.PayFlowNo)
                    : Alipay2QueryOrder(payInfo.PayFlowNo);
                if (query.State == (int)W82OrderResultState.Success || query.State == (int)W82OrderResultState.PayFinished)
                {
                    payInfo.TradeNo = query.TradeNO;
                    payInfo.Buyer = query.BuyerLogonID;
                    payInfo.BranchNo = branchNo;
                    payInfo.PosID = posID;
                    payInfo.PayDate = DateTime.Now;
                    NoCashierStoreHelper.WritePaySaleFlow(payInfo);
                    return;
                }
                if (query.State == (int)W82OrderResultState.PayFail || query.State == (int)W82OrderResultState.Orderclose)
                {
                    return;
                }
            }
        }
    }
}
