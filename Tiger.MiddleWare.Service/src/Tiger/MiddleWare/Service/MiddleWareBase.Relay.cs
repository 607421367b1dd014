/*
 * Exposes the middleware's public service operations, each relaying its arguments to a helper
 * class or to another member of MiddleWareBase and handing back that callee's result. Only the two
 * ZY methods check state of their own: the upgrade flag, then registration, then the stop flag,
 * and each failed check returns a result with State false instead of forwarding. Several relays
 * call an object-typed overload and cast its result back to the declared type. The TYFake methods
 * return default values without calling anything. DZQGetdzqCalc converts an exception from its
 * handler into a returned message.
 */
namespace Tiger.MiddleWare.Service
{
    using Tiger.MiddleWare.Service.BLL;
    using Tiger.MiddleWare.Models;
    using Tiger.NewHandler.Handler;
    using System;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Web.Services.Protocols;
    /// <summary>
    /// 服务中转类<br></br>
    /// 主要写入服务中转的私有函数
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 增加坑位商品
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg ZYAddGoodsStocksInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData)
        {
            // A fresh W82RetMsg serves as the failure result, so the guard branches below only
            // fill in State and Msg.
            W82RetMsg msg = new W82RetMsg();
            // The checks run in a fixed order, upgrade first, then registration, then the stop
            // flag, so a service that both needs an upgrade and is unregistered reports only the
            // upgrade message.
            if (GlobalHelper.MustUpGrade)
            {
                msg.State = false;
                msg.Msg = "服务需要升级后才能使用";
                return msg;
            }
            // Convert.ToBoolean turns a null UserRights into false, so a missing registration
            // value blocks the call here.
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                msg.State = false;
                msg.Msg = "服务未注册授权";
                return msg;
            }
            // The test here is the opposite of the one above: a null StopRights converts to false,
            // so a missing value lets the call through.
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                msg.State = false;
                msg.Msg = "服务权限已被停用";
                return msg;
            }
            // The work runs only after all three checks pass; the callee's W82RetMsg is returned
            // as it is.
            return AddGoodsStocksInfo(branchNo, terminalNo, verData, shopData, timeData, cartData);
        }

        /// <summary>
        /// 自营订单退货获取退货金额计算详细信息。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual CalculatorReturnOrderInfo ZYReturnCalculator(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData, string cartData)
        {
            CalculatorReturnOrderInfo info = new CalculatorReturnOrderInfo();
            // Same gate and order as ZYAddGoodsStocksInfo, but this result type reports text
            // through Message rather than Msg; the forward happens only if every check passes.
            if (GlobalHelper.MustUpGrade)
            {
                info.State = false;
                info.Message = "服务需要升级后才能使用";
                return info;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                info.State = false;
                info.Message = "服务未注册授权";
                return info;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                info.State = false;
                info.Message = "服务权限已被停用";
                return info;
            }
            return ReturnCalculator(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, addressData, cartData);
        }

        /// <summary>
        /// From here on, the relays do none of the upgrade, registration or stop checks used by the
        /// two ZY methods above. NoInlining keeps each entry point as its own JIT method rather
        /// than letting it be folded into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82SupItemInOutFlow[] GetItemInOutFlowOfSup(string supNo, DateTime startDate, DateTime endDate)
        {
            // The explicit cast throws InvalidCastException if GetSupItemInOutFlows returns an
            // object of another runtime type; a null result passes through as null.
            return (W82SupItemInOutFlow[])GetSupItemInOutFlows(supNo, startDate, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82ItemInfo[] GetItemInfo(int itemIndex)
        {
            // The cast to W82ItemInfo[] works the same way: a wrong runtime type throws and null
            // stays null.
            return (W82ItemInfo[])LoadItemInfo(itemIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetItemImageMsg GetItemImage(string itemNo)
        {
            // The (object) cast sends the call to a different GetItemImage overload; passing the
            // string unchanged would pick this same method and recurse until the stack overflows.
            return GetItemImage((object)itemNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg InsertCoBigBuySheet(W82CoBigBuySheet sheet)
        {
            return SaveCoBigBuySheet(sheet);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg GetCoBigBuySheetByOne(out byte[] data, bool isCompress, string startDate, string endDate)
        {
            // data is an out parameter that ItemInOutHelper must assign. isCompress and the two
            // date strings are passed on without parsing or checks.
            return ItemInOutHelper.GetCoBigBuySheetByOne(out data, isCompress, startDate, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82ParameterInfo[] GetParameterInfo(int type)
        {
            // Whatever LoadParameterInfo returns for type is cast to W82ParameterInfo[], so a
            // different array type fails at this cast.
            return (W82ParameterInfo[])LoadParameterInfo(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] GetVIPInfoOfFile(string operDate)
        {
            // The (object) cast selects the object overload and avoids self-recursion, and its
            // result is cast back to byte[].
            return (byte[])GetVIPInfoOfFile((object)operDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetALLClassInfo(out byte[] data, bool isCompress, string endDate)
        {
            // The TYGetAll relays below share this shape: the out buffer, the isCompress flag and
            // endDate go straight to ElementaryHelper, and its W82RetMsg comes back unchanged.
            return ElementaryHelper.TYGetALLClassInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYDeleteClassInfo(string classNo)
        {
            // The TY delete and update relays that follow, for class, unit, brand, sup, cust and
            // item, each pass their key, and for updates editColumns and the new info object, to a
            // lower-case member of the same name with nothing added.
            return deleteClassInfo(classNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYUpdateClassInfo(string classNo, string[] editColumns, W82TYClassInfo newClassInfo)
        {
            return updateClassInfo(classNo, editColumns, newClassInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetALLUnitInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetALLUnitInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYDeleteUnitInfo(string unitNo)
        {
            return deleteUnitInfo(unitNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYUpdateUnitInfo(string unitNo, string[] editColumns, W82TYUnitInfo newUnitInfo)
        {
            return updateUnitInfo(unitNo, editColumns, newUnitInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetAllBrandInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetAllBrandInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYDeleteBrandInfo(string brandNo)
        {
            return deleteBrandInfo(brandNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYUpdateBrandInfo(string brandNo, string[] editColumns, W82TYBrandInfo newBrandInfo)
        {
            return updateBrandInfo(brandNo, editColumns, newBrandInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetAllSupInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetAllSupInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYDeleteSupInfo(string supNo)
        {
            return deleteSupInfo(supNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYUpdateSupInfo(string supNo, string[] editColumns, W82HLSupInfo newSupInfo)
        {
            return updateSupInfo(supNo, editColumns, newSupInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetAllCustInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetAllCustInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYDeleteCustInfo(string custNo)
        {
            return deleteCustInfo(custNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYUpdateCustInfo(string custNo, string[] editColumns, W82CustInfo newCustInfo)
        {
            return updateCustInfo(custNo, editColumns, newCustInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetAllItemInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetAllItemInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYDeleteItemInfo(string itemNo)
        {
            return deleteItemInfo(itemNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYUpdateItemInfo(string itemNo, string[] editColumns, W82ItemInfo newItemInfo)
        {
            return updateItemInfo(itemNo, editColumns, newItemInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetAllItemSpecInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetAllItemSpecInfo(out data, isCompress, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetAllItemStockInfo(out byte[] data, bool isCompress, string endDate)
        {
            return ElementaryHelper.TYGetAllItemStockInfo(out data, isCompress, endDate);
        }

        /// <summary>
        /// The TYFake methods read no data. They return default of their declared type, which is
        /// null if that type is a class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82TYClassInfo TYFakeGetClassInfo()
        {
            return default(W82TYClassInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82TYUnitInfo TYFakeGetUnitInfo()
        {
            return default(W82TYUnitInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82TYBrandInfo TYFakeGetBrandInfo()
        {
            return default(W82TYBrandInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82HLSupInfo TYFakeGetSupInfo()
        {
            return default(W82HLSupInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82CustInfo TYFakeGetCustInfo()
        {
            return default(W82CustInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82ItemInfo TYFakeGetItemInfo()
        {
            // Unlike its siblings, this one builds a new W82ItemInfo instead of returning default,
            // so callers get a fresh instance.
            return new W82ItemInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82TYSpecPriceInfo TYFakeGetItemSpecInfo()
        {
            return default(W82TYSpecPriceInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82BranchStock TYFakeGetItemStockInfo()
        {
            return default(W82BranchStock);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg UpLoadMerchantSalePayflow(W82ShopsSaleflow[] flows)
        {
            // The array goes through the object-typed overload. Without the (object) cast,
            // overload resolution would pick this method again.
            return UpLoadMerchantSalePayflow((object)flows);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg GetSaleFlowOfFlowNo(out W82ItemSaleFlow[] saleflows, string flowNo)
        {
            // saleflows is filled by ItemInOutHelper as an out argument; flowNo is passed on
            // unchecked.
            return ItemInOutHelper.GetSaleFlowOfFlowNo(out saleflows, flowNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetBaseSaleSheetByOne(out byte[] data, bool isCompress, string startDate, string endDate)
        {
            // The ByOne variant returns its data as a byte array shaped by isCompress, while ByTwo
            // and BySheetNo below return a string through data.
            return ElementaryHelper.GetBaseSaleSheetByOne(out data, isCompress, startDate, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetBaseSaleSheetByTwo(out string data, string startDate, string endDate)
        {
            return ElementaryHelper.GetBaseSaleSheetByTwo(out data, startDate, endDate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYGetBaseSaleSheetBySheetNo(out string data, string sheetNo)
        {
            return ElementaryHelper.TYGetBaseSaleSheetBySheetNo(out data, sheetNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82CoSaleSheet TYFakeGetBaseSaleSheet()
        {
            return default(W82CoSaleSheet);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYInsertBaseSaleSheetInfo(string sheetInfo, ref string sheetNo)
        {
            // sheetNo is passed by ref, so whatever value ElementaryHelper writes back reaches the
            // caller's variable.
            return ElementaryHelper.InsertBaseSaleSheetInfo(sheetInfo, ref sheetNo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg TYInsertBaseSaleSheetByOne(string sheetInfo, ref string sheetNo)
        {
            // Same ref handling of sheetNo as TYInsertBaseSaleSheetInfo, but through
            // ElementaryHelper.TYInsertBaseSaleSheetByOne.
            return ElementaryHelper.TYInsertBaseSaleSheetByOne(sheetInfo, ref sheetNo);
        }

        /// <summary>
        /// 卷烟零售接口-收银员登录
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJCashierLogin(string casherNo, string cashierPWD, ref string token)
        {
            // token is passed by ref to SmsService.LJServiceHelper.CashierLogin, so a value it
            // writes returns to the caller. Unlike most relays here, the LJ methods are not
            // virtual and derived classes cannot override them.
            return SmsService.LJServiceHelper.CashierLogin(casherNo, cashierPWD, ref token);
        }

        /// <summary>
        /// 卷烟零售接口-顾客注册
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJUserRegister(string token, string mobile)
        {
            // Each LJ relay after login takes the token as its first argument and forwards it
            // unchanged to the matching lower-case member.
            return ljUserRegister(token, mobile);
        }

        /// <summary>
        /// 卷烟零售接口-查询顾客信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJGerUserInfo(string token, string mobile)
        {
            return ljGerUserInfo(token, mobile);
        }

        /// <summary>
        /// 卷烟零售接口-获取验证码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJGetCheckID(string token, string mobile)
        {
            return ljGetCheckID(token, mobile);
        }

        /// <summary>
        /// 卷烟零售接口-校验验证码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJCheckID(string token, string mobile, string checkID, string userWriteID)
        {
            return ljCheckID(token, mobile, checkID, userWriteID);
        }

        /// <summary>
        /// 卷烟零售接口-校验动态密码
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJCheckDKey(string token, string userID, string userWriteID)
        {
            return ljCheckDKey(token, userID, userWriteID);
        }

        /// <summary>
        /// 卷烟零售接口-提交订单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82RetMsg LJSubmitOrder(string token, string mobile, string checkID, string key, string summery, string items)
        {
            return ljSubmitOrder(token, mobile, checkID, key, summery, items);
        }

        /// <summary>
        /// 中烟数据上传-获得虚拟卡号
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82NewRetMsg JCGetVipCardID(string cardIDorMobileNo)
        {
            // The returned W82NewRetMsg is whatever GetVipCardBalance produces for the single card
            // ID or mobile string.
            return GetVipCardBalance(cardIDorMobileNo);
        }

        /// <summary>
        /// 中烟数据上传-积分流水插入服务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg JCCardFlowInsert(string branchNo, string flowNo, string jCCardNo, string itemNo, string actionType, int operNumber, string itemNoChange, int changeNum, decimal changePrice, string operName)
        {
            // Casting only branchNo to object is enough to make overload resolution pick the other
            // JCCardFlowInsert. Without it, this method would call itself.
            return JCCardFlowInsert((object)branchNo, flowNo, jCCardNo, itemNo, actionType, operNumber, itemNoChange, changeNum, changePrice, operName);
        }

        /// <summary>
        /// Jsons的销售详细信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TYGetSaleflowsByOneFlow(string branchNO, string flowNO)
        {
            // GetSaleflowsByOneFlow's result is cast to string. A non-string result throws and
            // null passes through.
            return (string)GetSaleflowsByOneFlow(branchNO, flowNO);
        }

        /// <summary>
        /// 销售详细信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82SaleFlow TYFakeGetSaleflow(string branchNO, string flowNO)
        {
            // Both parameters are ignored; the method returns default of W82SaleFlow without any
            // lookup.
            return default(W82SaleFlow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.List<System.Collections.Generic.List<string>> SelectDataManage(string sql)
        {
            // The sql text is passed to SettingHelper.SelectDataManage unchanged, and its nested
            // string lists are returned as they are.
            return SettingHelper.SelectDataManage(sql);
        }

        //===============================储值卡接口=======
        /// <summary>
        /// 根据卡号获取储值卡基本信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSaveCardInfoOfJson(string cardID)
        {
            // The (object) cast on cardID routes to the object overload instead of this method,
            // and the result is cast back to string.
            return (string)GetSaveCardInfoOfJson((object)cardID);
        }

        /// <summary>
        /// 储值卡消费
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SaveCardPayAndResult(string accountId, string cardId, string payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd, bool isResult)
        {
            // Only the first argument needs the (object) cast to pick the other overload; the
            // remaining values, including pwd and isResult, follow unchanged.
            return (string)SaveCardPayAndResult((object)accountId, cardId, payDate, voucherNo, branchNo, payAmt, residualAmount, pwd, isResult);
        }

        /// <summary>
        /// 储值卡增充-20150410
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SaveCardChargeAndResult(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo, bool isResult)
        {
            // This relay calls SaveCardCharge, a different name, so no cast is needed to avoid
            // recursion; its result is still cast to string.
            return (string)SaveCardCharge(operID, cardID, addAmount, realAmount, ResidualAmount, branchNo, isResult);
        }

        /// <summary>
        /// 储值卡查询服务 替换补发-》补发部分
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSaveCardInfoBySend(string startDate, string endDate)
        {
            // The (object) cast on startDate again picks the object overload. Both date strings
            // are passed on without parsing.
            return (string)GetSaveCardInfoBySend((object)startDate, endDate);
        }

        /// <summary>
        /// 储值卡查询服务
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSaveCardInfoByEdit(string startDate, string endDate)
        {
            // Same pattern as GetSaveCardInfoBySend: the first argument is cast to object and the
            // result cast back to string.
            return (string)GetSaveCardInfoByEdit((object)startDate, endDate);
        }

        /// <summary>
        /// 储值卡消费流水查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCardSaleFlowOf20150410(string cardID, string startDate, string endDate)
        {
            // cardID is cast to object so the call reaches the object overload of the same name
            // rather than recursing.
            return (string)GetCardSaleFlowOf20150410((object)cardID, startDate, endDate);
        }

        /// <summary>
        /// 储值卡充值查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSaveCardAddMoneyFlowOf20150410(string cardID, string startDate, string endDate)
        {
            // Same overload routing as the flow query above, for the charge records of cardID
            // between the two date strings.
            return (string)GetSaveCardAddMoneyFlowOf20150410((object)cardID, startDate, endDate);
        }

        /// <summary>
        /// 储值卡挂失换卡查询
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSaveCardReplaceLog20150410(string startDate, string endDate)
        {
            // startDate is cast to object to reach the overload, and the returned object is cast
            // back to string.
            return (string)GetSaveCardReplaceLog20150410((object)startDate, endDate);
        }

        /// <summary>
        /// 获取打折券的相关信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82NewRetMsg DZQGetdzqCalc(string branchNo, string vipNo, string itemStr)
        {
            // The result object is built before the try so a successful call can fill it in place.
            W82NewRetMsg msg = new W82NewRetMsg();
            try
            {
                // message and retValue start empty and are passed by ref, so the handler may leave
                // either as an empty string.
                string message = "";
                string retValue = "";
                // State comes from the handler's return value, while Message and RetValue come
                // from what it writes into the two ref strings.
                msg.State = DZQHandler.DZQGetdzqCalc(branchNo, vipNo, itemStr, ref message, ref retValue);
                msg.Message = message;
                msg.RetValue = retValue;
            }
            catch (Exception exception)
            {
                // On any exception the message is replaced as a whole, dropping anything set in
                // the try block. Only Message and RetValue are assigned, and State stays at
                // whatever a new W82NewRetMsg holds.
                msg = new W82NewRetMsg
                {
                    Message = exception.Message,
                    RetValue = ""
                };
            }
            // Both the success path and the exception path end here, so callers always get a
            // message object and never an exception from the handler.
            return msg;
        }
    }
}
