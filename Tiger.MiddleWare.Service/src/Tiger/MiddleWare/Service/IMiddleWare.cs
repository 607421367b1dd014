using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Service.BLL;
using Tiger.Alipay.Trade;
using Tiger.MobileReport.ClientModels;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// Neither Name nor Namespace is set, so WCF takes the contract name from the interface name
    /// and uses its default namespace. Renaming the interface or setting a namespace changes the
    /// names clients bind to and breaks existing proxies. Every marked operation below is published
    /// under this one contract.
    /// </summary>
    [ServiceContract]
    public interface IMiddleWare
    {
        /// <summary>
        /// Without IsOneWay, a void operation is still request-reply. The caller waits for the
        /// reply and receives any exception the service raises.
        /// </summary>
        [OperationContract]
        void Test();

        /// <summary>
        /// This member has no OperationContract attribute, so WCF leaves it out of the service
        /// contract. Remote clients cannot call it; only code that holds the implementing object
        /// directly can. Adding the attribute would publish it to every client that regenerates its
        /// proxy.
        /// </summary>
        bool ValidateDataBase();
        /// <summary>
        /// Like ValidateDataBase, this member is not marked as an operation, so the service
        /// endpoint does not expose it. It can only be called in-process on the implementing class.
        /// </summary>
        bool UpdateDataBase();

        #region 导出报表
        /// <summary>
        /// 将sql转CSV
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="cacheMinutes"></param>
        /// <returns></returns>
        [OperationContract]
        byte[] GenerateCsvBySql(string sql, string key, int cacheMinutes);
        #endregion

        #region 短信平台

        /// <summary>
        /// Each parameter is sent as an element named after it. Renaming mobileNo or sms changes
        /// the message and breaks callers, even when the order is kept.
        /// </summary>
        [OperationContract]
        W82RetMsg SendSms(string branchNo, string terminalNo, string mobileNo, string sms);

        /// <summary>
        /// This has the same parameters as SendSms, plus date and time as two separate strings
        /// rather than one DateTime. Their format is not checked by the serializer.
        /// </summary>
        [OperationContract]
        W82RetMsg SendSmsOfDate(string branchNo, string terminalNo, string mobileNo, string date, string time, string sms);
        #endregion

        #region 通联达

        /// <summary>
        /// 通联达支付主扫
        /// </summary>
        /// <param name="trans_no"></param>
        /// <param name="lqb_pass"></param>
        /// <param name="cardId"></param>
        /// <param name="remark"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg PayOrTopUP(string branchNo, string terminalNo, string trans_no, string lqb_pass, string cardId, string remark, decimal amount);

        /// <summary>
        /// 通联达修改支付密码
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="oldPwd"></param>
        /// <param name="newPwd"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ModifyPayPassWord(string branchNo, string terminalNo, string cardId, string oldPwd, string newPwd);

        /// <summary>
        /// 获取彩之云卡信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82Cardinfo GetCardInfo(string branchNo, string terminalNo, string cardId);

        /// <summary>
        /// 瑞随机()
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="vipType"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        [OperationContract]
        long GetRandPrize(ref string errorMsg, string branchNo, string flowNo, decimal amount, string vipType, decimal payAmount);

        #endregion

        #region 彩51

        /// <summary>
        /// 获取彩51卡信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82SaveCardInfo GetSaveCardInfo(string cardId);

        /// <summary>
        /// 彩51卡支付
        /// </summary>
        /// <param name="operName"></param>
        /// <param name="cardId"></param>
        /// <param name="payDate"></param>
        /// <param name="voucherNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="payAmt"></param>
        /// <param name="residualAmount"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg SaveCardPay(string accountId, string cardId, DateTime payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd);

        /// <summary>
        /// payDate is a string here, while SaveCardPay takes a DateTime, so the two pay operations
        /// are not interchangeable on the wire. otherParameters arrives as null when a client sends
        /// none.
        /// </summary>
        [OperationContract]
        W82RetMsg ICRMSaveCardPay(string cardId, string payDate, string voucherNo, string cashierNo, decimal payAmt, string pwd, string[] otherParameters);
        /// <summary>
        /// 修改卡资料
        /// </summary>
        /// <param name="columnsNames"></param>
        /// <param name="columnsValues"></param>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditSaveCardInfo(string columnsNames, string columnsValues, string cardID);

        /// <summary>
        /// 获取卡充值方案
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string[] GetChargePlan();

        /// <summary>
        /// 彩51卡充值
        /// </summary>
        /// <param name="operName"></param>
        /// <param name="cardID"></param>
        /// <param name="addAmount"></param>
        /// <param name="realAmount"></param>
        /// <param name="ResidualAmount"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg SaveCardCharge(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo);

        /// <summary>
        /// 获取彩51卡消费记录
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg GetSaveCardSaleFlow(out W82SaveCardSaleFlow[] saleflows, string cardID);


        /// <summary>
        /// This returns W82NewRetMsg rather than the W82RetMsg used by most card operations in this
        /// region. Callers must read the result through that type.
        /// </summary>
        [OperationContract]
        W82NewRetMsg SaveCardEditVipCardIntegral(string custID, string flowNo, string cardID, decimal integral);


        #endregion

        #region 解放-天远通

        /// <summary>
        /// 获取当前门店的一个商品的库存信息
        /// </summary>
        /// <param name="item_no"></param>
        /// <returns></returns>
        [OperationContract]
        W82BranchStock GetBranchStock(string item_no);
        /// <summary>
        ///  获取当前门店的全部商品的库存信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82BranchStock[] GetBranchStocks();
        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="brandNo">商品类别编号</param>
        /// <param name="newBrandName">新的商品类别名称</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditClassInfo(string classNo, string newClassName);
        /// <summary>
        /// 删除商品类别
        /// </summary>
        /// <param name="brandNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg DeleteClassInfo(string classNo);
        /// <summary>
        /// 新增商品类别
        /// </summary>
        /// <param name="brandNo"></param>
        /// <param name="brandName"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg InsertClassInfo(string classNo, string className);

        /// <summary>
        /// 修改商品品牌
        /// </summary>
        /// <param name="brandNo">商品品牌编号</param>
        /// <param name="newBrandName">新商品品牌名称</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditBrandInfo(string brandNo, string newBrandName);
        /// <summary>
        /// 删除商品品牌
        /// </summary>
        /// <param name="brandNo">商品品牌编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg DeleteBrandInfo(string brandNo);
        /// <summary>
        ///  新增商品品牌
        /// </summary>
        /// <param name="brandNo">新商品品牌编号</param>
        /// <param name="brandName">新商品品牌名称</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg InsertBrandInfo(string brandNo, string brandName);
        /// <summary>
        /// 修改商品单位
        /// </summary>
        /// <param name="unitNo">商品单位编号</param>
        /// <param name="newUnitName">新商品单位名称</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditUnitInfo(string unitNo, string newUnitName);
        /// <summary>
        /// 删除商品类别
        /// </summary>
        /// <param name="unitNo">新商品类别编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg DeleteUnitInfo(string unitNo);
        /// <summary>
        ///  新增商品类别
        /// </summary>
        /// <param name="unitNo">新商品类别编号</param>
        /// <param name="unitName">新商品类别名称</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg InsertUnitInfo(string unitNo, string unitName);
        /// <summary>
        /// 修改供应商资料
        /// </summary>
        /// <param name="editColumns">需要被修改的供应商字典</param>
        /// <param name="oldItem"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditSupInfo(string[] editColumns, W82HLSupInfo newSupInfo);
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg DeleteSupInfo(string supNo);
        /// <summary>
        ///  新增供应商
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg InsertSupInfo(W82HLSupInfo supInfo);

        /// <summary>
        /// 修改商品资料
        /// </summary>
        /// <param name="editColumns">需要被修改的商品字典</param>
        /// <param name="oldItem"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditItemInfo(string[] editColumns, W82ItemInfo newItem);

        /// <summary>
        ///  新增商品
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg InsertItemInfo(W82ItemInfo itemInfo);

        /// <summary>
        /// The whole batch shares one W82RetMsg, so the reply type cannot report an outcome for
        /// each item. The array travels in a single message, so large batches are bounded by the
        /// binding quotas.
        /// </summary>
        [OperationContract]
        W82RetMsg InsertItemInfos(W82ItemInfo[] itemInfos);

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg DeleteItemInfo(string itemNo);

        /// <summary>
        /// 新增进货单
        /// </summary>
        /// <param name="inStockOrderInfo"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg InsertInOrderInfo(W82ReturnOrderInfo inStockOrderInfo);

        /// <summary>
        /// 下载门店的销售流水
        /// </summary>
        /// <param name="comNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82SaleFlow[] GetBranchSaleFlows(decimal comNo);

        /// <summary>
        /// 下载门店的收款清单
        /// </summary>
        /// <param name="comNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82PayFlow[] GetBranchPayFlows(decimal comNo);

        /// <summary>
        /// 根据进货单开始日期下载进货单
        /// </summary>
        /// <param name="comNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82InOrderInfo[] GetInStockOrders(DateTime startDate, DateTime endDate);

        /// <summary>
        /// 根据退货单开始日期下载退货单
        /// </summary>
        /// <param name="comNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82ReturnOrderInfo[] GetReturnOrders(DateTime startDate, DateTime endDate);

        /// <summary>
        /// 根据卡号获取卡的最后一笔信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82SaveCardInfo GetVipCardInfo(string cardId);

        /// <summary>
        /// 根据会员号工号获取会员信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetOneVipCardInfo(out W82PublicVipInfo vipInfo, string cardID);

        /// <summary>
        /// 获取最近修改被修改过的记录
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetVipCardInfo(out byte[] data, string where, bool isCompress, string endDate);

        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYInsertIntoVipCardInfo(W82PublicVipInfo vipInfo);

        /// <summary>
        /// 发卡
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="typeID"></param>
        /// <param name="vipName"></param>
        /// <param name="sex"></param>
        /// <param name="birthday"></param>
        /// <param name="vip_idno"></param>
        /// <param name="mobileNo"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDatetimeInsertIntoVipCardInfo(string cardID, string typeID, string vipName, string sex, string birthday, string vip_idno, string mobileNo, string startDate, string endDate);
        /// <summary>
        /// 修改会员信息
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="integalFlow"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg EditVipCardInfo(string[] eidtColumns, W82PublicVipInfo newCardInfo);

        /// <summary>
        /// 会员登录
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="passWord"></param>
        /// <param name="pwdType">密码类型0为无限制 1为卡密码 2为手机号码</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg VipLogin(string cardId, string passWord, int pwdType);
        /// <summary>
        /// 会员兑换
        /// </summary>
        /// <param name="accountID"></param>
        /// <param name="cardID"></param>
        /// <param name="voucherNo"></param>
        /// <param name="payDate"></param>
        /// <param name="branchNo"></param>
        /// <param name="posID"></param>
        /// <param name="payInt"></param>
        /// <param name="payAmount"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg VipIntegralPay(string accountID, string cardID, string voucherNo, DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount);

        /// <summary>
        /// 会员兑换
        /// </summary>
        /// <param name="accountID"></param>
        /// <param name="cardID"></param>
        /// <param name="voucherNo"></param>
        /// <param name="payDate"></param>
        /// <param name="branchNo"></param>
        /// <param name="posID"></param>
        /// <param name="payInt"></param>
        /// <param name="payAmount"></param>
        /// <param name="operID"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg VipIntegralPay2(string accountID, string cardID, string voucherNo, DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount, string operID);

        /// <summary>
        /// 获取会员最近的10条消费信息
        /// </summary>
        /// <param name="payflows"></param>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg GetVipCardPayFlow(out W82VipCardPayFlow[] payflows, string cardID);
        #endregion

        #region 解放-National

        /// <summary>
        /// 打印业绩清单
        /// </summary>
        /// <param name="systemId"></param>
        /// <returns></returns>
        [OperationContract]
        string GetOptionInfo(string systemId);

        #endregion

        #region 6.0，支付宝与微信扫码支付以及会员虚拟卡
        /// <summary>
        /// 提交并支付订单
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="title"></param>
        /// <param name="amount"></param>
        /// <param name="orderDesc"></param>
        /// <param name="payType"></param>
        /// <param name="userBarcode"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <returns></returns>
        [OperationContract]
        W82OrderResult SubmitOrderAndPay(string orderID, string title, decimal amount, string orderDesc, int payType, string userBarcode, string branchNo, string terminalID);

        /// <summary>
        /// 提交部分商品订单，只提交退货的商品
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="title"></param>
        /// <param name="amount"></param>
        /// <param name="orderDesc"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <returns></returns>
        [OperationContract]
        W82PartialOrderResult SubmitPartialOrder(string orderID, string title, decimal amount, string orderDesc, string branchNo, string terminalID);

        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="orderid"></param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult QueryOrder(string orderid);

        /// <summary>
        /// 订单取消
        /// </summary>
        /// <param name="orderid"></param>
        /// <returns></returns>
        [OperationContract]
        W82CancelResult CancelOrder(string orderid);

        /// <summary>
        /// 订单退款
        /// </summary>
        /// <param name="srcOrderid"></param>
        /// <param name="amount"></param>
        /// <param name="refundReason"></param>
        /// <returns></returns>
        [OperationContract]
        W82RefundResult RefundOrder(string srcOrderid, decimal amount, string refundReason);
        #endregion

        #region 6.1，支付宝与微信扫码支付以及会员虚拟卡

        /// <summary>
        /// [支付宝钱包扫码支付1]提交并支付订单
        /// </summary>
        /// <param name="sheetNo">小票号</param>
        /// <param name="subject">主题</param>
        /// <param name="amount">小票总额</param>
        /// <param name="userBarcode">支付宝钱包条码</param>
        /// <param name="cashierNo">收银员号</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="terminalID">收银机号</param>
        /// <param name="itemString">明细表字符串</param>
        /// <returns></returns>
        [OperationContract]
        W82OrderResult Alipay2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);

        /// <summary>
        /// [支付宝钱包扫码支付1]提交部分商品订单，只提交退货的商品
        /// </summary>
        /// <param name="sheetNo">小票号</param>
        /// <param name="subject">主题</param>
        /// <param name="amount">小票总额</param>
        /// <param name="cashierNo">收银员号</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="terminalID">收银机号</param>
        /// <param name="itemString">明细表字符串</param>
        /// <returns></returns>
        [OperationContract]
        W82PartialOrderResult Alipay2SubmitPartialOrder(string sheetNo, string subject, decimal amount, string cashierNo, string branchNo, string terminalID, string itemString);

        /// <summary>
        /// [支付宝钱包扫码支付1]订单查询
        /// </summary>
        /// <param name="sheet_no">小票号</param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult Alipay2QueryOrder(string sheet_no);


        /// <summary>
        /// [支付宝钱包扫码支付1]订单取消
        /// </summary>
        /// <param name="orderid"></param>
        /// <returns></returns>
        [OperationContract]
        W82CancelResult Alipay2CancelOrder(string orderid);


        /// <summary>
        /// [支付宝钱包扫码支付1]订单退款, 1表示退款成功, 0表示交易已经退款
        /// </summary>
        /// <param name="srcOrderid">原订单号(原小票号)</param>
        /// <param name="amount">退款金额(退款小票总额)</param>
        /// <returns></returns>
        [OperationContract]
        W82RefundResult Alipay2RefundOrder(string trandNo, string sheetNo, decimal amount);
        #endregion

        #region 6.2，微信扫码支付1


        /// <summary>
        /// [微信钱包扫码支付1]提交订单
        /// </summary>
        /// <param name="sheetNo">小票号</param>
        /// <param name="subject">小票概要</param>
        /// <param name="amount">小票总额</param>
        /// <param name="userBarcode">微信支付条码</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="terminalID">收银机号</param>
        /// <returns></returns>
        [OperationContract]
        W82OrderResult Wechat1SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID);

        /// <summary>
        /// [微信扫码支付1]查询订单
        /// </summary>
        /// <param name="trandNo">支付流水号</param>
        /// <param name="sheetNo">小票号</param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult Wechat1QueryOrder(string trandNo, string sheetNo);

        /// <summary>
        /// [微信扫码支付1]取消订单
        /// </summary>
        /// <param name="trandNo">支付流水号</param>
        /// <param name="sheetNo">小票号</param>
        /// <returns></returns>
        [OperationContract]
        W82CancelResult Wechat1CancelOrder(string trandNo, string sheetNo);


        /// <summary>
        /// [微信扫码支付1]退款订单
        /// </summary>
        /// <param name="trandNo">支付流水号</param>
        /// <param name="sheetNo">小票号</param>
        /// <param name="amount">退款小票总额</param>
        /// <returns></returns>
        [OperationContract]
        W82RefundResult Wechat1RefundOrder(string trandNo, string sheetNo, decimal amount);
        #endregion

        #region 珠宝

        /// <summary>
        /// 珠宝登录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <returns></returns>
        [OperationContract]
        W82ZYLoginUser ZYLoginIn(string branchNo, string terminalNo, string verData, string shopData, string timeData);

        /// <summary>
        /// 珠宝数据下载
        /// </summary>
        /// <param name="verData"></param>
        /// <param name="filePathName"></param>
        /// <param name="deleteFilePathName"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYLoginOut(string branchNo, string terminalNo, string verData, string shopData, string timeData);


        /// <summary>
        /// 珠宝收银交易上传
        /// </summary>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="userData"></param>
        /// <param name="cardData"></param>
        /// <param name="proofData"></param>
        /// <param name="addressData"></param>
        /// <param name="cartData"></param>
        /// <param name="serviceData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYSubmitTrade(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData);

        /// <summary>
        /// 注册新会员
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="userData"></param>
        /// <param name="cardData"></param>
        /// <param name="proofData"></param>
        /// <param name="addressData"></param>
        /// <param name="cartData"></param>
        /// <param name="serviceData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYRegeditUser(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData);


        /// <summary>
        /// 查询用户信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="userData"></param>
        /// <param name="cardData"></param>
        /// <param name="addressData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYGetEUserInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData);


        /// <summary>
        /// 重设会员密码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="userData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYResCustomerPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData);


        /// <summary>
        /// 退货交易
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="userData"></param>
        /// <param name="cardData"></param>
        /// <param name="proofData"></param>
        /// <param name="addressData"></param>
        /// <param name="cartData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYSubmitReturnRecord(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData);


        /// <summary>
        /// 修改收银员密码
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYChangeCasherPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData);


        /// <summary>
        /// 增加收银员数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYAddOrModifyCasherInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData);

        /// <summary>
        /// 珠宝门店出库传输
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="cartData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYAddStorageInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData);

        /// <summary>
        /// 珠宝商品门店盘点
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="cartData"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg ZYAddGoodsStocksInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData);

        /// <summary>
        /// 计算退款金额返回值
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="terminalNo"></param>
        /// <param name="verData"></param>
        /// <param name="shopData"></param>
        /// <param name="timeData"></param>
        /// <param name="userData"></param>
        /// <param name="cardData"></param>
        /// <param name="addressData"></param>
        /// <param name="cartData"></param>
        /// <returns></returns>
        [OperationContract]
        CalculatorReturnOrderInfo ZYReturnCalculator(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData, string cartData);

        #endregion


        /// <summary>
        /// 查询某个供应商下面的商品的进销存流水
        /// </summary>
        /// <param name="supNo">供应商</param>
        /// <returns></returns>
        [OperationContract]
        W82SupItemInOutFlow[] GetItemInOutFlowOfSup(string supNo, DateTime startDate, DateTime endDate);

        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        [OperationContract]
        W82ItemInfo[] GetItemInfo(int itemIndex);

        /// <summary>
        /// 获得一个商品的商品图片
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetItemImageMsg GetItemImage(string itemNo);

        [OperationContract]
        W82RetMsg InsertCoBigBuySheet(W82CoBigBuySheet sheet);

        /// <summary>
        /// The out byte array comes back in the same reply as the returned W82RetMsg, and a caller
        /// must read both. Its size counts against the client binding's maximum received message
        /// size and array length quota. The dates are strings, not DateTime.
        /// </summary>
        [OperationContract]
        W82RetMsg GetCoBigBuySheetByOne(out byte[] data, bool isCompress, string startDate, string endDate);

        [OperationContract]
        W82ParameterInfo[] GetParameterInfo(int type);

        /// <summary>
        /// This returns raw bytes with no status message. Failure reaches the client only as an
        /// exception or as whatever bytes come back. The whole payload is buffered as one message
        /// under the binding limits.
        /// </summary>
        [OperationContract]
        byte[] GetVIPInfoOfFile(string operDate);

        #region V821-提供天远通正版
        /// <summary>
        /// 获取所有的商品类别信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetALLClassInfo(out byte[] data, bool isCompress, string endDate);
        /// <summary>
        /// 删除商品类别
        /// </summary>
        /// <param name="unitNo">新商品类别编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDeleteClassInfo(string classNo);

        /// <summary>
        /// 修改商品类别
        /// </summary>
        /// <param name="classNo">商品类别编号</param>
        /// <param name="newClassInfo">商品类别信息</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYUpdateClassInfo(string classNo, string[] editColumns, W82TYClassInfo newClassInfo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82TYClassInfo TYFakeGetClassInfo();
        #endregion

        #region V822-提供天远通正版
        /// <summary>
        /// 获取所有的商品单位信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetALLUnitInfo(out byte[] data, bool isCompress, string endDate);
        /// <summary>
        /// 删除商品单位
        /// </summary>
        /// <param name="unitNo">新商品单位编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDeleteUnitInfo(string unitNo);

        /// <summary>
        /// 修改商品单位
        /// </summary>
        /// <param name="unitNo">商品单位编号</param>
        /// <param name="newUnitInfo">新商品单位信息</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYUpdateUnitInfo(string unitNo, string[] editColumns, W82TYUnitInfo newUnitInfo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82TYUnitInfo TYFakeGetUnitInfo();
        #endregion

        #region V823-提供天远通正版
        /// <summary>
        /// 获取所有的商品品牌信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetAllBrandInfo(out byte[] data, bool isCompress, string endDate);
        /// <summary>
        /// 删除商品品牌
        /// </summary>
        /// <param name="unitNo">新商品品牌编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDeleteBrandInfo(string brandNo);

        /// <summary>
        /// 修改商品品牌
        /// </summary>
        /// <param name="brandNo">商品品牌编号</param>
        /// <param name="newBrandInfo">新商品品牌信息</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYUpdateBrandInfo(string brandNo, string[] editColumns, W82TYBrandInfo newBrandInfo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82TYBrandInfo TYFakeGetBrandInfo();
        #endregion

        #region V824-提供天远通正版
        /// <summary>
        /// 获取所有的供应商信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetAllSupInfo(out byte[] data, bool isCompress, string endDate);
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="unitNo">供应商编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDeleteSupInfo(string supNo);

        /// <summary>
        /// 修改供应商
        /// </summary>
        /// <param name="supNo">供应商编号</param>
        /// <param name="newSupInfo">新供应商信息</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYUpdateSupInfo(string supNo, string[] editColumns, W82HLSupInfo newSupInfo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82HLSupInfo TYFakeGetSupInfo();
        #endregion

        #region V825-提供天远通正版
        /// <summary>
        /// 获取所有的供应商信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetAllItemInfo(out byte[] data, bool isCompress, string endDate);
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="unitNo">商品编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDeleteItemInfo(string itemNo);

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="itemNo">商品编号</param>
        /// <param name="newItemInfo">新商品信息</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYUpdateItemInfo(string itemNo, string[] editColumns, W82ItemInfo newItemInfo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82ItemInfo TYFakeGetItemInfo();


        /// <summary>
        /// 获取所有的商品规格信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetAllItemSpecInfo(out byte[] data, bool isCompress, string endDate);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82TYSpecPriceInfo TYFakeGetItemSpecInfo();
        #endregion

        #region V826-提供天远通正版
        /// <summary>
        /// 获取所有的商品库存信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetAllItemStockInfo(out byte[] data, bool isCompress, string endDate);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82BranchStock TYFakeGetItemStockInfo();
        #endregion

        #region V827-提供天远通正版

        /// <summary>
        /// 获取所有会员的信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="isCompress"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetAllCustInfo(out byte[] data, bool isCompress, string endDate);
        /// <summary>
        /// 删除供应商
        /// </summary>
        /// <param name="unitNo">会员的编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYDeleteCustInfo(string custNo);

        /// <summary>
        /// 修改供应商
        /// </summary>
        /// <param name="supNo">会员的编号</param>
        /// <param name="newSupInfo">新会员的编号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYUpdateCustInfo(string custNo, string[] editColumns, W82CustInfo newCustInfo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82CustInfo TYFakeGetCustInfo();

        #endregion

        #region V828-提供天远通正版
        /// <summary>
        /// 获取销售流水信息
        /// </summary>
        /// <param name="branchNO">门店编号</param>
        /// <param name="flowNO">流水号</param>
        /// <returns></returns>
        [OperationContract]
        string TYGetSaleflowsByOneFlow(string branchNO, string flowNO);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82SaleFlow TYFakeGetSaleflow(string branchNO, string flowNO);

        /// <summary>
        /// 天远商城更新销售订单状态
        /// </summary>
        /// <param name="branchNO">门店编号</param>
        /// <param name="flowNO">流水号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg UpLoadMerchantSalePayflow(W82ShopsSaleflow[] flows);
        #endregion

        #region V831-提供天远通正版

        /// <summary>
        /// 通过流水号查询流水
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg GetSaleFlowOfFlowNo(out W82ItemSaleFlow[] saleflows, string flowNo);
        #endregion

        #region V832-提供天远通正版
        /// <summary>
        /// 获取最近修改被修改过的信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetBaseSaleSheetByOne(out byte[] data, bool isCompress, string startDate, string endDate);
        /// <summary>
        /// 获取最近修改被修改过的信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetBaseSaleSheetByTwo(out string data, string startDate, string endDate);
        /// <summary>
        /// 获取最近修改被修改过的信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYGetBaseSaleSheetBySheetNo(out string data, string sheetNo);

        /// <summary>
        /// 造WebService接口的假数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        W82CoSaleSheet TYFakeGetBaseSaleSheet();

        /// <summary>
        /// 插入基础销售单信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYInsertBaseSaleSheetInfo(string sheetInfo, ref string sheetNo);

        /// <summary>
        /// 插入基础销售单信息
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg TYInsertBaseSaleSheetByOne(string sheetInfo, ref string sheetNo);

        #endregion

        #region V833-提供电子分小票云收银接口
        /// <summary>
        /// 收银员登录
        /// 通过设置appId解决密码明码问题
        /// </summary>
        /// <param name="casherNo">收银员号</param>
        /// <param name="cashierPWD">收银员密码</param>
        /// <param name="token">返回值</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg LJCashierLogin(string casherNo, string cashierPWD, ref string token);

        /// <summary>
        /// 注册新手机用户
        /// </summary>
        /// <param name="token">收银机凭据</param>
        /// <param name="mobile">手机号</param>
        /// <returns>注册成功，返回手机号</returns>
        [OperationContract]
        W82RetMsg LJUserRegister(string token, string mobile);

        /// <summary>
        /// 查询用户信息
        /// </summary>
        /// <param name="token">收银机凭据</param>
        /// <param name="mobile">手机号</param>
        /// <returns>成功返回用户名（手机号）、生日、性别；其他情况让收银员传到失败原因</returns>
        [OperationContract]
        W82RetMsg LJGerUserInfo(string token, string mobile);

        /// <summary>
        /// 获取手机验证码
        /// </summary>
        /// <param name="token">收银机凭据</param>
        /// <param name="mobile">手机号</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg LJGetCheckID(string token, string mobile);

        /// <summary>
        /// 校验验证码
        /// </summary>
        /// <param name="token">token凭据</param>
        /// <param name="mobile">手机号</param>
        /// <param name="checkID">验证码</param>
        /// <param name="userWriteID">当前登录手机号（用作卡密钥）</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg LJCheckID(string token, string mobile, string checkID, string userWriteID);

        /// <summary>
        /// 会员校验密钥
        /// </summary>
        /// <param name="token">token凭据</param>
        /// <param name="userID">手机号</param>
        /// <param name="userWriteID">当前登录手机号（卡密钥）</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg LJCheckDKey(string token, string userID, string userWriteID);

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="token">token凭据</param>
        /// <param name="mobile">手机号</param>
        /// <param name="checkID">验证码</param>
        /// <param name="key">密钥</param>
        /// <param name="summery">订单头</param>
        /// <param name="items">订单明细</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg LJSubmitOrder(string token, string mobile, string checkID, string key, string summery, string items);

        #endregion

        #region 材料卡接口

        /// <summary>
        /// 通过卡号、手机号获取会员信息
        /// </summary>
        /// <param name="cardIDorMobileNo"></param>
        /// <returns>0：卡号；1：手机号</returns>
        [OperationContract]
        W82NewRetMsg JCGetVipCardID(string cardIDorMobileNo);

        /// <summary>
        /// 材料卡记录写入
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="jCCardNo"></param>
        /// <param name="itemNo"></param>
        /// <param name="actionType">0：入库，1：领用，2：退货，3：换货（将原材料更换为系列材料）</param>
        /// <param name="operNumber"></param>
        /// <param name="itemNoChange">换货后商品编码：系列商品</param>
        /// <param name="changeNum">转换数量</param>
        /// <param name="changePrice"></param>
        /// <param name="operName"></param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg JCCardFlowInsert(string branchNo, string flowNo, string jCCardNo, string itemNo,
            string actionType, int operNumber, string itemNoChange, int changeNum, decimal changePrice, string operName);
        #endregion

        #region 订单打印

        /// <summary>
        /// 订单打印 select sql
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        [OperationContract]
        List<List<string>> SelectDataManage(string sql);

        #endregion

        #region 电子券

        /// <summary>
        /// itemStr here, and payString and saleString in DZQCreateCalc, carry structured content
        /// inside single strings. The contract publishes no shape for any of them.
        /// </summary>
        [OperationContract]
        W82NewRetMsg DZQGetdzqCalc(string branchNo, string vipNo, string itemStr);

        /// <summary>
        /// The use call returns W82RetMsg, while the two calc operations beside it return
        /// W82NewRetMsg.
        /// </summary>
        [OperationContract]
        W82RetMsg DZQUsedzqCalc(string branchNo, string flowNo, string dzqNo);

        /// <summary>
        /// payString and saleString are separate strings, and each carries its own content.
        /// </summary>
        [OperationContract]
        W82NewRetMsg DZQCreateCalc(string branchNo, string payString, string saleString, string vipNo);

        #endregion


        #region SaveCard-New
        /// <summary>
        /// 获取彩51卡消费记录
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        [OperationContract]
        string GetSaveCardInfoOfJson(string cardID);

        /// <summary>
        /// Unlike SaveCardPay, payDate is a string here rather than a DateTime, so the serializer
        /// does not encode or check it. The reply is also a string, not a W82RetMsg, so the result
        /// reaches the client only as string content or as an exception.
        /// </summary>
        [OperationContract]
        string SaveCardPayAndResult(string accountId, string cardId, string payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd, bool isResult);

        /// <summary>
        /// The parameters match SaveCardCharge plus isResult. Because the reply is a plain string,
        /// the client gets no typed status to read.
        /// </summary>
        [OperationContract]
        string SaveCardChargeAndResult(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo, bool isResult);

        /// <summary>
        /// startDate and endDate are strings, not DateTime, so no serializer normalisation applies.
        /// Their format must match what the implementation parses.
        /// </summary>
        [OperationContract]
        string GetSaveCardInfoBySend(string startDate, string endDate);

        /// <summary>
        /// This takes the same string date pair as GetSaveCardInfoBySend.
        /// </summary>
        [OperationContract]
        string GetSaveCardInfoByEdit(string startDate, string endDate);

        /// <summary>
        /// The numeric suffix is part of the operation name clients call. Dropping or changing it
        /// breaks existing proxies.
        /// </summary>
        [OperationContract]
        string GetCardSaleFlowOf20150410(string cardID, string startDate, string endDate);

        /// <summary>
        /// The suffix is part of the published name, as in GetCardSaleFlowOf20150410.
        /// </summary>
        [OperationContract]
        string GetSaveCardAddMoneyFlowOf20150410(string cardID, string startDate, string endDate);

        /// <summary>
        /// The suffix is part of the published name here as well.
        /// </summary>
        [OperationContract]
        string GetSaveCardReplaceLog20150410(string startDate, string endDate);

        /// <summary>
        /// The string-returning operations in this region publish no type of their own. Returning
        /// this class from an operation is what puts it into the service metadata, so generated
        /// proxies include it.
        /// </summary>
        [OperationContract]
        W82NewSaveCardSaleFlow TYFakeGetW82NewSaveCardSaleFlow();

        /// <summary>
        /// This follows the same pattern and puts W82SaveCardAddMoneyFlow into the published
        /// metadata through its return type.
        /// </summary>
        [OperationContract]
        W82SaveCardAddMoneyFlow TYFakeGetW82SaveCardAddMoneyFlow();

        /// <summary>
        /// This follows the same pattern for W82ReplaceCardLog.
        /// </summary>
        [OperationContract]
        W82ReplaceCardLog TYFakeGetW82ReplaceCardLog();

        /// <summary>
        /// This follows the same pattern for W82SaveCardInfo, which GetSaveCardInfo also returns
        /// directly.
        /// </summary>
        [OperationContract]
        W82SaveCardInfo TYFakeW82SaveCardInfo();

        /// <summary>
        /// This follows the same pattern for W82NewRetMsg.
        /// </summary>
        [OperationContract]
        W82NewRetMsg TYFakeGetNewRetMsg();
        #endregion


        #region integral

        /// <summary>
        /// 拿到新球增量日志
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        byte[] GetOnline();

        /// <summary>
        /// 拿到单一商品的属性
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        [OperationContract]
        W82NewRetMsg GetItemPlu(string guid,string itemNo);
        #endregion

        #region 1.1,top3个支付方式的方案确定之后 编写如下代码，最短原则，能95%的支持，这是基础
        /// <summary>
        /// 天下支付接口
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="subject"></param>
        /// <param name="amount"></param>
        /// <param name="userBarcode"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <param name="itemString"></param>
        /// <returns></returns>
        [OperationContract]
        W82OrderResult BestPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);

        /// <summary>
        /// The BestPay query, refund and reverse operations are keyed by sheetNo alone. The sheetNo
        /// passed to submit is therefore the only link back to the original payment.
        /// </summary>
        [OperationContract]
        W82QueryResult BestPayQueryOrder(string sheetNo);

        /// <summary>
        /// Refund and reverse share the same signature and result type, so only the operation name
        /// distinguishes them.
        /// </summary>
        [OperationContract]
        W82RefundResult BestPayRefundOrder(string sheetNo, decimal orderAmount);

        [OperationContract]
        W82RefundResult BestPayReverseOrder(string sheetNo, decimal orderAmount); // 汇总，必须要再一次调用11002的原因是：BestPay_Q_Refund返回的是退货记录非常难解析，如果要拿到可解析的就要在调用BestPay_Query

        /// <summary>
        /// 通联达
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="subject"></param>
        /// <param name="amount"></param>
        /// <param name="userBarcode"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <param name="itemString"></param>
        /// <returns></returns>
        [OperationContract]
        W82OrderResult UMPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);

        /// <summary>
        /// The UMPay operations mirror the BestPay ones, with the same parameters and result types
        /// for query, refund and reverse.
        /// </summary>
        [OperationContract]
        W82QueryResult UMPayQueryOrder(string sheetNo);

        /// <summary>
        /// As with BestPay, the original payment is identified by sheetNo alone.
        /// </summary>
        [OperationContract]
        W82RefundResult UMPayRefundOrder(string sheetNo, decimal orderAmount);

        /// <summary>
        /// This has the same shape as UMPayRefundOrder; only the operation name selects reverse
        /// instead of refund.
        /// </summary>
        [OperationContract]
        W82RefundResult UMPayReverseOrder(string sheetNo, decimal orderAmount);

        /// <summary>
        /// orderDate is a string, so its format is not checked by the serializer. The detail is
        /// returned through the W82RefundResult type.
        /// </summary>
        [OperationContract]
        W82RefundResult UMPayGetOrderDetail(string orderDate);

        /// <summary>
        /// 拿花
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="subject"></param>
        /// <param name="amount"></param>
        /// <param name="userBarcode"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <param name="itemString"></param>
        /// <returns></returns>
        [OperationContract]
        W82OrderResult NaHuaSuanSubmitOrder(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);

        /// <summary>
        /// NaHuaSuan query, refund and cancel all take sheetNo alone as the key to the submitted
        /// order.
        /// </summary>
        [OperationContract]
        W82QueryResult NaHuaSuanQueryOrder(string sheetNo);

        /// <summary>
        /// orderAmount is a decimal, so the amount reaches the service with no binary
        /// floating-point rounding.
        /// </summary>
        [OperationContract]
        W82RefundResult NaHuaSuanRefundOrder(string sheetNo, decimal orderAmount);

        /// <summary>
        /// Unlike the refund, the cancel carries no amount; it is keyed by sheetNo only.
        /// </summary>
        [OperationContract]
        W82CancelResult NaHuaSuanCancelOrder(string sheetNo);

        /// <summary>
        /// The amounts are decimals and are carried exactly. createTime and payTime are strings
        /// whose format the serializer does not check.
        /// </summary>
        [OperationContract]
        W82OrderResult NaHuaSuanSyncOrder(string sheetNo, string vipMobile, string createTime, string payTime, decimal otherAmount, decimal nahuasuanAmount, decimal totalAmount, decimal payAmount, string itemString);
        #endregion

        #region 1.2 解放，达成协议，只需要同步基础信息
        /// <summary>
        /// Each upload takes a single request object. Fields can therefore be added to the request
        /// types without changing the operation signature. DataContractSerializer leaves data
        /// members that are missing from an incoming message at their default values.
        /// </summary>
        [OperationContract]
        DCResult UploadClasses(ClassRequest request);

        /// <summary>
        /// This takes a single request object, as UploadClasses does.
        /// </summary>
        [OperationContract]
        DCResult UploadSuppliers(SupplierRequest request);

        /// <summary>
        /// This takes a single request object, as UploadClasses does.
        /// </summary>
        [OperationContract]
        DCResult UploadItems(ItemRequest request);

        /// <summary>
        /// This takes a single request object, as UploadClasses does.
        /// </summary>
        [OperationContract]
        DCResult UploadJxcflows(JxcflowRequest request);

        /// <summary>
        /// Unapproved flows have their own operation and request type, separate from
        /// UploadJxcflows.
        /// </summary>
        [OperationContract]
        DCResult UploadUnapprovedJxcflows(JxcflowUnapproveRequest request);

        /// <summary>
        /// This takes a single request object, as UploadClasses does.
        /// </summary>
        [OperationContract]
        DCResult UploadStock(StockRequest request);
        #endregion

        #region 2.0 汇联赢支付通道
        /// <summary>
        /// 单金额签名时可用
        /// </summary>
        /// <param name="key"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        [OperationContract]
        W82NewRetMsg GetHMACMD5(string key, string content);
        #endregion

        #region 2.1 微信钱包扫码支付2
        /// <summary>
        /// Extra values arrive as a string array that may be null when the client sends none. The
        /// 3.0 variant below takes a single itemInfo string instead.
        /// </summary>
        [OperationContract]
        W82OrderResult Wechat2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode,string branchNo, string terminalID, string[] otherParameters);
        #endregion

        #region 3.0,百货微信支付
        /// <summary>
        /// itemInfo carries the item detail inside one string, and the contract publishes no shape
        /// for it.
        /// </summary>
        [OperationContract]
        W82OrderResult Wechat3SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string itemInfo);
        #endregion

        #region 3.1,乐卡付支付
        /// <summary>
        /// This has the same parameter shape as Wechat2SubmitOrderAndPay, with extra values in
        /// otherParameters.
        /// </summary>
        [OperationContract]
        W82OrderResult OKSubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters);

        /// <summary>
        /// Here sheetNo comes before trandNo. Wechat1QueryOrder and TigerPayQueryOrder take trandNo
        /// first. Both are strings, so a call written by copying from those operations compiles
        /// with the values swapped.
        /// </summary>
        [OperationContract]
        W82QueryResult OKQueryOrder(string sheetNo, string trandNo);
        #endregion

        #region 3.2 微信支付
        /// <summary>
        /// [微信钱包扫码支付1]提交部分商品订单，只提交退货的商品
        /// </summary>
        /// <param name="sheetNO">小票号</param>
        /// <param name="subject">主题</param>
        /// <param name="sheetAmt">小票总额</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="terminalID">收银机号</param>
        /// <param name="itemInfo">明细表</param>
        /// <returns></returns>
        [OperationContract]
        W82PartialOrderResult Wechat1SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt,  string branchNo, string terminalID, string[] otherParameters);
         /// <summary>
        /// [微信钱包扫码支付1]提交部分商品订单，只提交退货的商品
        /// </summary>
        /// <param name="sheetNO">小票号</param>
        /// <param name="subject">主题</param>
        /// <param name="sheetAmt">小票总额</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="terminalID">收银机号</param>
        /// <param name="itemInfo">明细表</param>
        /// <returns></returns>
        [OperationContract]
        W82PartialOrderResult Wechat2SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string itemInfo);

        /// <summary>
        /// [微信扫码支付1]退款订单,tradeState=128支付宝退款时交易已经全退掉了，0表示成功退款
        /// </summary>
        /// <param name="wechatTradeNo">微信流水号</param>
        /// <param name="sheetNo">原小票号</param>
        /// <param name="amount">退款小票总额</param>
        /// <returns></returns>
        [OperationContract]
        W82RefundResult Wechat1RefundOrder2(string wechatTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal sheetAmount, decimal refundAmount);
        /// <summary>
        /// [微信扫码支付1]查询退款订单
        /// </summary>
        /// <param name="wechatRefundTrandNo">查询的微信流水号(取于微信退款后的返回)</param>
        /// <param name="wechatTrandNo">或者:查询的微信流水号(取于老虎买单单退款时自带的微信流水)</param>
        /// <param name="tigerPaySheetNO">老虎买单单原小票号</param>
        /// <param name="tigerRefundSheetNo">老虎买单单退款小票号</param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult Wechat1QueryRefundOrder(string wechatRefundTrandNo, string wechatTrandNo, string tigerPaySheetNO, string tigerRefundSheetNo);



        /// <summary>
        /// [支付宝钱包扫码支付2]订单退款, 1表示退款成功, 0表示交易已经退款
        /// </summary>
        /// <param name="alypayTradeNo">支付宝订单号</param>
        /// <param name="sheetNo">原小票号</param>
        /// <param name="amount">退款小票总额</param>
        /// <returns></returns>
        [OperationContract]
        W82RefundResult Alipay2RefundOrder2(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal amount);
        /// <summary>
        /// [微信扫码支付1]查询退款订单
        /// </summary>
        /// <param name="wechatRefundTrandNo">支付宝退单交易流水</param>
        /// <param name="wechatTrandNo">支付宝订单交易流水</param>
        /// <param name="tigerPaySheetNO">老虎买单单原小票号</param>
        /// <param name="tigerRefundSheetNo">老虎买单单退款小票号</param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult Alipay2QueryRefundOrder(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo);

        #endregion

        #region 3.3 decc
        /// <summary>
        /// 老虎M1.0
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string GetMiddleWareVersionNo();
        #endregion

        /// <summary>
        /// Both the target url and the parameters arrive as plain strings from the caller.
        /// </summary>
        [OperationContract]
        W82NewRetMsg HwgzfPay(string url, string parameters);

        #region 无人便利店
        /// <summary>
        /// weight is a decimal, so the value is carried exactly.
        /// </summary>
        [OperationContract]
        W82RetMsg CheckItemWeight(string itemNo, decimal weight, string[] parameters);

        /// <summary>
        /// itemType is a bare int, and the contract publishes no allowed values for it.
        /// </summary>
        [OperationContract]
        NoCashierStoreBindItemNoResultInfo NoCashierStoreEpcBindItemNo(string guid, string epc, string itemNo, int itemType, string[] parameters);

        /// <summary>
        /// epcs is a single string even though the name is plural, and payType is a bare int.
        /// </summary>
        [OperationContract]
        NoCashierStoreResultInfo NoCashierStoreGetItemOrPay(string guid, string epcs, int payType, string[] parameters);

        /// <summary>
        /// The pay state is looked up by guid and tradeNo together.
        /// </summary>
        [OperationContract]
        NoCashierStorePayResultInfo NoCashierStoreGetPayState(string guid, string tradeNo, string[] parameters);

        /// <summary>
        /// The single isLogin flag is the only parameter that differs between a call for login and
        /// one for logout.
        /// </summary>
        [OperationContract]
        NoCashierStoreLoginOutResultInfo NoCashierStoreLoginOut(string branchNo, string posID, bool isLogin, string[] parameters);
        #endregion

        #region TigerPay
        /// <summary>
        /// content is sent inline in the request message, so the largest allowed payload is set by
        /// the service binding's size and array quotas.
        /// </summary>
        [OperationContract]
        W82RetMsg CreateCertImage(string parameters, byte[] content);

        /// <summary>
        /// Here cashierNo comes after branchNo. Alipay2SubmitOrderAndPay and
        /// BestPaySubmitOrderAndPay put it before branchNo. All of these are strings, so swapped
        /// positional arguments still compile.
        /// </summary>
        [OperationContract]
        W82OrderResult TigerPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string cashierNo, string terminalID, string itemString, string[] otherParameters);

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="trandNo">原支付流水，用classCode判断是什么支付通道</param>
        /// <param name="sheetNo">原支付的小票号</param>
        /// <param name="otherParameters"></param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult TigerPayQueryOrder(string trandNo, string sheetNo, string[] otherParameters);

        /// <summary>
        /// 退款订单
        /// </summary>
        /// <param name="trandNo">原支付流水，用classCode判断是什么支付通道</param>
        /// <param name="sheetNo">原支付的小票号</param>
        /// <param name="amount">新小票退款金额</param>
        /// <param name="otherParameters"></param>
        /// <returns></returns>
        [OperationContract]
        W82RefundResult TigerPayRefundOrder(string trandNo, string sheetNo, decimal amount, string[] otherParameters);

        /// <summary>
        /// 查询退款订单
        /// </summary>
        /// <param name="trandNo">原交易流水，用classCode判断是什么支付通道,或者原退款交易流水</param>
        /// <param name="sheetNo">原支付的小票号</param>
        /// <param name="otherParameters"></param>
        /// <returns></returns>
        [OperationContract]
        W82QueryResult TigerPayQueryRefundOrder(string trandNo, string sheetNo, string[] otherParameters);

        /// <summary>
        /// 向会员发送邮件or短信通知，带有积分信息or消费信息
        /// </summary>
        /// <param name="sendType">通知方式：0邮件or1短信</param>
        /// <param name="branchNo">分店号</param>
        /// <param name="vipNo">会员前台传入用于查询邮箱或手机号码</param>
        /// <param name="flowNo">交易流水号，带创建失败需自动生成新的</param>
        /// <param name="amount">消费金额</param>
        /// <param name="integral">当前期间的积分，</param>
        /// <param name="time">交易时间</param>
        /// <param name="otherParameters">另外预留的4个参数，默认空null，</param>
        /// <returns></returns>
        [OperationContract]
        W82RetMsg SendVipNotice(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string[] otherParameters);

        /// <summary>
        /// This carries the same notice data as SendVipNotice, but takes three separate strings and
        /// one string where that operation takes a string array. A contract cannot hold overloads
        /// that share a name, so this variant needs its own name.
        /// </summary>
        [OperationContract]
        W82RetMsg SendVipNotice1(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string other1, string other2, string other3, string otherParameters);
        #endregion

        #region 100年派+

        /// <summary>
        /// Parameter names are published exactly as written, including the casing of sheetNO.
        /// Changing the casing changes the message.
        /// </summary>
        [OperationContract]
        W82OrderResult YunPaySubmitOrderAndPay(string sheetNO, string subject, decimal sheetAmt, string userBarCode, string branchNo, string terminalID, string payTime, string[] otherParameters);

        /// <summary>
        /// sheetNo uses a different casing here than in YunPaySubmitOrderAndPay. Each name is
        /// matched exactly on the wire.
        /// </summary>
        [OperationContract]
        W82PartialOrderResult YunPaySubmitPartialOrdery(string sheetNo, string subject, decimal amount, string branchNo, string terminalID, string payTime, string[] otherParameters);

        /// <summary>
        /// payTime is passed along with sheetNo on every YunPay call.
        /// </summary>
        [OperationContract]
        W82QueryResult YunPayQueryOrder(string sheetNo, string payTime, string[] otherParameters);

        /// <summary>
        /// The cancel carries trandNo, sheetNo, payTime and the amount, all of which are needed to
        /// build the call.
        /// </summary>
        [OperationContract]
        W82CancelResult YunPayCancelOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters);

        /// <summary>
        /// This has the same parameters as YunPayCancelOrder; only the operation name selects
        /// refund.
        /// </summary>
        [OperationContract]
        W82RefundResult YunPayRefundOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters);
        #endregion

        #region 套餐工具
        /// <summary>
        /// codeLength is an int, and codes is a single string.
        /// </summary>
        [OperationContract]
        string TigerSoftdog(int codeLength, string codes);
        #endregion

        #region GetItemPlu&SetItemPlu
        /// <summary>
        /// Get and Set share the same three-string shape, with itemsubno last. Parameter names such
        /// as itemno are published in lower case as written.
        /// </summary>
        [OperationContract]
        string GetItemPluInfo(string itemno, string parameter,string itemsubno);

        /// <summary>
        /// This has the same parameter shape and order as GetItemPluInfo.
        /// </summary>
        [OperationContract]
        string SetItemPluInfo(string itemno, string parameter, string itemsubno);

        #endregion

        /// <summary>
        /// other is a single free string.
        /// </summary>
        [OperationContract]
        W82RetMsg OrderApprove(string branchNo, string orderNo, string other);

        /// <summary>
        /// par1 and par2 are untyped strings, and the contract publishes no meaning for them.
        /// </summary>
        [OperationContract]
        string CheckFilesInfo(string content, string par1, string par2);

        /// <summary>
        /// This has the same three-string shape as CheckFilesInfo.
        /// </summary>
        [OperationContract]
        string GetOtherAction(string content, string par1, string par2);

        #region 二维码
        /// <summary>
        /// This returns the same W82RetItemImageMsg type as GetItemImage, so both can be read by
        /// the same client code.
        /// </summary>
        [OperationContract]
        W82RetItemImageMsg GetImage(string type, string key, string par1, string par2);

        #endregion

        // 嘉联支付
        [OperationContract]
        W82NewRetMsg JSBankPort(string type,string url, string data1, string data2, string data3, string data4, string data5,string encoding);

        /// <summary>
        /// A C# identifier cannot begin with a digit, so this name starts with an underscore. WCF
        /// publishes the method name as the operation name, so the underscore is part of what
        /// clients call. The same holds for the result type names.
        /// </summary>
        [OperationContract]
        _168Result_auth_info _168CashierLogin( string store_no,string secret,string par1,string par2);

        /// <summary>
        /// This takes auth_code as a plain string next to branch_no and barcode.
        /// </summary>
        [OperationContract]
        _168Result_getvip_info _168GetVip(string branch_no, string auth_code, string barcode,string par1,string par2);

        /// <summary>
        /// amt is a decimal and is carried exactly. order_no is a string.
        /// </summary>
        [OperationContract]
        _168Result_vippay_info _168VipPay(string branch_no, string auth_code, string barcode, decimal amt, string order_no, string par1, string par2);

        /// <summary>
        /// amount is a decimal. body and the three par values are free strings.
        /// </summary>
        [OperationContract]
        W82RetInvoic SendInvoic(string branch_no, string flow_no,decimal amount, string body,string par1, string par2, string par3);


        /// <summary>
        /// shopId is a string here and shop_id is a string in MINOTOPay, but MINOTOSaveVipInfo
        /// takes shopId as an int. Callers must convert between the two forms.
        /// </summary>
        [OperationContract]
        W82MINOTOVipInfo MINOTOGetVipInfo(string shopId, string mobile_no);

        /// <summary>
        /// vipSex, grade and shopId are ints, while every date here is a string. The serializer
        /// checks the ints' type, but the date formats are left to agree between caller and
        /// implementation.
        /// </summary>
        [OperationContract]
        W82RetMsg MINOTOSaveVipInfo(string cardNumber, string typeId, string typeName, string vipName, int vipSex, string vipBirthday, string mobileNo, string vipTel, string vipEmail, int grade, string vipZip, string vipAddress, string vipStartDate, string vipEndDate, int shopId, string branchNo, string branchName, string operId, string operName,string operDate);

        /// <summary>
        /// The order is identified by branch_no together with flow_no.
        /// </summary>
        [OperationContract]
        W82MINOTOSavOrderInfo MINOTOSaveOrderInfo(string branch_no, string flow_no);

        /// <summary>
        /// sale_amt is a decimal. details is a single string with no published shape.
        /// </summary>
        [OperationContract]
        W82RetMsg MINOTOPay(string branch_no, string flow_no, string shop_id, string mobile_no, decimal sale_amt,string details, string other1, string other2, string other3);

        /// <summary>
        /// The query is identified by branch_no, flow_no and shop_id, without the amount.
        /// </summary>
        [OperationContract]
        W82QueryResult MINOTOPayQuery(string branch_no, string flow_no, string shop_id, string other1, string other2, string other3);

        #region 泰格服务器自定义接口
        /// <summary>
        /// The three TigerActionBack operations share one parameter list and differ only in the
        /// reply: a byte array, a string, or a string from the Json-named variant. A contract
        /// cannot hold two operations with the same name, so each reply form has its own name. par8
        /// and par9 travel inline in the request message, so their size counts against the service
        /// binding's message size and array length quotas.
        /// </summary>
        [OperationContract]
        byte[] TigerActionBackByte(string type,string par1,string par2,string par3,string par4,string par5,string par6,string par7,byte[] par8, byte[] par9);

        /// <summary>
        /// This has the same parameters as TigerActionBackByte; only the return type differs. Each
        /// parameter is published as an element named after it, so renaming one here and not in the
        /// other two makes the three calls drift apart on the wire.
        /// </summary>
        [OperationContract]
        string TigerActionBackJson(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9);

        /// <summary>
        /// This is the third reply form of the same call. A byte array argument that the client
        /// leaves null arrives at the service as null, not as an empty array.
        /// </summary>
        [OperationContract]
        string TigerActionBackStr(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9);

        #endregion
    }
}
