namespace Tiger.MiddleWare.UI.ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IMiddleWare")]
    public interface IMiddleWare {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerPayRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/TigerPayRefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult TigerPayRefundOrder(string trandNo, string sheetNo, decimal amount, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerPayQueryRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/TigerPayQueryRefundOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult TigerPayQueryRefundOrder(string trandNo, string sheetNo, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SendVipNotice", ReplyAction="http://tempuri.org/IMiddleWare/SendVipNoticeResponse")]
        Tiger.MiddleWare.Models.W82RetMsg SendVipNotice(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SendVipNotice1", ReplyAction="http://tempuri.org/IMiddleWare/SendVipNotice1Response")]
        Tiger.MiddleWare.Models.W82RetMsg SendVipNotice1(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string other1, string other2, string other3, string otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/YunPaySubmitPartialOrdery", ReplyAction="http://tempuri.org/IMiddleWare/YunPaySubmitPartialOrderyResponse")]
        Tiger.Alipay.Trade.W82PartialOrderResult YunPaySubmitPartialOrdery(string sheetNo, string subject, decimal amount, string branchNo, string terminalID, string payTime, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/YunPaySubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/YunPaySubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult YunPaySubmitOrderAndPay(string sheetNO, string subject, decimal sheetAmt, string userBarCode, string branchNo, string terminalID, string payTime, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/YunPayQueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/YunPayQueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult YunPayQueryOrder(string sheetNo, string payTime, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/YunPayCancelOrder", ReplyAction="http://tempuri.org/IMiddleWare/YunPayCancelOrderResponse")]
        Tiger.Alipay.Trade.W82CancelResult YunPayCancelOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/YunPayRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/YunPayRefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult YunPayRefundOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerSoftdog", ReplyAction="http://tempuri.org/IMiddleWare/TigerSoftdogResponse")]
        string TigerSoftdog(int codeLength, string codes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetItemPluInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetItemPluInfoResponse")]
        string GetItemPluInfo(string itemno, string parameter, string itemsubno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SetItemPluInfo", ReplyAction="http://tempuri.org/IMiddleWare/SetItemPluInfoResponse")]
        string SetItemPluInfo(string itemno, string parameter, string itemsubno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/OrderApprove", ReplyAction="http://tempuri.org/IMiddleWare/OrderApproveResponse")]
        Tiger.MiddleWare.Models.W82RetMsg OrderApprove(string branchNo, string orderNo, string other);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/CheckFilesInfo", ReplyAction="http://tempuri.org/IMiddleWare/CheckFilesInfoResponse")]
        string CheckFilesInfo(string content, string par1, string par2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetOtherAction", ReplyAction="http://tempuri.org/IMiddleWare/GetOtherActionResponse")]
        string GetOtherAction(string content, string par1, string par2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetImage", ReplyAction="http://tempuri.org/IMiddleWare/GetImageResponse")]
        Tiger.MiddleWare.Models.W82RetItemImageMsg GetImage(string type, string key, string par1, string par2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/JSBankPort", ReplyAction="http://tempuri.org/IMiddleWare/JSBankPortResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg JSBankPort(string type, string url, string data1, string data2, string data3, string data4, string data5, string encoding);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/_168CashierLogin", ReplyAction="http://tempuri.org/IMiddleWare/_168CashierLoginResponse")]
        Tiger.MiddleWare.UI.ServiceReference1._168Result_auth_info _168CashierLogin(string store_no, string secret, string par1, string par2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/_168GetVip", ReplyAction="http://tempuri.org/IMiddleWare/_168GetVipResponse")]
        Tiger.MiddleWare.UI.ServiceReference1._168Result_getvip_info _168GetVip(string branch_no, string auth_code, string barcode, string par1, string par2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/_168VipPay", ReplyAction="http://tempuri.org/IMiddleWare/_168VipPayResponse")]
        Tiger.MiddleWare.UI.ServiceReference1._168Result_vippay_info _168VipPay(string branch_no, string auth_code, string barcode, decimal amt, string order_no, string par1, string par2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SendInvoic", ReplyAction="http://tempuri.org/IMiddleWare/SendInvoicResponse")]
        Tiger.MiddleWare.Models.W82RetInvoic SendInvoic(string branch_no, string flow_no, decimal amount, string body, string par1, string par2, string par3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/MINOTOGetVipInfo", ReplyAction="http://tempuri.org/IMiddleWare/MINOTOGetVipInfoResponse")]
        Tiger.MiddleWare.Models.W82MINOTOVipInfo MINOTOGetVipInfo(string shopId, string mobile_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/MINOTOSaveVipInfo", ReplyAction="http://tempuri.org/IMiddleWare/MINOTOSaveVipInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg MINOTOSaveVipInfo(string cardNumber, string typeId, string typeName, string vipName, int vipSex, string vipBirthday, string mobileNo, string vipTel, string vipEmail, int grade, string vipZip, string vipAddress, string vipStartDate, string vipEndDate, int shopId, string branchNo, string branchName, string operId, string operName, string operDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/MINOTOSaveOrderInfo", ReplyAction="http://tempuri.org/IMiddleWare/MINOTOSaveOrderInfoResponse")]
        Tiger.MiddleWare.Models.W82MINOTOSavOrderInfo MINOTOSaveOrderInfo(string branch_no, string flow_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/MINOTOPay", ReplyAction="http://tempuri.org/IMiddleWare/MINOTOPayResponse")]
        Tiger.MiddleWare.Models.W82RetMsg MINOTOPay(string branch_no, string flow_no, string shop_id, string mobile_no, decimal sale_amt, string details, string other1, string other2, string other3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/MINOTOPayQuery", ReplyAction="http://tempuri.org/IMiddleWare/MINOTOPayQueryResponse")]
        Tiger.Alipay.Trade.W82QueryResult MINOTOPayQuery(string branch_no, string flow_no, string shop_id, string other1, string other2, string other3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerActionBackByte", ReplyAction="http://tempuri.org/IMiddleWare/TigerActionBackByteResponse")]
        byte[] TigerActionBackByte(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerActionBackJson", ReplyAction="http://tempuri.org/IMiddleWare/TigerActionBackJsonResponse")]
        string TigerActionBackJson(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerActionBackStr", ReplyAction="http://tempuri.org/IMiddleWare/TigerActionBackStrResponse")]
        string TigerActionBackStr(string type, string par1, string par2, string par3, string par4, string par5, string par6, string par7, byte[] par8, byte[] par9);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NaHuaSuanSubmitOrder", ReplyAction="http://tempuri.org/IMiddleWare/NaHuaSuanSubmitOrderResponse")]
        Tiger.Alipay.Trade.W82OrderResult NaHuaSuanSubmitOrder(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NaHuaSuanQueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/NaHuaSuanQueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult NaHuaSuanQueryOrder(string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NaHuaSuanRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/NaHuaSuanRefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult NaHuaSuanRefundOrder(string sheetNo, decimal orderAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NaHuaSuanCancelOrder", ReplyAction="http://tempuri.org/IMiddleWare/NaHuaSuanCancelOrderResponse")]
        Tiger.Alipay.Trade.W82CancelResult NaHuaSuanCancelOrder(string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NaHuaSuanSyncOrder", ReplyAction="http://tempuri.org/IMiddleWare/NaHuaSuanSyncOrderResponse")]
        Tiger.Alipay.Trade.W82OrderResult NaHuaSuanSyncOrder(string sheetNo, string vipMobile, string createTime, string payTime, decimal otherAmount, decimal nahuasuanAmount, decimal totalAmount, decimal payAmount, string itemString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UploadClasses", ReplyAction="http://tempuri.org/IMiddleWare/UploadClassesResponse")]
        Tiger.MiddleWare.Models.DCResult UploadClasses(Tiger.MiddleWare.Models.ClassRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UploadSuppliers", ReplyAction="http://tempuri.org/IMiddleWare/UploadSuppliersResponse")]
        Tiger.MiddleWare.Models.DCResult UploadSuppliers(Tiger.MiddleWare.Models.SupplierRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UploadItems", ReplyAction="http://tempuri.org/IMiddleWare/UploadItemsResponse")]
        Tiger.MiddleWare.Models.DCResult UploadItems(Tiger.MiddleWare.Models.ItemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UploadJxcflows", ReplyAction="http://tempuri.org/IMiddleWare/UploadJxcflowsResponse")]
        Tiger.MiddleWare.Models.DCResult UploadJxcflows(Tiger.MiddleWare.Models.JxcflowRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UploadUnapprovedJxcflows", ReplyAction="http://tempuri.org/IMiddleWare/UploadUnapprovedJxcflowsResponse")]
        Tiger.MiddleWare.Models.DCResult UploadUnapprovedJxcflows(Tiger.MiddleWare.Models.JxcflowUnapproveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UploadStock", ReplyAction="http://tempuri.org/IMiddleWare/UploadStockResponse")]
        Tiger.MiddleWare.Models.DCResult UploadStock(Tiger.MiddleWare.Models.StockRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetHMACMD5", ReplyAction="http://tempuri.org/IMiddleWare/GetHMACMD5Response")]
        Tiger.MiddleWare.Models.W82NewRetMsg GetHMACMD5(string key, string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat2SubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/Wechat2SubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult Wechat2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat3SubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/Wechat3SubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult Wechat3SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string itemInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/OKSubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/OKSubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult OKSubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/OKQueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/OKQueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult OKQueryOrder(string sheetNo, string trandNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1SubmitPartialOrdery", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1SubmitPartialOrderyResponse")]
        Tiger.Alipay.Trade.W82PartialOrderResult Wechat1SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat2SubmitPartialOrdery", ReplyAction="http://tempuri.org/IMiddleWare/Wechat2SubmitPartialOrderyResponse")]
        Tiger.Alipay.Trade.W82PartialOrderResult Wechat2SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string itemInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1RefundOrder2", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1RefundOrder2Response")]
        Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder2(string wechatTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal sheetAmount, decimal refundAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1QueryRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1QueryRefundOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult Wechat1QueryRefundOrder(string wechatRefundTrandNo, string wechatTrandNo, string tigerPaySheetNO, string tigerRefundSheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2RefundOrder2", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2RefundOrder2Response")]
        Tiger.Alipay.Trade.W82RefundResult Alipay2RefundOrder2(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal amount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2QueryRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2QueryRefundOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult Alipay2QueryRefundOrder(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetMiddleWareVersionNo", ReplyAction="http://tempuri.org/IMiddleWare/GetMiddleWareVersionNoResponse")]
        string GetMiddleWareVersionNo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/HwgzfPay", ReplyAction="http://tempuri.org/IMiddleWare/HwgzfPayResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg HwgzfPay(string url, string parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/CheckItemWeight", ReplyAction="http://tempuri.org/IMiddleWare/CheckItemWeightResponse")]
        Tiger.MiddleWare.Models.W82RetMsg CheckItemWeight(string itemNo, decimal weight, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NoCashierStoreEpcBindItemNo", ReplyAction="http://tempuri.org/IMiddleWare/NoCashierStoreEpcBindItemNoResponse")]
        Tiger.MiddleWare.Models.NoCashierStoreBindItemNoResultInfo NoCashierStoreEpcBindItemNo(string guid, string epc, string itemNo, int itemType, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NoCashierStoreGetItemOrPay", ReplyAction="http://tempuri.org/IMiddleWare/NoCashierStoreGetItemOrPayResponse")]
        Tiger.MiddleWare.Models.NoCashierStoreResultInfo NoCashierStoreGetItemOrPay(string guid, string epcs, int payType, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NoCashierStoreGetPayState", ReplyAction="http://tempuri.org/IMiddleWare/NoCashierStoreGetPayStateResponse")]
        Tiger.MiddleWare.Models.NoCashierStorePayResultInfo NoCashierStoreGetPayState(string guid, string tradeNo, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/NoCashierStoreLoginOut", ReplyAction="http://tempuri.org/IMiddleWare/NoCashierStoreLoginOutResponse")]
        Tiger.MiddleWare.Models.NoCashierStoreLoginOutResultInfo NoCashierStoreLoginOut(string branchNo, string posID, bool isLogin, string[] parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/CreateCertImage", ReplyAction="http://tempuri.org/IMiddleWare/CreateCertImageResponse")]
        Tiger.MiddleWare.Models.W82RetMsg CreateCertImage(string parameters, byte[] content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerPaySubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/TigerPaySubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult TigerPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string cashierNo, string terminalID, string itemString, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TigerPayQueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/TigerPayQueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult TigerPayQueryOrder(string trandNo, string sheetNo, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJCheckDKey", ReplyAction="http://tempuri.org/IMiddleWare/LJCheckDKeyResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJCheckDKey(string token, string userID, string userWriteID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJSubmitOrder", ReplyAction="http://tempuri.org/IMiddleWare/LJSubmitOrderResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJSubmitOrder(string token, string mobile, string checkID, string key, string summery, string items);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/JCGetVipCardID", ReplyAction="http://tempuri.org/IMiddleWare/JCGetVipCardIDResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg JCGetVipCardID(string cardIDorMobileNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/JCCardFlowInsert", ReplyAction="http://tempuri.org/IMiddleWare/JCCardFlowInsertResponse")]
        Tiger.MiddleWare.Models.W82RetMsg JCCardFlowInsert(string branchNo, string flowNo, string jCCardNo, string itemNo, string actionType, int operNumber, string itemNoChange, int changeNum, decimal changePrice, string operName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SelectDataManage", ReplyAction="http://tempuri.org/IMiddleWare/SelectDataManageResponse")]
        string[][] SelectDataManage(string sql);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DZQGetdzqCalc", ReplyAction="http://tempuri.org/IMiddleWare/DZQGetdzqCalcResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg DZQGetdzqCalc(string branchNo, string vipNo, string itemStr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DZQUsedzqCalc", ReplyAction="http://tempuri.org/IMiddleWare/DZQUsedzqCalcResponse")]
        Tiger.MiddleWare.Models.W82RetMsg DZQUsedzqCalc(string branchNo, string flowNo, string dzqNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DZQCreateCalc", ReplyAction="http://tempuri.org/IMiddleWare/DZQCreateCalcResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg DZQCreateCalc(string branchNo, string payString, string saleString, string vipNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardInfoOfJson", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardInfoOfJsonResponse")]
        string GetSaveCardInfoOfJson(string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SaveCardPayAndResult", ReplyAction="http://tempuri.org/IMiddleWare/SaveCardPayAndResultResponse")]
        string SaveCardPayAndResult(string accountId, string cardId, string payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd, bool isResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SaveCardChargeAndResult", ReplyAction="http://tempuri.org/IMiddleWare/SaveCardChargeAndResultResponse")]
        string SaveCardChargeAndResult(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo, bool isResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardInfoBySend", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardInfoBySendResponse")]
        string GetSaveCardInfoBySend(string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardInfoByEdit", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardInfoByEditResponse")]
        string GetSaveCardInfoByEdit(string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetCardSaleFlowOf20150410", ReplyAction="http://tempuri.org/IMiddleWare/GetCardSaleFlowOf20150410Response")]
        string GetCardSaleFlowOf20150410(string cardID, string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardAddMoneyFlowOf20150410", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardAddMoneyFlowOf20150410Response")]
        string GetSaveCardAddMoneyFlowOf20150410(string cardID, string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardReplaceLog20150410", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardReplaceLog20150410Response")]
        string GetSaveCardReplaceLog20150410(string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetW82NewSaveCardSaleFlow", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetW82NewSaveCardSaleFlowResponse")]
        Tiger.MiddleWare.Models.W82NewSaveCardSaleFlow TYFakeGetW82NewSaveCardSaleFlow();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetW82SaveCardAddMoneyFlow", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetW82SaveCardAddMoneyFlowResponse")]
        Tiger.MiddleWare.Models.W82SaveCardAddMoneyFlow TYFakeGetW82SaveCardAddMoneyFlow();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetW82ReplaceCardLog", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetW82ReplaceCardLogResponse")]
        Tiger.MiddleWare.Models.W82ReplaceCardLog TYFakeGetW82ReplaceCardLog();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeW82SaveCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeW82SaveCardInfoResponse")]
        Tiger.MiddleWare.Models.W82SaveCardInfo TYFakeW82SaveCardInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetNewRetMsg", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetNewRetMsgResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg TYFakeGetNewRetMsg();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetOnline", ReplyAction="http://tempuri.org/IMiddleWare/GetOnlineResponse")]
        byte[] GetOnline();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetItemPlu", ReplyAction="http://tempuri.org/IMiddleWare/GetItemPluResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg GetItemPlu(string guid, string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/BestPaySubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/BestPaySubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult BestPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/BestPayQueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/BestPayQueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult BestPayQueryOrder(string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/BestPayRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/BestPayRefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult BestPayRefundOrder(string sheetNo, decimal orderAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/BestPayReverseOrder", ReplyAction="http://tempuri.org/IMiddleWare/BestPayReverseOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult BestPayReverseOrder(string sheetNo, decimal orderAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UMPaySubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/UMPaySubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult UMPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UMPayQueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/UMPayQueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult UMPayQueryOrder(string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UMPayRefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/UMPayRefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult UMPayRefundOrder(string sheetNo, decimal orderAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UMPayReverseOrder", ReplyAction="http://tempuri.org/IMiddleWare/UMPayReverseOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult UMPayReverseOrder(string sheetNo, decimal orderAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UMPayGetOrderDetail", ReplyAction="http://tempuri.org/IMiddleWare/UMPayGetOrderDetailResponse")]
        Tiger.Alipay.Trade.W82RefundResult UMPayGetOrderDetail(string orderDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82TYBrandInfo TYFakeGetBrandInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetAllSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetAllSupInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetAllSupInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDeleteSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDeleteSupInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDeleteSupInfo(string supNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYUpdateSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYUpdateSupInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYUpdateSupInfo(string supNo, string[] editColumns, Tiger.MiddleWare.Models.W82HLSupInfo newSupInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetSupInfoResponse")]
        Tiger.MiddleWare.Models.W82HLSupInfo TYFakeGetSupInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetAllItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetAllItemInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetAllItemInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDeleteItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDeleteItemInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDeleteItemInfo(string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYUpdateItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYUpdateItemInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYUpdateItemInfo(string itemNo, string[] editColumns, Tiger.MiddleWare.Models.W82ItemInfo newItemInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetItemInfoResponse")]
        Tiger.MiddleWare.Models.W82ItemInfo TYFakeGetItemInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetAllItemSpecInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetAllItemSpecInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetAllItemSpecInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetItemSpecInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetItemSpecInfoResponse")]
        Tiger.MiddleWare.Models.W82TYSpecPriceInfo TYFakeGetItemSpecInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetAllItemStockInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetAllItemStockInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetAllItemStockInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetItemStockInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetItemStockInfoResponse")]
        Tiger.MiddleWare.Models.W82BranchStock TYFakeGetItemStockInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetAllCustInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetAllCustInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetAllCustInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDeleteCustInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDeleteCustInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDeleteCustInfo(string custNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYUpdateCustInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYUpdateCustInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYUpdateCustInfo(string custNo, string[] editColumns, Tiger.MiddleWare.Models.W82CustInfo newCustInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetCustInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetCustInfoResponse")]
        Tiger.MiddleWare.Models.W82CustInfo TYFakeGetCustInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetSaleflowsByOneFlow", ReplyAction="http://tempuri.org/IMiddleWare/TYGetSaleflowsByOneFlowResponse")]
        string TYGetSaleflowsByOneFlow(string branchNO, string flowNO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetSaleflow", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetSaleflowResponse")]
        Tiger.MiddleWare.Models.W82SaleFlow TYFakeGetSaleflow(string branchNO, string flowNO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/UpLoadMerchantSalePayflow", ReplyAction="http://tempuri.org/IMiddleWare/UpLoadMerchantSalePayflowResponse")]
        Tiger.MiddleWare.Models.W82RetMsg UpLoadMerchantSalePayflow(Tiger.MiddleWare.Models.W82ShopsSaleflow[] flows);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaleFlowOfFlowNo", ReplyAction="http://tempuri.org/IMiddleWare/GetSaleFlowOfFlowNoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg GetSaleFlowOfFlowNo(out Tiger.MiddleWare.Models.W82ItemSaleFlow[] saleflows, string flowNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetBaseSaleSheetByOne", ReplyAction="http://tempuri.org/IMiddleWare/TYGetBaseSaleSheetByOneResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetBaseSaleSheetByOne(out byte[] data, bool isCompress, string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetBaseSaleSheetByTwo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetBaseSaleSheetByTwoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetBaseSaleSheetByTwo(out string data, string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetBaseSaleSheetBySheetNo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetBaseSaleSheetBySheetNoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetBaseSaleSheetBySheetNo(out string data, string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetBaseSaleSheet", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetBaseSaleSheetResponse")]
        Tiger.MiddleWare.Models.W82CoSaleSheet TYFakeGetBaseSaleSheet();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYInsertBaseSaleSheetInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYInsertBaseSaleSheetInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYInsertBaseSaleSheetInfo(string sheetInfo, ref string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYInsertBaseSaleSheetByOne", ReplyAction="http://tempuri.org/IMiddleWare/TYInsertBaseSaleSheetByOneResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYInsertBaseSaleSheetByOne(string sheetInfo, ref string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJCashierLogin", ReplyAction="http://tempuri.org/IMiddleWare/LJCashierLoginResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJCashierLogin(string casherNo, string cashierPWD, ref string token);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJUserRegister", ReplyAction="http://tempuri.org/IMiddleWare/LJUserRegisterResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJUserRegister(string token, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJGerUserInfo", ReplyAction="http://tempuri.org/IMiddleWare/LJGerUserInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJGerUserInfo(string token, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJGetCheckID", ReplyAction="http://tempuri.org/IMiddleWare/LJGetCheckIDResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJGetCheckID(string token, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/LJCheckID", ReplyAction="http://tempuri.org/IMiddleWare/LJCheckIDResponse")]
        Tiger.MiddleWare.Models.W82RetMsg LJCheckID(string token, string mobile, string checkID, string userWriteID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1CancelOrder", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1CancelOrderResponse")]
        Tiger.Alipay.Trade.W82CancelResult Wechat1CancelOrder(string trandNo, string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1RefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1RefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder(string trandNo, string sheetNo, decimal amount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYLoginIn", ReplyAction="http://tempuri.org/IMiddleWare/ZYLoginInResponse")]
        Tiger.MiddleWare.Models.W82ZYLoginUser ZYLoginIn(string branchNo, string terminalNo, string verData, string shopData, string timeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYLoginOut", ReplyAction="http://tempuri.org/IMiddleWare/ZYLoginOutResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYLoginOut(string branchNo, string terminalNo, string verData, string shopData, string timeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYSubmitTrade", ReplyAction="http://tempuri.org/IMiddleWare/ZYSubmitTradeResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYSubmitTrade(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYRegeditUser", ReplyAction="http://tempuri.org/IMiddleWare/ZYRegeditUserResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYRegeditUser(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData, string serviceData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYGetEUserInfo", ReplyAction="http://tempuri.org/IMiddleWare/ZYGetEUserInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYGetEUserInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYResCustomerPwd", ReplyAction="http://tempuri.org/IMiddleWare/ZYResCustomerPwdResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYResCustomerPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYSubmitReturnRecord", ReplyAction="http://tempuri.org/IMiddleWare/ZYSubmitReturnRecordResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYSubmitReturnRecord(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string proofData, string addressData, string cartData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYChangeCasherPwd", ReplyAction="http://tempuri.org/IMiddleWare/ZYChangeCasherPwdResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYChangeCasherPwd(string branchNo, string terminalNo, string verData, string shopData, string timeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYAddOrModifyCasherInfo", ReplyAction="http://tempuri.org/IMiddleWare/ZYAddOrModifyCasherInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYAddOrModifyCasherInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYAddStorageInfo", ReplyAction="http://tempuri.org/IMiddleWare/ZYAddStorageInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYAddStorageInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYAddGoodsStocksInfo", ReplyAction="http://tempuri.org/IMiddleWare/ZYAddGoodsStocksInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ZYAddGoodsStocksInfo(string branchNo, string terminalNo, string verData, string shopData, string timeData, string cartData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ZYReturnCalculator", ReplyAction="http://tempuri.org/IMiddleWare/ZYReturnCalculatorResponse")]
        Tiger.MiddleWare.Models.CalculatorReturnOrderInfo ZYReturnCalculator(string branchNo, string terminalNo, string verData, string shopData, string timeData, string userData, string cardData, string addressData, string cartData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetItemInOutFlowOfSup", ReplyAction="http://tempuri.org/IMiddleWare/GetItemInOutFlowOfSupResponse")]
        Tiger.MiddleWare.Models.W82SupItemInOutFlow[] GetItemInOutFlowOfSup(string supNo, System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetItemInfoResponse")]
        Tiger.MiddleWare.Models.W82ItemInfo[] GetItemInfo(int itemIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetItemImage", ReplyAction="http://tempuri.org/IMiddleWare/GetItemImageResponse")]
        Tiger.MiddleWare.Models.W82RetItemImageMsg GetItemImage(string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertCoBigBuySheet", ReplyAction="http://tempuri.org/IMiddleWare/InsertCoBigBuySheetResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertCoBigBuySheet(Tiger.MiddleWare.Models.W82CoBigBuySheet sheet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetCoBigBuySheetByOne", ReplyAction="http://tempuri.org/IMiddleWare/GetCoBigBuySheetByOneResponse")]
        Tiger.MiddleWare.Models.W82RetMsg GetCoBigBuySheetByOne(out byte[] data, bool isCompress, string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetParameterInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetParameterInfoResponse")]
        Tiger.MiddleWare.Models.W82ParameterInfo[] GetParameterInfo(int type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetVIPInfoOfFile", ReplyAction="http://tempuri.org/IMiddleWare/GetVIPInfoOfFileResponse")]
        byte[] GetVIPInfoOfFile(string operDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetALLClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetALLClassInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetALLClassInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDeleteClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDeleteClassInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDeleteClassInfo(string classNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYUpdateClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYUpdateClassInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYUpdateClassInfo(string classNo, string[] editColumns, Tiger.MiddleWare.Models.W82TYClassInfo newClassInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetClassInfoResponse")]
        Tiger.MiddleWare.Models.W82TYClassInfo TYFakeGetClassInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetALLUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetALLUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetALLUnitInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDeleteUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDeleteUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDeleteUnitInfo(string unitNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYUpdateUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYUpdateUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYUpdateUnitInfo(string unitNo, string[] editColumns, Tiger.MiddleWare.Models.W82TYUnitInfo newUnitInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYFakeGetUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYFakeGetUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82TYUnitInfo TYFakeGetUnitInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetAllBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetAllBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetAllBrandInfo(out byte[] data, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDeleteBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDeleteBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDeleteBrandInfo(string brandNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYUpdateBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYUpdateBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYUpdateBrandInfo(string brandNo, string[] editColumns, Tiger.MiddleWare.Models.W82TYBrandInfo newBrandInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditItemInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditItemInfo(string[] editColumns, Tiger.MiddleWare.Models.W82ItemInfo newItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/InsertItemInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertItemInfo(Tiger.MiddleWare.Models.W82ItemInfo itemInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertItemInfos", ReplyAction="http://tempuri.org/IMiddleWare/InsertItemInfosResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertItemInfos(Tiger.MiddleWare.Models.W82ItemInfo[] itemInfos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DeleteItemInfo", ReplyAction="http://tempuri.org/IMiddleWare/DeleteItemInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg DeleteItemInfo(string itemNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertInOrderInfo", ReplyAction="http://tempuri.org/IMiddleWare/InsertInOrderInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertInOrderInfo(Tiger.MiddleWare.Models.W82ReturnOrderInfo inStockOrderInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetBranchSaleFlows", ReplyAction="http://tempuri.org/IMiddleWare/GetBranchSaleFlowsResponse")]
        Tiger.MiddleWare.Models.W82SaleFlow[] GetBranchSaleFlows(decimal comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetBranchPayFlows", ReplyAction="http://tempuri.org/IMiddleWare/GetBranchPayFlowsResponse")]
        Tiger.MiddleWare.Models.W82PayFlow[] GetBranchPayFlows(decimal comNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetInStockOrders", ReplyAction="http://tempuri.org/IMiddleWare/GetInStockOrdersResponse")]
        Tiger.MiddleWare.Models.W82InOrderInfo[] GetInStockOrders(System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetReturnOrders", ReplyAction="http://tempuri.org/IMiddleWare/GetReturnOrdersResponse")]
        Tiger.MiddleWare.Models.W82ReturnOrderInfo[] GetReturnOrders(System.DateTime startDate, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetVipCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetVipCardInfoResponse")]
        Tiger.MiddleWare.Models.W82SaveCardInfo GetVipCardInfo(string cardId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetOneVipCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetOneVipCardInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetOneVipCardInfo(out Tiger.MiddleWare.Models.W82PublicVipInfo vipInfo, string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYGetVipCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYGetVipCardInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYGetVipCardInfo(out byte[] data, string where, bool isCompress, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYInsertIntoVipCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYInsertIntoVipCardInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYInsertIntoVipCardInfo(Tiger.MiddleWare.Models.W82PublicVipInfo vipInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/TYDatetimeInsertIntoVipCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/TYDatetimeInsertIntoVipCardInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg TYDatetimeInsertIntoVipCardInfo(string cardID, string typeID, string vipName, string sex, string birthday, string vip_idno, string mobileNo, string startDate, string endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditVipCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditVipCardInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditVipCardInfo(string[] eidtColumns, Tiger.MiddleWare.Models.W82PublicVipInfo newCardInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/VipLogin", ReplyAction="http://tempuri.org/IMiddleWare/VipLoginResponse")]
        Tiger.MiddleWare.Models.W82RetMsg VipLogin(string cardId, string passWord, int pwdType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/VipIntegralPay", ReplyAction="http://tempuri.org/IMiddleWare/VipIntegralPayResponse")]
        Tiger.MiddleWare.Models.W82RetMsg VipIntegralPay(string accountID, string cardID, string voucherNo, System.DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetVipCardPayFlow", ReplyAction="http://tempuri.org/IMiddleWare/GetVipCardPayFlowResponse")]
        Tiger.MiddleWare.Models.W82RetMsg GetVipCardPayFlow(out Tiger.MiddleWare.Models.W82VipCardPayFlow[] payflows, string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/VipIntegralPay2", ReplyAction="http://tempuri.org/IMiddleWare/VipIntegralPay2Response")]
        Tiger.MiddleWare.Models.W82RetMsg VipIntegralPay2(string accountID, string cardID, string voucherNo, System.DateTime payDate, string branchNo, string posID, decimal payInt, decimal payAmount, string operID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetOptionInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetOptionInfoResponse")]
        string GetOptionInfo(string systemId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/SubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult SubmitOrderAndPay(string orderID, string title, decimal amount, string orderDesc, int payType, string userBarcode, string branchNo, string terminalID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SubmitPartialOrder", ReplyAction="http://tempuri.org/IMiddleWare/SubmitPartialOrderResponse")]
        Tiger.Alipay.Trade.W82PartialOrderResult SubmitPartialOrder(string orderID, string title, decimal amount, string orderDesc, string branchNo, string terminalID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/QueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/QueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult QueryOrder(string orderid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/CancelOrder", ReplyAction="http://tempuri.org/IMiddleWare/CancelOrderResponse")]
        Tiger.Alipay.Trade.W82CancelResult CancelOrder(string orderid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/RefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/RefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult RefundOrder(string srcOrderid, decimal amount, string refundReason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2SubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2SubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult Alipay2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2SubmitPartialOrder", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2SubmitPartialOrderResponse")]
        Tiger.Alipay.Trade.W82PartialOrderResult Alipay2SubmitPartialOrder(string sheetNo, string subject, decimal amount, string cashierNo, string branchNo, string terminalID, string itemString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2QueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2QueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult Alipay2QueryOrder(string sheet_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2CancelOrder", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2CancelOrderResponse")]
        Tiger.Alipay.Trade.W82CancelResult Alipay2CancelOrder(string orderid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Alipay2RefundOrder", ReplyAction="http://tempuri.org/IMiddleWare/Alipay2RefundOrderResponse")]
        Tiger.Alipay.Trade.W82RefundResult Alipay2RefundOrder(string trandNo, string sheetNo, decimal amount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1SubmitOrderAndPay", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1SubmitOrderAndPayResponse")]
        Tiger.Alipay.Trade.W82OrderResult Wechat1SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Wechat1QueryOrder", ReplyAction="http://tempuri.org/IMiddleWare/Wechat1QueryOrderResponse")]
        Tiger.Alipay.Trade.W82QueryResult Wechat1QueryOrder(string trandNo, string sheetNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/Test", ReplyAction="http://tempuri.org/IMiddleWare/TestResponse")]
        void Test();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GenerateCsvBySql", ReplyAction="http://tempuri.org/IMiddleWare/GenerateCsvBySqlResponse")]
        byte[] GenerateCsvBySql(string sql, string key, int cacheMinutes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SendSms", ReplyAction="http://tempuri.org/IMiddleWare/SendSmsResponse")]
        Tiger.MiddleWare.Models.W82RetMsg SendSms(string branchNo, string terminalNo, string mobileNo, string sms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SendSmsOfDate", ReplyAction="http://tempuri.org/IMiddleWare/SendSmsOfDateResponse")]
        Tiger.MiddleWare.Models.W82RetMsg SendSmsOfDate(string branchNo, string terminalNo, string mobileNo, string date, string time, string sms);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/PayOrTopUP", ReplyAction="http://tempuri.org/IMiddleWare/PayOrTopUPResponse")]
        Tiger.MiddleWare.Models.W82RetMsg PayOrTopUP(string branchNo, string terminalNo, string trans_no, string lqb_pass, string cardId, string remark, decimal amount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ModifyPayPassWord", ReplyAction="http://tempuri.org/IMiddleWare/ModifyPayPassWordResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ModifyPayPassWord(string branchNo, string terminalNo, string cardId, string oldPwd, string newPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetCardInfoResponse")]
        Tiger.MiddleWare.Models.W82Cardinfo GetCardInfo(string branchNo, string terminalNo, string cardId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetRandPrize", ReplyAction="http://tempuri.org/IMiddleWare/GetRandPrizeResponse")]
        long GetRandPrize(ref string errorMsg, string branchNo, string flowNo, decimal amount, string vipType, decimal payAmount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardInfoResponse")]
        Tiger.MiddleWare.Models.W82SaveCardInfo GetSaveCardInfo(string cardId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SaveCardPay", ReplyAction="http://tempuri.org/IMiddleWare/SaveCardPayResponse")]
        Tiger.MiddleWare.Models.W82RetMsg SaveCardPay(string accountId, string cardId, System.DateTime payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/ICRMSaveCardPay", ReplyAction="http://tempuri.org/IMiddleWare/ICRMSaveCardPayResponse")]
        Tiger.MiddleWare.Models.W82RetMsg ICRMSaveCardPay(string cardId, string payDate, string voucherNo, string cashierNo, decimal payAmt, string pwd, string[] otherParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditSaveCardInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditSaveCardInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditSaveCardInfo(string columnsNames, string columnsValues, string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetChargePlan", ReplyAction="http://tempuri.org/IMiddleWare/GetChargePlanResponse")]
        string[] GetChargePlan();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SaveCardCharge", ReplyAction="http://tempuri.org/IMiddleWare/SaveCardChargeResponse")]
        Tiger.MiddleWare.Models.W82RetMsg SaveCardCharge(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetSaveCardSaleFlow", ReplyAction="http://tempuri.org/IMiddleWare/GetSaveCardSaleFlowResponse")]
        Tiger.MiddleWare.Models.W82RetMsg GetSaveCardSaleFlow(out Tiger.MiddleWare.Models.W82SaveCardSaleFlow[] saleflows, string cardID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/SaveCardEditVipCardIntegral", ReplyAction="http://tempuri.org/IMiddleWare/SaveCardEditVipCardIntegralResponse")]
        Tiger.MiddleWare.Models.W82NewRetMsg SaveCardEditVipCardIntegral(string custID, string flowNo, string cardID, decimal integral);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetBranchStock", ReplyAction="http://tempuri.org/IMiddleWare/GetBranchStockResponse")]
        Tiger.MiddleWare.Models.W82BranchStock GetBranchStock(string item_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/GetBranchStocks", ReplyAction="http://tempuri.org/IMiddleWare/GetBranchStocksResponse")]
        Tiger.MiddleWare.Models.W82BranchStock[] GetBranchStocks();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditClassInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditClassInfo(string classNo, string newClassName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DeleteClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/DeleteClassInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg DeleteClassInfo(string classNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertClassInfo", ReplyAction="http://tempuri.org/IMiddleWare/InsertClassInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertClassInfo(string classNo, string className);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditBrandInfo(string brandNo, string newBrandName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DeleteBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/DeleteBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg DeleteBrandInfo(string brandNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertBrandInfo", ReplyAction="http://tempuri.org/IMiddleWare/InsertBrandInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertBrandInfo(string brandNo, string brandName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditUnitInfo(string unitNo, string newUnitName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DeleteUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/DeleteUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg DeleteUnitInfo(string unitNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertUnitInfo", ReplyAction="http://tempuri.org/IMiddleWare/InsertUnitInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertUnitInfo(string unitNo, string unitName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/EditSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/EditSupInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg EditSupInfo(string[] editColumns, Tiger.MiddleWare.Models.W82HLSupInfo newSupInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/DeleteSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/DeleteSupInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg DeleteSupInfo(string supNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMiddleWare/InsertSupInfo", ReplyAction="http://tempuri.org/IMiddleWare/InsertSupInfoResponse")]
        Tiger.MiddleWare.Models.W82RetMsg InsertSupInfo(Tiger.MiddleWare.Models.W82HLSupInfo supInfo);
    }
}
