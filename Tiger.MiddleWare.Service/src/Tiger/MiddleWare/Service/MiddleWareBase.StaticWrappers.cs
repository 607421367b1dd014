/*
 * Gives the service a set of static internal entry points that take loosely typed object
 * arguments, cast each to the concrete type its target expects, and pass the call on. The targets
 * are business helpers, payment and SMS helpers, a framework call, or an instance method on a
 * MiddleWareBase that arrives as an object. No method here keeps state or catches exceptions. A
 * wrong runtime type makes its cast throw InvalidCastException, a null goes through a string cast
 * as null, and whatever the target returns or throws reaches the caller unchanged. Some wrappers
 * forward their object arguments uncast, so the helper does the type checks, and since the methods
 * are independent no call order is needed here.
 */
using System;
using System.Text;
using System.ServiceModel;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Alipay.Trade;
using System.Web;
using System.Web.Services.Protocols;

namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 微客户端

        /// <summary>
        /// 登录系统
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="pwd"></param>
        /// <param name="pwdType"></param>
        /// <returns></returns>
        internal static W82RetMsg VipLogin(object cardId, object pwd, int pwdType)
        {
            // Both casts accept a string or null; any other runtime type throws
            // InvalidCastException before VipCardHelper is reached. pwdType is passed on
            // unchanged, so its meaning is decided by the helper.
            return Service.BLL.VipCardHelper.VipLogin((string)cardId, (string)pwd, pwdType);
        }

        /// <summary>
        /// 提交消费情况接口
        /// </summary>
        /// <param name="merId">POS机号</param>
        /// <param name="orderid">流水号</param>
        /// <param name="cardId">会员卡号</param>
        /// <param name="payDate">支付时间</param>
        /// <param name="payPassword">消费密码</param>
        /// <param name="verifCode">验证密码</param>
        /// <param name="payInt">消费积分</param>
        /// <param name="payAmount">消费金额</param>
        /// <param name="sign">签名符</param>
        /// <returns></returns>
        internal static W82RetMsg VipIntegralPay(object merId, object orderid, object cardId, DateTime payDate, object payPassword, object verifCode, decimal payInt, decimal payAmount, object sign)
        {
            // The object arguments are cast to string and the date and decimal values pass
            // straight through, in the same order as the parameters. sign is forwarded as
            // received, so any check of it is done by VipCardHelper rather than here.
            return Service.BLL.VipCardHelper.VipIntegralPay((string)merId, (string)orderid, (string)cardId, payDate, (string)payPassword, (string)verifCode, payInt, payAmount, (string)sign);
        }

        /// <summary>
        /// 读取参数值
        /// </summary>
        /// <param name="globalHelper"></param>
        /// <param name="optionId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        internal static object GetSysOptionValue(object globalHelper, object optionId, object userId)
        {
            // globalHelper must be a Business.GlobalHelper. A null one casts to null and then
            // fails with NullReferenceException on the call, while an object of another type fails
            // earlier with InvalidCastException.
            return ((Business.GlobalHelper)globalHelper).GetSysOptionValue((string)optionId, (string)userId);
        }

        /// <summary>
        /// 取得订单加密处理的动作值
        /// </summary>
        /// <returns></returns>
        internal static int GetOrderRsaAction()
        {
            // Reads the static Action value of OrderRsaHandler on every call with no caching here,
            // so a change to it is seen by the next call.
            return Tiger.NewHandler.Handler.OrderRsaHandler.Action;
        }

        /// <summary>
        /// 取得一个范围内的随机数
        /// </summary>
        /// <param name="random"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        internal static int rand(object random, int startIndex, int endIndex)
        {
            // Random.Next includes the lower bound and excludes the upper one, so rand(r, 1, 10)
            // yields 1 through 9. Equal bounds return startIndex, and an upper bound below the
            // lower one throws ArgumentOutOfRangeException. The first argument must be a
            // System.Random.
            return ((Random)random).Next(startIndex, endIndex);
        }

        /// <summary>
        /// 数字转换
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static decimal toDecimal(int value)
        {
            // Every int fits in decimal, so the implicit conversion is exact and cannot overflow:
            // 7 becomes 7m with no rounding.
            return value;
        }

        /// <summary>
        /// 两数相乘
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        internal static decimal mul(decimal left, decimal right)
        {
            // Multiplies as decimal, so 2.5 × 4 gives 10.0, whose scale of 1 is the sum of the
            // operands' scales. A product outside the decimal range throws OverflowException
            // instead of wrapping.
            return left * right;
        }

        #endregion

        #region 支付宝接口2

        /// <summary>
        /// Only amount is typed. The other arguments reach the Alipay helper uncast, so their types
        /// are checked there and not in this method.
        /// </summary>
        internal static W82PartialOrderResult zfb2_SubmitPartialOrder(object orderId, object orderInfo, decimal amount, object storeId, object cashierId, object deviceId, object merchantPayMode)
        {
            return BLL.Alipay.SubmitOrderAndPayHelper.Alipay2SubmitPartialOrder(orderId, orderInfo, amount, storeId, cashierId, deviceId, merchantPayMode);
        }

        #endregion

        #region 支付宝接口1

        /// <summary>
        /// 主扫C2B查询
        /// </summary>
        /// <returns></returns>
        internal static W82QueryResult zfb1_QueryOrder(object outTradeNo)
        {
            // outTradeNo is forwarded uncast, so the helper decides which types it accepts.
            return BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(outTradeNo);
        }

        /// <summary>
        /// 主扫C2B撤销
        /// </summary>
        /// <returns></returns>
        internal static W82CancelResult zfb1_CancelOrder(object outTradeNo)
        {
            // Uses the same uncast pass-through as the query, keyed by the same out-trade number.
            return BLL.Alipay.SubmitOrderAndPayHelper.CancelOrder(outTradeNo);
        }

        /// <summary>
        /// 主扫C2B退款
        /// </summary>
        /// <returns></returns>
        internal static W82RefundResult zfb1_ReFundOrder(object outTradeNo, object outRequestNo, decimal amount)
        {
            // This overload sends no reason. The one below adds a reason argument, and the
            // compiler chooses between them by argument count.
            return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(outTradeNo, outRequestNo, amount);
        }

        /// <summary>
        /// 主扫C2B退款
        /// </summary>
        /// <returns></returns>
        internal static W82RefundResult zfb1_ReFundOrder(object outTradeNo, object outRequestNo, object reason, decimal amount)
        {
            // Same as the overload above but adds reason, which goes to the helper between the
            // request number and the amount.
            return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(outTradeNo, outRequestNo, reason, amount);
        }

        /// <summary>
        /// 主扫C2B退款查询
        /// </summary>
        /// <returns></returns>
        internal static W82QueryResult zfb1_QueryReFundOrder(object outTradeNo, object outRequestNo, object reason)
        {
            // All three keys are forwarded uncast, in the order received.
            return BLL.Alipay.SubmitOrderAndPayHelper.QueryReFundOrder(outTradeNo, outRequestNo, reason);
        }

        #endregion

        #region 微信支付接口3

        internal static W82OrderResult wechat3SubmitOrderAndPay(object service, object businessOrderID, object businessOrderInfo,
            decimal sheetAmt, object storeID, object cashierID, object tradeVoucherNO, object deviceID)
        {
            // Unlike the helper-based wrappers, this one needs the service object: it is cast to
            // MiddleWareBase and the instance method runs on it. A null service throws
            // NullReferenceException, and any other type throws InvalidCastException. The
            // remaining object arguments are cast to string.
            return ((MiddleWareBase)service).Wechat3SubmitOrderAndPay((string)businessOrderID, (string)businessOrderInfo, sheetAmt, (string)storeID, (string)cashierID, (string)tradeVoucherNO, (string)deviceID);
        }

        #endregion

        #region 微信支付接口2

        internal static W82PartialOrderResult wechat2SubmitPartialOrdery(object service, object businessOrderID, object businessInfo,
            decimal sheetAmt, object storeID, object cashierID, object deviceID)
        {
            // Has the same service-object pattern as the method above but no trade voucher number.
            // The amount is passed between the order info and the store ID.
            return ((MiddleWareBase)service).Wechat2SubmitPartialOrdery((string)businessOrderID, (string)businessInfo, sheetAmt, (string)storeID, (string)cashierID, (string)deviceID);
        }

        #endregion

        #region 微信支付接口1

        internal static W82PartialOrderResult wechat1SubmitPartialOrdery(object businessOrderID, object businessInfo, decimal sheetAmt,
            object storeID, object cashierID, object deviceID)
        {
            // Needs no service object. The call goes to the static Wechat helper with the
            // string-cast arguments in parameter order.
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1SubmitPartialOrdery((string)businessOrderID, (string)businessInfo,
                sheetAmt, (string)storeID, (string)cashierID, (string)deviceID);
        }

        #endregion

        #region OK支付

        /// <summary>
        /// 是否有OK支付权限
        /// </summary>
        /// <param name="rights"></param>
        /// <returns></returns>
        internal static bool HasOkPayRight(object rights)
        {
            // rights must be a RightsInfo, and the result is its OkPay flag. A null rights object
            // throws NullReferenceException when the flag is read.
            return ((RightsInfo)rights).OkPay;
        }

        /// <summary>
        /// 去掉首尾空格
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static object TrimText(object text)
        {
            // Removes leading and trailing white space, so "  A01 " becomes "A01". A null text
            // throws NullReferenceException, and the result is returned as object.
            return ((string)text).Trim();
        }

        /// <summary>
        /// OK支付接口
        /// </summary>
        /// <param name="businessOrderID"></param>
        /// <param name="authCode"></param>
        /// <param name="sheetAmt"></param>
        /// <param name="storeID"></param>
        /// <param name="cashierID"></param>
        /// <param name="tradeVoucherNO"></param>
        /// <param name="extendInfo"></param>
        /// <returns></returns>
        internal static W82OrderResult baiFuBaoQRCodeReadIDAndPay(object businessOrderID, object authCode,
            decimal sheetAmt, object storeID, object cashierID, object tradeVoucherNO, object extendInfo)
        {
            // extendInfo must be a real string[]. An object[] holding strings does not convert and
            // throws InvalidCastException, while null passes through to the helper.
            return BLL.OkPaySDK.SubmitOrderAndPayHelper.SubmitOrderAndPay((string)businessOrderID, (string)authCode,
                sheetAmt, (string)storeID, (string)cashierID, (string)tradeVoucherNO, (string[])extendInfo);
        }

        /// <summary>
        /// 根据订单编号查询OK扫码支付交易状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="machId"></param>
        /// <returns></returns>
        internal static W82QueryResult QuerySheetState(object orderId, object machId)
        {
            // Both keys are cast to string and sent to the OkPaySDK helper's state query.
            return BLL.OkPaySDK.SubmitOrderAndPayHelper.QuerySheetState((string)orderId, (string)machId);
        }

        #endregion

        #region 电子小票

        /// <summary>
        /// 是否有电子热敏小票权限
        /// </summary>
        /// <param name="rights"></param>
        /// <returns></returns>
        internal static bool HasZYESaleRight(object rights)
        {
            // Returns the ZYESale flag of the RightsInfo; a null rights object fails when the flag
            // is read.
            return ((RightsInfo)rights).ZYESale;
        }

		/// <summary>
		/// The five arguments are cast to string and sent to ESaleHelper.LoginIn, which returns its
		/// own result type rather than a W82RetMsg.
		/// </summary>
		internal static W82ZYLoginUser Login(object userName, object password, object storesId, object cashierId, object deviceID)
		{
			return BLL.ESale.ESaleHelper.LoginIn((string)userName, (string)password, (string)storesId, (string)cashierId, (string)deviceID);
		}

		/// <summary>
		/// Takes the same five values in the same order as Login but calls LoginOut, which returns
		/// W82RetMsg.
		/// </summary>
		internal static W82RetMsg Login_out(object userName, object password, object storesId, object cashierId, object deviceID)
		{
			return BLL.ESale.ESaleHelper.LoginOut((string)userName, (string)password, (string)storesId, (string)cashierId, (string)deviceID);
		}

		/// <summary>
		/// All eleven arguments are cast to string and forwarded in parameter order, so the
		/// caller's positions must match the helper's exactly.
		/// </summary>
		internal static W82RetMsg SubmitTrade(object storesId, object cashierId, object userName, object pos_ticket_code, object pos_ticket, object customer_mobile, object consumer_paytype, object card_no, object customer_oldcard, object jsxx, object deviceID)
		{
			return BLL.ESale.ESaleHelper.SubmitTrade((string)storesId, (string)cashierId, (string)userName, (string)pos_ticket_code, (string)pos_ticket, (string)customer_mobile, (string)consumer_paytype, (string)card_no, (string)customer_oldcard, (string)jsxx, (string)deviceID);
		}

		/// <summary>
		/// User details go on as strings. user_birthday is not parsed here, so its format is the
		/// helper's concern.
		/// </summary>
		internal static W82RetMsg RegeditUser(object storesId, object cashierId, object userName, object card_no, object user_name, object user_sex, object user_birthday, object mobile_phone, object home_address, object jsxx, object deviceID)
		{
			return BLL.ESale.ESaleHelper.RegeditUser((string)storesId, (string)cashierId, (string)userName, (string)card_no, (string)user_name, (string)user_sex, (string)user_birthday, (string)mobile_phone, (string)home_address, (string)jsxx, (string)deviceID);
		}

		/// <summary>
		/// page_order and page_len travel as strings, so any numeric parsing or range check happens
		/// in ESaleHelper.
		/// </summary>
		internal static W82RetMsg GetEUserInfo(object storesId, object cashierId, object userName, object card_no, object page_order, object page_len, object jsxx, object deviceID)
		{
			return BLL.ESale.ESaleHelper.GetEUserInfo((string)storesId, (string)cashierId, (string)userName, (string)card_no, (string)page_order, (string)page_len, (string)jsxx, (string)deviceID);
		}

		/// <summary>
		/// The argument order here is userName, newPwd, cashierId, storesId, unlike most ESale
		/// wrappers, which start with storesId. Values are forwarded in the order received, so
		/// callers must follow this signature.
		/// </summary>
		internal static W82RetMsg ResCustomerPwd(object userName, object newPwd, object cashierId, object storesId, object mobile, object deviceID)
		{
            return BLL.ESale.ESaleHelper.ResCustomerPwd((string)userName, (string)newPwd, (string)cashierId, (string)storesId, (string)mobile, (string)deviceID);
		}

        /// <summary>
        /// 小票还货
        /// </summary>
        /// <param name="storesId"></param>
        /// <param name="cashierId"></param>
        /// <param name="userName"></param>
        /// <param name="rebuy_type"></param>
        /// <param name="rebuy_status"></param>
        /// <param name="source_ticket"></param>
        /// <param name="pos_ticket"></param>
        /// <param name="remarks"></param>
        /// <param name="jsxx"></param>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        internal static W82RetMsg SubmitReturnRecord(object storesId, object cashierId, object userName, object rebuy_type, object rebuy_status, object source_ticket, object pos_ticket, object remarks, object jsxx, object deviceID)
		{
			// Ten arguments are cast to string and forwarded in parameter order. Source and new
			// ticket values pass through untouched.
			return BLL.ESale.ESaleHelper.SubmitReturnRecord((string)storesId, (string)cashierId, (string)userName, (string)rebuy_type, (string)rebuy_status, (string)source_ticket, (string)pos_ticket, (string)remarks, (string)jsxx, (string)deviceID);
		}

		internal static W82RetMsg ChangeCasherPwd(object storesId, object cashierId, object userName, object newPwd, object deviceID)
		{
			// Five values are cast to string and forwarded. The new password is passed as
			// received, with no check here.
			return BLL.ESale.ESaleHelper.ChangeCasherPwd((string)storesId, (string)cashierId, (string)userName, (string)newPwd, (string)deviceID);
		}

		internal static W82RetMsg AddOrModifyCasherInfo(object storesId, object cashierId, object userName, object jsonData, object deviceID)
		{
			// jsonData is forwarded as a string without being parsed, so malformed JSON is only
			// found by the helper.
			return BLL.ESale.ESaleHelper.AddOrModifyCasherInfo((string)storesId, (string)cashierId, (string)userName, (string)jsonData, (string)deviceID);
		}

		internal static W82RetMsg AddStorageInfo(object storesId, object cashierId, object userName, object source_type, object jsonData, object deviceID)
		{
			// Has the same shape as AddGoodsStocksInfo below, but the call goes to the storage
			// helper. source_type and jsonData go through unparsed.
			return BLL.ESale.ESaleHelper.AddStorageInfo((string)storesId, (string)cashierId, (string)userName, (string)source_type, (string)jsonData, (string)deviceID);
		}

		internal static W82RetMsg AddGoodsStocksInfo(object storesId, object cashierId, object userName, object source_type, object jsonData, object deviceID)
		{
			// Has the same arguments as AddStorageInfo but calls the goods-stocks helper.
			return BLL.ESale.ESaleHelper.AddGoodsStocksInfo((string)storesId, (string)cashierId, (string)userName, (string)source_type, (string)jsonData, (string)deviceID);
		}

		internal static CalculatorReturnOrderInfo ReturnCalculator(object ticket, object testtype, object storesId, object cashierId, object userName, object src_info, object salesdate, object jsxx, object deviceID)
		{
			// Unlike the other ESale wrappers, this returns a CalculatorReturnOrderInfo. salesdate
			// stays a string, so the helper does any date parsing.
			return BLL.ESale.ESaleHelper.ReturnCalculator((string)ticket, (string)testtype, (string)storesId, (string)cashierId, (string)userName, (string)src_info, (string)salesdate, (string)jsxx, (string)deviceID);
		}
		#endregion

		#region 库存物流共享
		/// <summary>
		/// 调度间物流查询接口
		/// </summary>
		/// <returns></returns>
        internal static object GetSupItemInOutFlows(object userId, DateTime startDate, DateTime endDate)
        {
            // Only userId is cast. The date range arrives already typed, so this wrapper needs no
            // parsing.
            return BLL.ItemInOutHelper.GetSupItemInOutFlows((string)userId, startDate, endDate);
        }

        /// <summary>
        /// 调度间货品下发接口
        /// </summary>
        /// <returns></returns>
        internal static object LoadItemInfo(int itemIndex)
        {
            // Takes the item index as an int and returns the helper's result as object, so the
            // caller must cast it.
            return BLL.ItemInOutHelper.GetItemInfo(itemIndex);
        }

        /// <summary>
        /// 接口加载新产品图片信息
        /// </summary>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        internal static W82RetItemImageMsg GetItemImage(object itemCode)
        {
            // itemCode is cast to string and sent to ItemInOutHelper's image loader.
            return BLL.ItemInOutHelper.GetItemImage((string)itemCode);
        }


        /// <summary>
        /// 入库确认接口
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        internal static W82RetMsg SaveCoBigBuySheet(W82CoBigBuySheet sheet)
        {
            // The sheet is already typed, so it needs no cast. It is passed to the helper's insert
            // method as the same reference.
            return BLL.ItemInOutHelper.InsertCoBigBuySheet(sheet);
        }

        /// <summary>
        /// 参数接口
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static object LoadParameterInfo(int type)
        {
            // The int type is passed on as is, and the result comes back as object.
            return BLL.ItemInOutHelper.GetParameterInfo(type);
        }

        /// <summary>
        /// 从文件读取会员信息
        /// </summary>
        /// <returns></returns>
        internal static object GetVIPInfoOfFile(object filePath)
        {
            // filePath is cast to string. Any opening and reading of the file is done by the
            // helper.
            return BLL.ItemInOutHelper.GetVIPInfoOfFile((string)filePath);
        } 
        #endregion

        #region 基础资料下发接口

        internal static W82RetMsg deleteClassInfo(object tyClassCode)
        {
            // Every ElementaryHelper wrapper in this region forwards its arguments uncast, so the
            // helper decides which key types it accepts.
            return BLL.ElementaryHelper.TYDeleteClassInfo(tyClassCode);
        }

        internal static W82RetMsg updateClassInfo(object tyClassCode, object tyParentID, W82TYClassInfo newClassInfo)
        {
            // An update takes the existing code, the parent code and the new typed record, in that
            // order.
            return BLL.ElementaryHelper.TYUpdateClassInfo(tyClassCode, tyParentID, newClassInfo);
        }

        internal static W82RetMsg deleteUnitInfo(object tyUnitCode)
        {
            // Forwards the unit code uncast for deletion.
            return BLL.ElementaryHelper.TYDeleteUnitInfo(tyUnitCode);
        }

        internal static W82RetMsg updateUnitInfo(object tyUnitCode, object tyClassCode, W82TYUnitInfo newUnitInfo)
        {
            // The unit update passes the unit code, its class code and the new typed unit record.
            return BLL.ElementaryHelper.TYUpdateUnitInfo(tyUnitCode, tyClassCode, newUnitInfo);
        }

        internal static W82RetMsg deleteBrandInfo(object tyBrandCode)
        {
            // Forwards the brand code uncast for deletion.
            return BLL.ElementaryHelper.TYDeleteBrandInfo(tyBrandCode);
        }

        internal static W82RetMsg updateBrandInfo(object tyBrandCode, object tyUnitCode, W82TYBrandInfo newBrandInfo)
        {
            // The brand update passes the brand code, the unit code it hangs under and the new
            // typed brand record.
            return BLL.ElementaryHelper.TYUpdateBrandInfo(tyBrandCode, tyUnitCode, newBrandInfo);
        }

        internal static W82RetMsg deleteSupInfo(object tySupCode)
        {
            // Forwards the supplier code uncast for deletion.
            return BLL.ElementaryHelper.TYDeleteSupInfo(tySupCode);
        }

        internal static W82RetMsg updateSupInfo(object tySupCode, object supClassCode, W82HLSupInfo newSupInfo)
        {
            // The supplier update passes the supplier code, its class code and the new typed
            // supplier record.
            return BLL.ElementaryHelper.TYUpdateSupInfo(tySupCode, supClassCode, newSupInfo);
        }

        internal static W82RetMsg deleteCustInfo(object tyCustCode)
        {
            // Forwards the customer code uncast for deletion.
            return BLL.ElementaryHelper.TYDeleteCustInfo(tyCustCode);
        }

        internal static W82RetMsg updateCustInfo(object tyCustCode, object tySupCode, W82CustInfo newSupInfo)
        {
            // The customer update passes the customer code, a supplier code and the new record
            // typed as W82CustInfo.
            return BLL.ElementaryHelper.TYUpdateCustInfo(tyCustCode, tySupCode, newSupInfo);
        }

        internal static W82RetMsg deleteItemInfo(object tyItemBarCode)
        {
            // Items are keyed by barcode rather than by code when deleted.
            return BLL.ElementaryHelper.TYDeleteItemInfo(tyItemBarCode);
        }

        internal static W82RetMsg updateItemInfo(object tyItemBarCode, object tyClassCode, object newItemInfo)
        {
            // Unlike the other updates, the new item record is typed object, so its type is
            // checked only by the helper.
            return BLL.ElementaryHelper.TYUpdateItemInfo(tyItemBarCode, tyClassCode, newItemInfo);
        }

        internal static W82RetMsg UpLoadMerchantSalePayflow(object flowList)
        {
            // flowList must be a real W82ShopsSaleflow array. Any other array type throws
            // InvalidCastException, and null passes through.
            return BLL.ItemInOutHelper.UpLoadMerchantSalePayflow((W82ShopsSaleflow[])flowList);
        }

        #endregion

        #region 短信服务接口

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="checkID"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static W82RetMsg ljUserRegister(object checkID, object data)
        {
            // Both values are cast to string and sent to the SMS helper's register call.
            return SmsService.LJServiceHelper.UserRegister((string)checkID, (string)data);
        }

        /// <summary>
        /// 获取商家信息
        /// </summary>
        /// <param name="checkID"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        internal static W82RetMsg ljGerUserInfo(object checkID, object action)
        {
            // checkID and action are cast to string and forwarded.
            return SmsService.LJServiceHelper.GerUserInfo((string)checkID, (string)action);
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <param name="machID"></param>
        /// <param name="chId"></param>
        /// <returns></returns>
        internal static W82RetMsg ljGetCheckID(object machID, object chId)
        {
            // Forwards the machine and channel IDs as strings to the helper that issues a check
            // ID.
            return SmsService.LJServiceHelper.GetCheckID((string)machID, (string)chId);
        }

        /// <summary>
        /// 确认初始化
        /// </summary>
        /// <returns></returns>
        internal static W82RetMsg ljCheckID(object checkID, object code, object machID, object chId)
        {
            // Passes the check ID, the code and the machine and channel IDs as strings, in that
            // order.
            return SmsService.LJServiceHelper.CheckID((string)checkID, (string)code, (string)machID, (string)chId);
        }

        /// <summary>
        /// 时时更新助记码
        /// </summary>
        /// <param name="checkID"></param>
        /// <param name="dKey"></param>
        /// <param name="machID"></param>
        /// <returns></returns>
        internal static W82RetMsg ljCheckDKey(object checkID, object dKey, object machID)
        {
            // dKey is forwarded as received, with no check here.
            return SmsService.LJServiceHelper.CheckDKey((string)checkID, (string)dKey, (string)machID);
        }

        /// <summary>
        /// 提交销售单
        /// </summary>
        /// <param name="checkID"></param>
        /// <param name="orderTime"></param>
        /// <param name="orderNo"></param>
        /// <param name="order"></param>
        /// <param name="machID"></param>
        /// <param name="chID"></param>
        /// <returns></returns>
        internal static W82RetMsg ljSubmitOrder(object checkID, object orderTime, object orderNo, object order, object machID, object chID)
        {
            // orderTime and order stay strings, so any date or content parsing is done in
            // LJServiceHelper.
            return SmsService.LJServiceHelper.SubmitOrder((string)checkID, (string)orderTime, (string)orderNo, (string)order, (string)machID, (string)chID);
        }

        #endregion

        #region 会员积分卡接口

        /// <summary>
        /// 获取会员的积分余额
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        internal static W82NewRetMsg GetVipCardBalance(object input)
        {
            // The input is forwarded uncast to JCCardHelper.JCGetVipCardID, and its W82NewRetMsg
            // result is returned unchanged.
            return BLL.JCCardHelper.JCGetVipCardID(input);
        }

        /// <summary>
        /// 提交消费情况
        /// </summary>
        /// <param name="storeinfo">门店信息</param>
        /// <param name="mach_id">柜组</param>
        /// <param name="cashir_id">收银员</param>
        /// <param name="orderid">单号</param>
        /// <param name="paywaytype">退换识别码</param>
        /// <param name="operNumber">操作次数(卡流水编号)</param>
        /// <param name="cardID">卡ID</param>
        /// <param name="changeNum">积分变更值</param>
        /// <param name="changePrice">变更金额</param>
        /// <param name="sign">签名</param>
        /// <returns></returns>
        internal static W82RetMsg JCCardFlowInsert(object storeinfo, object mach_id, object cashir_id, object orderid, object paywaytype, int operNumber, object cardID, int changeNum, decimal changePrice, object sign)
        {
            // The object arguments pass through uncast, and operNumber, changeNum and changePrice
            // keep their typed values, in parameter order.
            return BLL.JCCardHelper.JCCardFlowInsert(storeinfo, mach_id, cashir_id, orderid, paywaytype, operNumber, cardID, changeNum, changePrice, sign);
        }

        #endregion

        #region 标签打印

        /// <summary>
        /// 通过小票流水获取交易清单
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="machId"></param>
        /// <returns></returns>
        internal static object GetSaleflowsByOneFlow(object orderId, object machId)
        {
            // orderId and machId are forwarded uncast, and the result comes back as object.
            return BLL.ElementaryHelper.TYGetSaleflowsByOneFlow(orderId, machId);
        }

        #endregion

        #region 储值卡

        /// <summary>
        /// 反化出储值卡信息
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        internal static object GetSaveCardInfoOfJson(object json)
        {
            // The JSON text is cast to string and parsed by the helper. Malformed input fails
            // there, not here.
            return BLL.SaveCardHelper.GetSaveCardInfoOfJson((string)json);
        }

        /// <summary>
        /// 储值卡支付
        /// </summary>
        /// <returns></returns>
        internal static object SaveCardPayAndResult(object mID, object shopCode, object scanRecordNo, object cardNumber, object orderNumber, decimal payAmt, decimal residualAmount, object machineId, bool isResult)
        {
            // payAmt and residualAmount pass as decimals, and isResult is forwarded unchanged
            // alongside them. The string IDs are cast in parameter order.
            return BLL.SaveCardHelper.SaveCardPayAndResult((string)mID, (string)shopCode, (string)scanRecordNo, (string)cardNumber, (string)orderNumber, payAmt, residualAmount, (string)machineId, isResult);
        }

        /// <summary>
        /// 储值卡充值
        /// </summary>
        /// <returns></returns>
        internal static object SaveCardCharge(object shopCode, object cardNumber, decimal addAmount, decimal realAmount, decimal ResidualAmount, object machineId, bool isResult)
        {
            // The three amounts are passed as decimals in the order add, real, residual, followed
            // by the machine ID and isResult.
            return BLL.SaveCardHelper.SaveCardCharge((string)shopCode, (string)cardNumber, addAmount, realAmount, ResidualAmount, (string)machineId, isResult);
        }

        /// <summary>
        /// 取得储值卡信息
        /// </summary>
        /// <param name="shopCode"></param>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        internal static object GetSaveCardInfoBySend(object shopCode, object cardCode)
        {
            // The shop and card codes are cast to string and sent to the lookup helper.
            return BLL.SaveCardHelper.GetSaveCardInfoBySend((string)shopCode, (string)cardCode);
        }

        /// <summary>
        /// 修改密码的时候取得储值卡信息
        /// </summary>
        /// <param name="jsxx"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        internal static object GetSaveCardInfoByEdit(object jsxx, object password)
        {
            // Forwards jsxx and the password as strings to the helper's lookup for editing.
            return BLL.SaveCardHelper.GetSaveCardInfoByEdit((string)jsxx, (string)password);
        }

        /// <summary>
        /// 储值卡消费明细2015-04-10号以后
        /// </summary>
        /// <param name="jsxx"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        internal static object GetCardSaleFlowOf20150410(object jsxx, object startDate, object endDate)
        {
            // Dates travel as strings, so the helper decides their format and range.
            return BLL.SaveCardHelper.GetCardSaleFlowOf20150410((string)jsxx, (string)startDate, (string)endDate);
        }

        /// <summary>
        /// 储值卡充值明细2015-04-10号以后
        /// </summary>
        /// <param name="jsxx"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        internal static object GetSaveCardAddMoneyFlowOf20150410(object jsxx, object startDate, object endDate)
        {
            // This is the recharge counterpart of the sale-flow query above and takes the same
            // three string arguments.
            return BLL.SaveCardHelper.GetSaveCardAddMoneyFlowOf20150410((string)jsxx, (string)startDate, (string)endDate);
        }

        /// <summary>
        /// 判断用户有没有兑换过积分2015-04-10号以后
        /// </summary>
        /// <param name="cardNumber"></param>
        /// <param name="recordNo"></param>
        /// <returns></returns>
        internal static object GetSaveCardReplaceLog20150410(object cardNumber, object recordNo)
        {
            // The card number and record number are cast to string and forwarded to the helper's
            // log lookup.
            return BLL.SaveCardHelper.GetSaveCardReplaceLog20150410((string)cardNumber, (string)recordNo);
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 取得UTF8编码
        /// </summary>
        /// <returns></returns>
        internal static object GetUtf8Encoding()
        {
            // Encoding.UTF8 is a shared static instance, so each call returns the same object,
            // boxed as object for callers that hold Encoding loosely.
            return Encoding.UTF8;
        }

        /// <summary>
        /// 对象转换为JSON
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static object ToJson(object value)
        {
            // value goes uncast to ZaldeRix.JsonTools.JavaObjectToJson, and its result is returned
            // as object.
            return ZaldeRix.JsonTools.JavaObjectToJson(value);
        }

        /// <summary>
        /// 按指定编码取得字节
        /// </summary>
        /// <param name="encoding"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static object GetBytes(object encoding, object text)
        {
            // encoding must be an Encoding and text a string. With UTF8, "é" yields two bytes, and
            // Encoding.GetBytes throws ArgumentNullException on a null string.
            return ((Encoding)encoding).GetBytes((string)text);
        }

        /// <summary>
        /// 两个字符串是否不相等
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        internal static bool NotEquals(object left, object right)
        {
            // Both values are cast to string, and != compares characters ordinally. Two nulls
            // count as equal, null and "" count as unequal, and a non-string argument throws
            // InvalidCastException.
            return (string)left != (string)right;
        }

        /// <summary>
        /// 取得商品PLU信息
        /// </summary>
        /// <param name="itemCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static object GetItemPluInfo(object itemCode, int type)
        {
            // itemCode is cast to string and sent to TigerDataHelper along with the int type.
            return Tiger.NewHandler.Tools.TigerDataHelper.GetItemPluInfo((string)itemCode, type);
        }

        #endregion

        /// <summary>
        /// 是否有统一线上支付权限
        /// </summary>
        /// <param name="rights"></param>
        /// <returns></returns>
        internal static bool HasBestPayRight(object rights)
        {
            // Returns the BestPay flag of the RightsInfo, with the same null behaviour as the
            // other rights checks.
            return ((RightsInfo)rights).BestPay;
        }

        /// <summary>
        /// 统一常规线上支付
        /// </summary>
        /// <param name="businessOrderID">商户流水</param>
        /// <param name="orderId">订单编号</param>
        /// <param name="amount">支付总金额</param>
        /// <param name="attachAmount">附加金额</param>
        /// <param name="storeID">门店编号</param>
        /// <param name="cashierID">收银员编号或款机编号</param>
        /// <param name="tradeVoucherNO"></param>
        /// <param name="terminalId"></param>
        /// <param name="sPan"></param>
        /// <returns></returns>
        internal static W82OrderResult K1_SubmitOrderAndPay(object businessOrderID, object orderId, decimal amount, decimal attachAmount, object storeID, object cashierID, object tradeVoucherNO, object terminalId, object sPan)
        {
            // The amount and attachAmount decimals stay typed, and the seven object arguments are
            // cast to string, in parameter order, before the BastPayHelper call.
            return BLL.BastPay.BastPayHelper.SubmitOrderAndPay((string)businessOrderID, (string)orderId, amount, attachAmount, (string)storeID, (string)cashierID, (string)tradeVoucherNO, (string)terminalId, (string)sPan);
        }

        internal static W82QueryResult K1_QueryOrder(object businessOrderID)
        {
            // Queries by the business order ID alone, cast to string.
            return BLL.BastPay.BastPayHelper.QueryOrder((string)businessOrderID);
        }
    }
}
