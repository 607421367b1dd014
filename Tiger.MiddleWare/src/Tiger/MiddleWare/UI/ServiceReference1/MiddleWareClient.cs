namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MiddleWareClient : System.ServiceModel.ClientBase<IMiddleWare>, IMiddleWare {
        
        public MiddleWareClient() {
        }
        
        public MiddleWareClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MiddleWareClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiddleWareClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MiddleWareClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Tiger.Alipay.Trade.W82RefundResult TigerPayRefundOrder(string trandNo, string sheetNo, decimal amount, string[] otherParameters) {
            return base.Channel.TigerPayRefundOrder(trandNo, sheetNo, amount, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult TigerPayQueryRefundOrder(string trandNo, string sheetNo, string[] otherParameters) {
            return base.Channel.TigerPayQueryRefundOrder(trandNo, sheetNo, otherParameters);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg SendVipNotice(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string[] otherParameters) {
            return base.Channel.SendVipNotice(sendType, branchNo, vipNo, flowNo, amount, integral, time, otherParameters);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg SendVipNotice1(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string other1, string other2, string other3, string otherParameters) {
            return base.Channel.SendVipNotice1(sendType, branchNo, vipNo, flowNo, amount, integral, time, other1, other2, other3, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82PartialOrderResult YunPaySubmitPartialOrdery(string sheetNo, string subject, decimal amount, string branchNo, string terminalID, string payTime, string[] otherParameters) {
            return base.Channel.YunPaySubmitPartialOrdery(sheetNo, subject, amount, branchNo, terminalID, payTime, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82OrderResult YunPaySubmitOrderAndPay(string sheetNO, string subject, decimal sheetAmt, string userBarCode, string branchNo, string terminalID, string payTime, string[] otherParameters) {
            return base.Channel.YunPaySubmitOrderAndPay(sheetNO, subject, sheetAmt, userBarCode, branchNo, terminalID, payTime, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult YunPayQueryOrder(string sheetNo, string payTime, string[] otherParameters) {
            return base.Channel.YunPayQueryOrder(sheetNo, payTime, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82CancelResult YunPayCancelOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters) {
            return base.Channel.YunPayCancelOrder(trandNo, sheetNo, payTime, amount, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82RefundResult YunPayRefundOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters) {
            return base.Channel.YunPayRefundOrder(trandNo, sheetNo, payTime, amount, otherParameters);
        }
        
        public string TigerSoftdog(int codeLength, string codes) {
            return base.Channel.TigerSoftdog(codeLength, codes);
        }
        
        public string GetItemPluInfo(string itemno, string parameter, string itemsubno) {
            return base.Channel.GetItemPluInfo(itemno, parameter, itemsubno);
        }
        
        public string SetItemPluInfo(string itemno, string parameter, string itemsubno) {
            return base.Channel.SetItemPluInfo(itemno, parameter, itemsubno);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg OrderApprove(string branchNo, string orderNo, string other) {
            return base.Channel.OrderApprove(branchNo, orderNo, other);
        }
        
        public string CheckFilesInfo(string content, string par1, string par2) {
            return base.Channel.CheckFilesInfo(content, par1, par2);
        }
        
        public string GetOtherAction(string content, string par1, string par2) {
            return base.Channel.GetOtherAction(content, par1, par2);
        }
        
        public Tiger.MiddleWare.Models.W82RetItemImageMsg GetImage(string type, string key, string par1, string par2) {
            return base.Channel.GetImage(type, key, par1, par2);
        }
        
        public Tiger.MiddleWare.Models.W82NewRetMsg JSBankPort(string type, string url, string data1, string data2, string data3, string data4, string data5, string encoding) {
            return base.Channel.JSBankPort(type, url, data1, data2, data3, data4, data5, encoding);
        }
        
        public Tiger.MiddleWare.UI.ServiceReference1._168Result_auth_info _168CashierLogin(string store_no, string secret, string par1, string par2) {
            return base.Channel._168CashierLogin(store_no, secret, par1, par2);
        }
        
        public Tiger.MiddleWare.UI.ServiceReference1._168Result_getvip_info _168GetVip(string branch_no, string auth_code, string barcode, string par1, string par2) {
            return base.Channel._168GetVip(branch_no, auth_code, barcode, par1, par2);
        }
        
        public Tiger.MiddleWare.UI.ServiceReference1._168Result_vippay_info _168VipPay(string branch_no, string auth_code, string barcode, decimal amt, string order_no, string par1, string par2) {
            return base.Channel._168VipPay(branch_no, auth_code, barcode, amt, order_no, par1, par2);
        }
        
        public Tiger.MiddleWare.Models.W82RetInvoic SendInvoic(string branch_no, string flow_no, decimal amount, string body, string par1, string par2, string par3) {
            return base.Channel.SendInvoic(branch_no, flow_no, amount, body, par1, par2, par3);
        }
        
        public Tiger.MiddleWare.Models.W82MINOTOVipInfo MINOTOGetVipInfo(string shopId, string mobile_no) {
            return base.Channel.MINOTOGetVipInfo(shopId, mobile_no);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg MINOTOSaveVipInfo(string cardNumber, string typeId, string typeName, string vipName, int vipSex, string vipBirthday, string mobileNo, string vipTel, string vipEmail, int grade, string vipZip, string vipAddress, string vipStartDate, string vipEndDate, int shopId, string branchNo, string branchName, string operId, string operName, string operDate) {
            return base.Channel.MINOTOSaveVipInfo(cardNumber, typeId, typeName, vipName, vipSex, vipBirthday, mobileNo, vipTel, vipEmail, grade, vipZip, vipAddress, vipStartDate, vipEndDate, shopId, branchNo, branchName, operId, operName, operDate);
        }
        
        public Tiger.MiddleWare.Models.W82MINOTOSavOrderInfo MINOTOSaveOrderInfo(string branch_no, string flow_no) {
            return base.Channel.MINOTOSaveOrderInfo(branch_no, flow_no);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg MINOTOPay(string branch_no, string flow_no, string shop_id, string mobile_no, decimal sale_amt, string details, string other1, string other2, string other3) {
            return base.Channel.MINOTOPay(branch_no, flow_no, shop_id, mobile_no, sale_amt, details, other1, other2, other3);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult MINOTOPayQuery(string branch_no, string flow_no, string shop_id, string other1, string other2, string other3) {
            return base.Channel.MINOTOPayQuery(branch_no, flow_no, shop_id, other1, other2, other3);
        }
        
        public byte[] TigerActionBackByte(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9) {
            return base.Channel.TigerActionBackByte(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
        }
        
        public string TigerActionBackJson(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9) {
            return base.Channel.TigerActionBackJson(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
        }
        
        public string TigerActionBackStr(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9) {
            return base.Channel.TigerActionBackStr(type, par1, par2, par3, par4, par5, par6, par7, par8, par9);
        }
        
        public Tiger.Alipay.Trade.W82OrderResult NaHuaSuanSubmitOrder(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString) {
            return base.Channel.NaHuaSuanSubmitOrder(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult NaHuaSuanQueryOrder(string sheetNo) {
            return base.Channel.NaHuaSuanQueryOrder(sheetNo);
        }
        
        public Tiger.Alipay.Trade.W82RefundResult NaHuaSuanRefundOrder(string sheetNo, decimal orderAmount) {
            return base.Channel.NaHuaSuanRefundOrder(sheetNo, orderAmount);
        }
        
        public Tiger.Alipay.Trade.W82CancelResult NaHuaSuanCancelOrder(string sheetNo) {
            return base.Channel.NaHuaSuanCancelOrder(sheetNo);
        }
        
        public Tiger.Alipay.Trade.W82OrderResult NaHuaSuanSyncOrder(string sheetNo, string vipMobile, string createTime, string payTime, decimal otherAmount, decimal nahuasuanAmount, decimal totalAmount, decimal payAmount, string itemString) {
            return base.Channel.NaHuaSuanSyncOrder(sheetNo, vipMobile, createTime, payTime, otherAmount, nahuasuanAmount, totalAmount, payAmount, itemString);
        }
        
        public Tiger.MiddleWare.Models.DCResult UploadClasses(Tiger.MiddleWare.Models.ClassRequest request) {
            return base.Channel.UploadClasses(request);
        }
        
        public Tiger.MiddleWare.Models.DCResult UploadSuppliers(Tiger.MiddleWare.Models.SupplierRequest request) {
            return base.Channel.UploadSuppliers(request);
        }
        
        public Tiger.MiddleWare.Models.DCResult UploadItems(Tiger.MiddleWare.Models.ItemRequest request) {
            return base.Channel.UploadItems(request);
        }
        
        public Tiger.MiddleWare.Models.DCResult UploadJxcflows(Tiger.MiddleWare.Models.JxcflowRequest request) {
            return base.Channel.UploadJxcflows(request);
        }
        
        public Tiger.MiddleWare.Models.DCResult UploadUnapprovedJxcflows(Tiger.MiddleWare.Models.JxcflowUnapproveRequest request) {
            return base.Channel.UploadUnapprovedJxcflows(request);
        }
        
        public Tiger.MiddleWare.Models.DCResult UploadStock(Tiger.MiddleWare.Models.StockRequest request) {
            return base.Channel.UploadStock(request);
        }
        
        public Tiger.MiddleWare.Models.W82NewRetMsg GetHMACMD5(string key, string content) {
            return base.Channel.GetHMACMD5(key, content);
        }
        
        public Tiger.Alipay.Trade.W82OrderResult Wechat2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters) {
            return base.Channel.Wechat2SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82OrderResult Wechat3SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string itemInfo) {
            return base.Channel.Wechat3SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, itemInfo);
        }
        
        public Tiger.Alipay.Trade.W82OrderResult OKSubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters) {
            return base.Channel.OKSubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult OKQueryOrder(string sheetNo, string trandNo) {
            return base.Channel.OKQueryOrder(sheetNo, trandNo);
        }
        
        public Tiger.Alipay.Trade.W82PartialOrderResult Wechat1SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string[] otherParameters) {
            return base.Channel.Wechat1SubmitPartialOrdery(sheetNO, subject, sheetAmt, branchNo, terminalID, otherParameters);
        }
        
        public Tiger.Alipay.Trade.W82PartialOrderResult Wechat2SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string itemInfo) {
            return base.Channel.Wechat2SubmitPartialOrdery(sheetNO, subject, sheetAmt, branchNo, terminalID, itemInfo);
        }
        
        public Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder2(string wechatTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal sheetAmount, decimal refundAmount) {
            return base.Channel.Wechat1RefundOrder2(wechatTradeNo, tigerPaySheetNo, tigerRefundSheetNo, sheetAmount, refundAmount);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult Wechat1QueryRefundOrder(string wechatRefundTrandNo, string wechatTrandNo, string tigerPaySheetNO, string tigerRefundSheetNo) {
            return base.Channel.Wechat1QueryRefundOrder(wechatRefundTrandNo, wechatTrandNo, tigerPaySheetNO, tigerRefundSheetNo);
        }
        
        public Tiger.Alipay.Trade.W82RefundResult Alipay2RefundOrder2(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal amount) {
            return base.Channel.Alipay2RefundOrder2(alypayTradeNo, tigerPaySheetNo, tigerRefundSheetNo, amount);
        }
        
        public Tiger.Alipay.Trade.W82QueryResult Alipay2QueryRefundOrder(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo) {
            return base.Channel.Alipay2QueryRefundOrder(alypayTradeNo, tigerPaySheetNo, tigerRefundSheetNo);
        }
        
        public string GetMiddleWareVersionNo() {
            return base.Channel.GetMiddleWareVersionNo();
        }
        
        public Tiger.MiddleWare.Models.W82NewRetMsg HwgzfPay(string url, string parameters) {
            return base.Channel.HwgzfPay(url, parameters);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg CheckItemWeight(string itemNo, decimal weight, string[] parameters) {
            return base.Channel.CheckItemWeight(itemNo, weight, parameters);
        }
        
        public Tiger.MiddleWare.Models.NoCashierStoreBindItemNoResultInfo NoCashierStoreEpcBindItemNo(string guid, string epc, string itemNo, int itemType, string[] parameters) {
            return base.Channel.NoCashierStoreEpcBindItemNo(guid, epc, itemNo, itemType, parameters);
        }
        
        public Tiger.MiddleWare.Models.NoCashierStoreResultInfo NoCashierStoreGetItemOrPay(string guid, string epcs, int payType, string[] parameters) {
            return base.Channel.NoCashierStoreGetItemOrPay(guid, epcs, payType, parameters);
        }
        
        public Tiger.MiddleWare.Models.NoCashierStorePayResultInfo NoCashierStoreGetPayState(string guid, string tradeNo, string[] parameters) {
            return base.Channel.NoCashierStoreGetPayState(guid, tradeNo, parameters);
        }
        
        public Tiger.MiddleWare.Models.NoCashierStoreLoginOutResultInfo NoCashierStoreLoginOut(string branchNo, string posID, bool isLogin, string[] parameters) {
            return base.Channel.NoCashierStoreLoginOut(branchNo, posID, isLogin, parameters);
        }
        
        public Tiger.MiddleWare.Models.W82RetMsg CreateCertImage(string parameters, byte[] content) {
            return base.Channel.CreateCertImage(parameters, content);
        }

        public Tiger.Alipay.Trade.W82OrderResult TigerPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string cashierNo, string terminalID, string itemString, string[] otherParameters)
        {
            return base.Channel.TigerPaySubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, cashierNo, terminalID, itemString, otherParameters);
        }

        public Tiger.Alipay.Trade.W82QueryResult TigerPayQueryOrder(string trandNo, string sheetNo, string[] otherParameters)
        {
            return base.Channel.TigerPayQueryOrder(trandNo, sheetNo, otherParameters);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJCheckDKey(string token, string userID, string userWriteID)
        {
            return base.Channel.LJCheckDKey(token, userID, userWriteID);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJSubmitOrder(string token, string mobile, string checkID, string key, string summery, string items)
        {
            return base.Channel.LJSubmitOrder(token, mobile, checkID, key, summery, items);
        }

        public Tiger.MiddleWare.Models.W82NewRetMsg JCGetVipCardID(string cardIDorMobileNo)
        {
            return base.Channel.JCGetVipCardID(cardIDorMobileNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg JCCardFlowInsert(string branchNo, string flowNo, string jCCardNo, string itemNo, string actionType, int operNumber, string itemNoChange, int changeNum, decimal changePrice, string operName)
        {
            return base.Channel.JCCardFlowInsert(branchNo, flowNo, jCCardNo, itemNo, actionType, operNumber, itemNoChange, changeNum, changePrice, operName);
        }

        public string[][] SelectDataManage(string sql)
        {
            return base.Channel.SelectDataManage(sql);
        }

        public Tiger.MiddleWare.Models.W82NewRetMsg DZQGetdzqCalc(string branchNo, string vipNo, string itemStr)
        {
            return base.Channel.DZQGetdzqCalc(branchNo, vipNo, itemStr);
        }

        public Tiger.MiddleWare.Models.W82RetMsg DZQUsedzqCalc(string branchNo, string flowNo, string dzqNo)
        {
            return base.Channel.DZQUsedzqCalc(branchNo, flowNo, dzqNo);
        }

        public Tiger.MiddleWare.Models.W82NewRetMsg DZQCreateCalc(string branchNo, string payString, string saleString, string vipNo)
        {
            return base.Channel.DZQCreateCalc(branchNo, payString, saleString, vipNo);
        }

        public string GetSaveCardInfoOfJson(string cardID)
        {
            return base.Channel.GetSaveCardInfoOfJson(cardID);
        }

        public string SaveCardPayAndResult(string accountId, string cardId, string payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd, bool isResult)
        {
            return base.Channel.SaveCardPayAndResult(accountId, cardId, payDate, voucherNo, branchNo, payAmt, residualAmount, pwd, isResult);
        }

        public string SaveCardChargeAndResult(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo, bool isResult)
        {
            return base.Channel.SaveCardChargeAndResult(operID, cardID, addAmount, realAmount, ResidualAmount, branchNo, isResult);
        }

        public string GetSaveCardInfoBySend(string startDate, string endDate)
        {
            return base.Channel.GetSaveCardInfoBySend(startDate, endDate);
        }

        public string GetSaveCardInfoByEdit(string startDate, string endDate)
        {
            return base.Channel.GetSaveCardInfoByEdit(startDate, endDate);
        }

        public string GetCardSaleFlowOf20150410(string cardID, string startDate, string endDate)
        {
            return base.Channel.GetCardSaleFlowOf20150410(cardID, startDate, endDate);
        }

        public string GetSaveCardAddMoneyFlowOf20150410(string cardID, string startDate, string endDate)
        {
            return base.Channel.GetSaveCardAddMoneyFlowOf20150410(cardID, startDate, endDate);
        }

        public string GetSaveCardReplaceLog20150410(string startDate, string endDate)
        {
            return base.Channel.GetSaveCardReplaceLog20150410(startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82NewSaveCardSaleFlow TYFakeGetW82NewSaveCardSaleFlow()
        {
            return base.Channel.TYFakeGetW82NewSaveCardSaleFlow();
        }

        public Tiger.MiddleWare.Models.W82SaveCardAddMoneyFlow TYFakeGetW82SaveCardAddMoneyFlow()
        {
            return base.Channel.TYFakeGetW82SaveCardAddMoneyFlow();
        }

        public Tiger.MiddleWare.Models.W82ReplaceCardLog TYFakeGetW82ReplaceCardLog()
        {
            return base.Channel.TYFakeGetW82ReplaceCardLog();
        }

        public Tiger.MiddleWare.Models.W82SaveCardInfo TYFakeW82SaveCardInfo()
        {
            return base.Channel.TYFakeW82SaveCardInfo();
        }

        public Tiger.MiddleWare.Models.W82NewRetMsg TYFakeGetNewRetMsg()
        {
            return base.Channel.TYFakeGetNewRetMsg();
        }

        public byte[] GetOnline()
        {
            return base.Channel.GetOnline();
        }

        public Tiger.MiddleWare.Models.W82NewRetMsg GetItemPlu(string guid, string itemNo)
        {
            return base.Channel.GetItemPlu(guid, itemNo);
        }

        public Tiger.Alipay.Trade.W82OrderResult BestPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            return base.Channel.BestPaySubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
        }

        public Tiger.Alipay.Trade.W82QueryResult BestPayQueryOrder(string sheetNo)
        {
            return base.Channel.BestPayQueryOrder(sheetNo);
        }

        public Tiger.Alipay.Trade.W82RefundResult BestPayRefundOrder(string sheetNo, decimal orderAmount)
        {
            return base.Channel.BestPayRefundOrder(sheetNo, orderAmount);
        }

        public Tiger.Alipay.Trade.W82RefundResult BestPayReverseOrder(string sheetNo, decimal orderAmount)
        {
            return base.Channel.BestPayReverseOrder(sheetNo, orderAmount);
        }

        public Tiger.Alipay.Trade.W82OrderResult UMPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            return base.Channel.UMPaySubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
        }

        public Tiger.Alipay.Trade.W82QueryResult UMPayQueryOrder(string sheetNo)
        {
            return base.Channel.UMPayQueryOrder(sheetNo);
        }

        public Tiger.Alipay.Trade.W82RefundResult UMPayRefundOrder(string sheetNo, decimal orderAmount)
        {
            return base.Channel.UMPayRefundOrder(sheetNo, orderAmount);
        }

        public Tiger.Alipay.Trade.W82RefundResult UMPayReverseOrder(string sheetNo, decimal orderAmount)
        {
            return base.Channel.UMPayReverseOrder(sheetNo, orderAmount);
        }

        public Tiger.Alipay.Trade.W82RefundResult UMPayGetOrderDetail(string orderDate)
        {
            return base.Channel.UMPayGetOrderDetail(orderDate);
        }

        public Tiger.MiddleWare.Models.W82TYBrandInfo TYFakeGetBrandInfo()
        {
            return base.Channel.TYFakeGetBrandInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetAllSupInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetAllSupInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDeleteSupInfo(string supNo)
        {
            return base.Channel.TYDeleteSupInfo(supNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYUpdateSupInfo(string supNo, string[] editColumns, Tiger.MiddleWare.Models.W82HLSupInfo newSupInfo)
        {
            return base.Channel.TYUpdateSupInfo(supNo, editColumns, newSupInfo);
        }

        public Tiger.MiddleWare.Models.W82HLSupInfo TYFakeGetSupInfo()
        {
            return base.Channel.TYFakeGetSupInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetAllItemInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetAllItemInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDeleteItemInfo(string itemNo)
        {
            return base.Channel.TYDeleteItemInfo(itemNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYUpdateItemInfo(string itemNo, string[] editColumns, Tiger.MiddleWare.Models.W82ItemInfo newItemInfo)
        {
            return base.Channel.TYUpdateItemInfo(itemNo, editColumns, newItemInfo);
        }

        public Tiger.MiddleWare.Models.W82ItemInfo TYFakeGetItemInfo()
        {
            return base.Channel.TYFakeGetItemInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetAllItemSpecInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetAllItemSpecInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82TYSpecPriceInfo TYFakeGetItemSpecInfo()
        {
            return base.Channel.TYFakeGetItemSpecInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetAllItemStockInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetAllItemStockInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82BranchStock TYFakeGetItemStockInfo()
        {
            return base.Channel.TYFakeGetItemStockInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetAllCustInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetAllCustInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDeleteCustInfo(string custNo)
        {
            return base.Channel.TYDeleteCustInfo(custNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYUpdateCustInfo(string custNo, string[] editColumns, Tiger.MiddleWare.Models.W82CustInfo newCustInfo)
        {
            return base.Channel.TYUpdateCustInfo(custNo, editColumns, newCustInfo);
        }

        public Tiger.MiddleWare.Models.W82CustInfo TYFakeGetCustInfo()
        {
            return base.Channel.TYFakeGetCustInfo();
        }

        public string TYGetSaleflowsByOneFlow(string branchNO, string flowNO)
        {
            return base.Channel.TYGetSaleflowsByOneFlow(branchNO, flowNO);
        }

        public Tiger.MiddleWare.Models.W82SaleFlow TYFakeGetSaleflow(string branchNO, string flowNO)
        {
            return base.Channel.TYFakeGetSaleflow(branchNO, flowNO);
        }

        public Tiger.MiddleWare.Models.W82RetMsg UpLoadMerchantSalePayflow(Tiger.MiddleWare.Models.W82ShopsSaleflow[] flows)
        {
            return base.Channel.UpLoadMerchantSalePayflow(flows);
        }

        public Tiger.MiddleWare.Models.W82RetMsg GetSaleFlowOfFlowNo(out Tiger.MiddleWare.Models.W82ItemSaleFlow[] saleflows, string flowNo)
        {
            return base.Channel.GetSaleFlowOfFlowNo(out saleflows, flowNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetBaseSaleSheetByOne(out byte[] data, bool isCompress, string startDate, string endDate)
        {
            return base.Channel.TYGetBaseSaleSheetByOne(out data, isCompress, startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetBaseSaleSheetByTwo(out string data, string startDate, string endDate)
        {
            return base.Channel.TYGetBaseSaleSheetByTwo(out data, startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetBaseSaleSheetBySheetNo(out string data, string sheetNo)
        {
            return base.Channel.TYGetBaseSaleSheetBySheetNo(out data, sheetNo);
        }

        public Tiger.MiddleWare.Models.W82CoSaleSheet TYFakeGetBaseSaleSheet()
        {
            return base.Channel.TYFakeGetBaseSaleSheet();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYInsertBaseSaleSheetInfo(string sheetInfo, ref string sheetNo)
        {
            return base.Channel.TYInsertBaseSaleSheetInfo(sheetInfo, ref sheetNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYInsertBaseSaleSheetByOne(string sheetInfo, ref string sheetNo)
        {
            return base.Channel.TYInsertBaseSaleSheetByOne(sheetInfo, ref sheetNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJCashierLogin(string casherNo, string cashierPWD, ref string token)
        {
            return base.Channel.LJCashierLogin(casherNo, cashierPWD, ref token);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJUserRegister(string token, string mobile)
        {
            return base.Channel.LJUserRegister(token, mobile);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJGerUserInfo(string token, string mobile)
        {
            return base.Channel.LJGerUserInfo(token, mobile);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJGetCheckID(string token, string mobile)
        {
            return base.Channel.LJGetCheckID(token, mobile);
        }

        public Tiger.MiddleWare.Models.W82RetMsg LJCheckID(string token, string mobile, string checkID, string userWriteID)
        {
            return base.Channel.LJCheckID(token, mobile, checkID, userWriteID);
        }

        public Tiger.Alipay.Trade.W82CancelResult Wechat1CancelOrder(string trandNo, string sheetNo)
        {
            return base.Channel.Wechat1CancelOrder(trandNo, sheetNo);
        }

        public Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder(string trandNo, string sheetNo, decimal amount)
        {
            return base.Channel.Wechat1RefundOrder(trandNo, sheetNo, amount);
        }

        public Tiger.MiddleWare.Models.W82ZYLoginUser ZYLoginIn(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            return base.Channel.ZYLoginIn(branchNo, terminalNo, verData, shopData, timeData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYLoginOut(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            return base.Channel.ZYLoginOut(branchNo, terminalNo, verData, shopData, timeData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYSubmitTrade(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData)
        {
            return base.Channel.ZYSubmitTrade(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, proofData, addressData, cartData, serviceData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYRegeditUser(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData)
        {
            return base.Channel.ZYRegeditUser(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, proofData, addressData, cartData, serviceData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYGetEUserInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData)
        {
            return base.Channel.ZYGetEUserInfo(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, addressData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYResCustomerPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData)
        {
            return base.Channel.ZYResCustomerPwd(branchNo, terminalNo, verData, shopData, timeData, userData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYSubmitReturnRecord(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData)
        {
            return base.Channel.ZYSubmitReturnRecord(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, proofData, addressData, cartData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYChangeCasherPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            return base.Channel.ZYChangeCasherPwd(branchNo, terminalNo, verData, shopData, timeData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYAddOrModifyCasherInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData)
        {
            return base.Channel.ZYAddOrModifyCasherInfo(branchNo, terminalNo, verData, shopData, timeData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYAddStorageInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData)
        {
            return base.Channel.ZYAddStorageInfo(branchNo, terminalNo, verData, shopData, timeData, cartData);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ZYAddGoodsStocksInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData)
        {
            return base.Channel.ZYAddGoodsStocksInfo(branchNo, terminalNo, verData, shopData, timeData, cartData);
        }

        public Tiger.MiddleWare.Models.CalculatorReturnOrderInfo ZYReturnCalculator(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData, string cartData)
        {
            return base.Channel.ZYReturnCalculator(branchNo, terminalNo, verData, shopData, timeData, userData, cardData, addressData, cartData);
        }

        public Tiger.MiddleWare.Models.W82SupItemInOutFlow[] GetItemInOutFlowOfSup(string supNo, System.DateTime startDate, System.DateTime endDate)
        {
            return base.Channel.GetItemInOutFlowOfSup(supNo, startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82ItemInfo[] GetItemInfo(int itemIndex)
        {
            return base.Channel.GetItemInfo(itemIndex);
        }

        public Tiger.MiddleWare.Models.W82RetItemImageMsg GetItemImage(string itemNo)
        {
            return base.Channel.GetItemImage(itemNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertCoBigBuySheet(Tiger.MiddleWare.Models.W82CoBigBuySheet sheet)
        {
            return base.Channel.InsertCoBigBuySheet(sheet);
        }

        public Tiger.MiddleWare.Models.W82RetMsg GetCoBigBuySheetByOne(out byte[] data, bool isCompress, string startDate, string endDate)
        {
            return base.Channel.GetCoBigBuySheetByOne(out data, isCompress, startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82ParameterInfo[] GetParameterInfo(int type)
        {
            return base.Channel.GetParameterInfo(type);
        }

        public byte[] GetVIPInfoOfFile(string operDate)
        {
            return base.Channel.GetVIPInfoOfFile(operDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetALLClassInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetALLClassInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDeleteClassInfo(string classNo)
        {
            return base.Channel.TYDeleteClassInfo(classNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYUpdateClassInfo(string classNo, string[] editColumns, Tiger.MiddleWare.Models.W82TYClassInfo newClassInfo)
        {
            return base.Channel.TYUpdateClassInfo(classNo, editColumns, newClassInfo);
        }

        public Tiger.MiddleWare.Models.W82TYClassInfo TYFakeGetClassInfo()
        {
            return base.Channel.TYFakeGetClassInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetALLUnitInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetALLUnitInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDeleteUnitInfo(string unitNo)
        {
            return base.Channel.TYDeleteUnitInfo(unitNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYUpdateUnitInfo(string unitNo, string[] editColumns, Tiger.MiddleWare.Models.W82TYUnitInfo newUnitInfo)
        {
            return base.Channel.TYUpdateUnitInfo(unitNo, editColumns, newUnitInfo);
        }

        public Tiger.MiddleWare.Models.W82TYUnitInfo TYFakeGetUnitInfo()
        {
            return base.Channel.TYFakeGetUnitInfo();
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetAllBrandInfo(out byte[] data, bool isCompress, string endDate)
        {
            return base.Channel.TYGetAllBrandInfo(out data, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDeleteBrandInfo(string brandNo)
        {
            return base.Channel.TYDeleteBrandInfo(brandNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYUpdateBrandInfo(string brandNo, string[] editColumns, Tiger.MiddleWare.Models.W82TYBrandInfo newBrandInfo)
        {
            return base.Channel.TYUpdateBrandInfo(brandNo, editColumns, newBrandInfo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditItemInfo(string[] editColumns, Tiger.MiddleWare.Models.W82ItemInfo newItem)
        {
            return base.Channel.EditItemInfo(editColumns, newItem);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertItemInfo(Tiger.MiddleWare.Models.W82ItemInfo itemInfo)
        {
            return base.Channel.InsertItemInfo(itemInfo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertItemInfos(Tiger.MiddleWare.Models.W82ItemInfo[] itemInfos)
        {
            return base.Channel.InsertItemInfos(itemInfos);
        }

        public Tiger.MiddleWare.Models.W82RetMsg DeleteItemInfo(string itemNo)
        {
            return base.Channel.DeleteItemInfo(itemNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertInOrderInfo(Tiger.MiddleWare.Models.W82ReturnOrderInfo inStockOrderInfo)
        {
            return base.Channel.InsertInOrderInfo(inStockOrderInfo);
        }

        public Tiger.MiddleWare.Models.W82SaleFlow[] GetBranchSaleFlows(decimal comNo)
        {
            return base.Channel.GetBranchSaleFlows(comNo);
        }

        public Tiger.MiddleWare.Models.W82PayFlow[] GetBranchPayFlows(decimal comNo)
        {
            return base.Channel.GetBranchPayFlows(comNo);
        }

        public Tiger.MiddleWare.Models.W82InOrderInfo[] GetInStockOrders(System.DateTime startDate, System.DateTime endDate)
        {
            return base.Channel.GetInStockOrders(startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82ReturnOrderInfo[] GetReturnOrders(System.DateTime startDate, System.DateTime endDate)
        {
            return base.Channel.GetReturnOrders(startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82SaveCardInfo GetVipCardInfo(string cardId)
        {
            return base.Channel.GetVipCardInfo(cardId);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetOneVipCardInfo(out Tiger.MiddleWare.Models.W82PublicVipInfo vipInfo, string cardID)
        {
            return base.Channel.TYGetOneVipCardInfo(out vipInfo, cardID);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYGetVipCardInfo(out byte[] data, string where, bool isCompress, string endDate)
        {
            return base.Channel.TYGetVipCardInfo(out data, where, isCompress, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYInsertIntoVipCardInfo(Tiger.MiddleWare.Models.W82PublicVipInfo vipInfo)
        {
            return base.Channel.TYInsertIntoVipCardInfo(vipInfo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg TYDatetimeInsertIntoVipCardInfo(string cardID, string typeID, string vipName, string sex, string birthday, string vip_idno, string mobileNo, string startDate, string endDate)
        {
            return base.Channel.TYDatetimeInsertIntoVipCardInfo(cardID, typeID, vipName, sex, birthday, vip_idno, mobileNo, startDate, endDate);
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditVipCardInfo(string[] eidtColumns, Tiger.MiddleWare.Models.W82PublicVipInfo newCardInfo)
        {
            return base.Channel.EditVipCardInfo(eidtColumns, newCardInfo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg VipLogin(string cardId, string passWord, int pwdType)
        {
            return base.Channel.VipLogin(cardId, passWord, pwdType);
        }

        public Tiger.MiddleWare.Models.W82RetMsg VipIntegralPay(string accountID, string cardID, string voucherNo, System.DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount)
        {
            return base.Channel.VipIntegralPay(accountID, cardID, voucherNo, payDate, branchNo, posID, payInt, payAmount);
        }

        public Tiger.MiddleWare.Models.W82RetMsg GetVipCardPayFlow(out Tiger.MiddleWare.Models.W82VipCardPayFlow[] payflows, string cardID)
        {
            return base.Channel.GetVipCardPayFlow(out payflows, cardID);
        }

        public Tiger.MiddleWare.Models.W82RetMsg VipIntegralPay2(string accountID, string cardID, string voucherNo, System.DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount, string operID)
        {
            return base.Channel.VipIntegralPay2(accountID, cardID, voucherNo, payDate, branchNo, posID, payInt, payAmount, operID);
        }

        public string GetOptionInfo(string systemId)
        {
            return base.Channel.GetOptionInfo(systemId);
        }

        public Tiger.Alipay.Trade.W82OrderResult SubmitOrderAndPay(string orderID, string title, decimal amount, string orderDesc, int payType, string userBarcode, string branchNo, string terminalID)
        {
            return base.Channel.SubmitOrderAndPay(orderID, title, amount, orderDesc, payType, userBarcode, branchNo, terminalID);
        }

        public Tiger.Alipay.Trade.W82PartialOrderResult SubmitPartialOrder(string orderID, string title, decimal amount, string orderDesc, string branchNo, string terminalID)
        {
            return base.Channel.SubmitPartialOrder(orderID, title, amount, orderDesc, branchNo, terminalID);
        }

        public Tiger.Alipay.Trade.W82QueryResult QueryOrder(string orderid)
        {
            return base.Channel.QueryOrder(orderid);
        }

        public Tiger.Alipay.Trade.W82CancelResult CancelOrder(string orderid)
        {
            return base.Channel.CancelOrder(orderid);
        }

        public Tiger.Alipay.Trade.W82RefundResult RefundOrder(string srcOrderid, decimal amount, string refundReason)
        {
            return base.Channel.RefundOrder(srcOrderid, amount, refundReason);
        }

        public Tiger.Alipay.Trade.W82OrderResult Alipay2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            return base.Channel.Alipay2SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString);
        }

        public Tiger.Alipay.Trade.W82PartialOrderResult Alipay2SubmitPartialOrder(string sheetNo, string subject, decimal amount, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            return base.Channel.Alipay2SubmitPartialOrder(sheetNo, subject, amount, cashierNo, branchNo, terminalID, itemString);
        }

        public Tiger.Alipay.Trade.W82QueryResult Alipay2QueryOrder(string sheet_no)
        {
            return base.Channel.Alipay2QueryOrder(sheet_no);
        }

        public Tiger.Alipay.Trade.W82CancelResult Alipay2CancelOrder(string orderid)
        {
            return base.Channel.Alipay2CancelOrder(orderid);
        }

        public Tiger.Alipay.Trade.W82RefundResult Alipay2RefundOrder(string trandNo, string sheetNo, decimal amount)
        {
            return base.Channel.Alipay2RefundOrder(trandNo, sheetNo, amount);
        }

        public Tiger.Alipay.Trade.W82OrderResult Wechat1SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID)
        {
            return base.Channel.Wechat1SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID);
        }

        public Tiger.Alipay.Trade.W82QueryResult Wechat1QueryOrder(string trandNo, string sheetNo)
        {
            return base.Channel.Wechat1QueryOrder(trandNo, sheetNo);
        }

        public void Test()
        {
            base.Channel.Test();
        }

        public byte[] GenerateCsvBySql(string sql, string key, int cacheMinutes)
        {
            return base.Channel.GenerateCsvBySql(sql, key, cacheMinutes);
        }

        public Tiger.MiddleWare.Models.W82RetMsg SendSms(string branchNo, string terminalNo, string mobileNo, string sms)
        {
            return base.Channel.SendSms(branchNo, terminalNo, mobileNo, sms);
        }

        public Tiger.MiddleWare.Models.W82RetMsg SendSmsOfDate(string branchNo, string terminalNo, string mobileNo, string date, string time, string sms)
        {
            return base.Channel.SendSmsOfDate(branchNo, terminalNo, mobileNo, date, time, sms);
        }

        public Tiger.MiddleWare.Models.W82RetMsg PayOrTopUP(string branchNo, string terminalNo, string trans_no, string lqb_pass, string cardId, string remark, decimal amount)
        {
            return base.Channel.PayOrTopUP(branchNo, terminalNo, trans_no, lqb_pass, cardId, remark, amount);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ModifyPayPassWord(string branchNo, string terminalNo, string cardId, string oldPwd, string newPwd)
        {
            return base.Channel.ModifyPayPassWord(branchNo, terminalNo, cardId, oldPwd, newPwd);
        }

        public Tiger.MiddleWare.Models.W82Cardinfo GetCardInfo(string branchNo, string terminalNo, string cardId)
        {
            return base.Channel.GetCardInfo(branchNo, terminalNo, cardId);
        }

        public long GetRandPrize(ref string errorMsg, string branchNo, string flowNo, decimal amount, string vipType, decimal payAmount)
        {
            return base.Channel.GetRandPrize(ref errorMsg, branchNo, flowNo, amount, vipType, payAmount);
        }

        public Tiger.MiddleWare.Models.W82SaveCardInfo GetSaveCardInfo(string cardId)
        {
            return base.Channel.GetSaveCardInfo(cardId);
        }

        public Tiger.MiddleWare.Models.W82RetMsg SaveCardPay(string accountId, string cardId, System.DateTime payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd)
        {
            return base.Channel.SaveCardPay(accountId, cardId, payDate, voucherNo, branchNo, payAmt, residualAmount, pwd);
        }

        public Tiger.MiddleWare.Models.W82RetMsg ICRMSaveCardPay(string cardId, string payDate, string voucherNo, string cashierNo, decimal payAmt, string pwd, string[] otherParameters)
        {
            return base.Channel.ICRMSaveCardPay(cardId, payDate, voucherNo, cashierNo, payAmt, pwd, otherParameters);
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditSaveCardInfo(string columnsNames, string columnsValues, string cardID)
        {
            return base.Channel.EditSaveCardInfo(columnsNames, columnsValues, cardID);
        }

        public string[] GetChargePlan()
        {
            return base.Channel.GetChargePlan();
        }

        public Tiger.MiddleWare.Models.W82RetMsg SaveCardCharge(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo)
        {
            return base.Channel.SaveCardCharge(operID, cardID, addAmount, realAmount, ResidualAmount, branchNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg GetSaveCardSaleFlow(out Tiger.MiddleWare.Models.W82SaveCardSaleFlow[] saleflows, string cardID)
        {
            return base.Channel.GetSaveCardSaleFlow(out saleflows, cardID);
        }

        public Tiger.MiddleWare.Models.W82NewRetMsg SaveCardEditVipCardIntegral(string custID, string flowNo, string cardID, decimal integral)
        {
            return base.Channel.SaveCardEditVipCardIntegral(custID, flowNo, cardID, integral);
        }

        public Tiger.MiddleWare.Models.W82BranchStock GetBranchStock(string item_no)
        {
            return base.Channel.GetBranchStock(item_no);
        }

        public Tiger.MiddleWare.Models.W82BranchStock[] GetBranchStocks()
        {
            return base.Channel.GetBranchStocks();
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditClassInfo(string classNo, string newClassName)
        {
            return base.Channel.EditClassInfo(classNo, newClassName);
        }

        public Tiger.MiddleWare.Models.W82RetMsg DeleteClassInfo(string classNo)
        {
            return base.Channel.DeleteClassInfo(classNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertClassInfo(string classNo, string className)
        {
            return base.Channel.InsertClassInfo(classNo, className);
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditBrandInfo(string brandNo, string newBrandName)
        {
            return base.Channel.EditBrandInfo(brandNo, newBrandName);
        }

        public Tiger.MiddleWare.Models.W82RetMsg DeleteBrandInfo(string brandNo)
        {
            return base.Channel.DeleteBrandInfo(brandNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertBrandInfo(string brandNo, string brandName)
        {
            return base.Channel.InsertBrandInfo(brandNo, brandName);
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditUnitInfo(string unitNo, string newUnitName)
        {
            return base.Channel.EditUnitInfo(unitNo, newUnitName);
        }

        public Tiger.MiddleWare.Models.W82RetMsg DeleteUnitInfo(string unitNo)
        {
            return base.Channel.DeleteUnitInfo(unitNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertUnitInfo(string unitNo, string unitName)
        {
            return base.Channel.InsertUnitInfo(unitNo, unitName);
        }

        public Tiger.MiddleWare.Models.W82RetMsg EditSupInfo(string[] editColumns, Tiger.MiddleWare.Models.W82HLSupInfo newSupInfo)
        {
            return base.Channel.EditSupInfo(editColumns, newSupInfo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg DeleteSupInfo(string supNo)
        {
            return base.Channel.DeleteSupInfo(supNo);
        }

        public Tiger.MiddleWare.Models.W82RetMsg InsertSupInfo(Tiger.MiddleWare.Models.W82HLSupInfo supInfo)
        {
            return base.Channel.InsertSupInfo(supInfo);
        }
    }
}
