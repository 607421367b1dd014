using System.IO;
using System.ServiceModel;

using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 手机APP/OMC终端的REST服务契约（/App/），由 ObmeNiaService 实现。
    /// Every operation here is one that ObmeNiaService marks with a [WebInvoke]/[WebGet] template; the
    /// templates themselves stay on the implementing methods, which WCF reads as operation behaviours.
    /// </summary>
    [ServiceContract]
    public interface IObmeNia
    {
        [OperationContract]
        string TigerActionBackJson(Stream stream);
        [OperationContract]
        string TigerActionBackStr(Stream stream);
        [OperationContract]
        W82NewRetMsg GetMonitoerData(Stream stream);

        [OperationContract]
        Stream GenerateCsvBySql(Stream stream);

        [OperationContract]
        string ObmeNiaPay(Stream stream);

        [OperationContract]
        string ObmeNiaQuery(Stream stream);

        [OperationContract]
        string ObmeNiaRefundQuery(Stream stream);
        [OperationContract]
        string ObmeNiaGetVipInfo(Stream stream);
        [OperationContract]
        string ObmeNiaEnableVipInfo(Stream stream);
        [OperationContract]
        string ObmeNiaGetSaveCardInfo(Stream stream);
        [OperationContract]
        string ObmeNiaGetItemBags(Stream stream);

        [OperationContract]
        string ObmeNiaGetItem(Stream stream);
        [OperationContract]
        string ObmeNiaGetItemPrice(Stream stream);
        [OperationContract]
        string ObmeNiaReGetItemPrice(Stream stream);

        [OperationContract]
        string ObmeNiaInit(Stream stream);
        [OperationContract]
        string ObmeNiaAddPayFlow(Stream stream);
        [OperationContract]
        string ObmeNiaSmileInit(Stream stream);
        [OperationContract]
        string ObmeNiaGetPaymentDesc(Stream stream);
        [OperationContract]
        string ObmeNiaWechatfaceInit(Stream stream);
        [OperationContract]
        string ObmeNiaGetMiddleWareVersion(Stream stream);
        [OperationContract]
        string ObmeNiaWechatfaceReport(Stream stream);
        [OperationContract]
        string ObmeNiaGetOrderDetails(Stream stream);

        [OperationContract]
        string ObmeNiaGetLoginUser(Stream stream);
        [OperationContract]
        string ObmeNiaGetBanner(Stream stream);
        [OperationContract]
        string ObmeNiaGetIsCheckItem(Stream stream);
        [OperationContract]
        string GetNewPackageInfo(Stream stream);
        [OperationContract]
        Stream GetNewPackageContent(string packageGuid);
        [OperationContract]
        void ObmeNiaWriteErrLog(Stream stream);
        [OperationContract]
        string ObmeNiaSheetEdit(Stream stream);
        [OperationContract]
        string ObmeNiaSheetApprove(Stream stream);

        [OperationContract]
        void ObmeNiaUploadLog(Stream stream);
        [OperationContract]
        string AppExecute(Stream stream);
        [OperationContract]
        string OMCGetRegisterInfo();
        [OperationContract]
        string OMCVerifyRegisterInfo(string identity);
        [OperationContract]
        string OMCGetOption(string option_key);
        [OperationContract]
        string OMCGetTemplate(int com_no);
        [OperationContract]
        string GetTemplateByScreenNo(string screen_no);
        [OperationContract]
        string GetDatabaseConnection();
        [OperationContract]
        string OMCDelTemplate(int com_no);
        [OperationContract]
        string OMCAddTemplate(string template_name, int template_type);

        [OperationContract]
        string get_omc_branch_info(string option_key);
        [OperationContract]
        string get_omc_purchase_order(string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_pay_way(string date_period, int top, string branch_no, string branch_list, string identity, string oper_id);
        [OperationContract]
        string get_omc_branch_sale(string date_period, int top, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_guest_total(string type, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_guest_hour_total(string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_guest_vip_compare_total(string type, string flag, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_yh_total(string type, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_ps_total(string type, string date_period, string branch_no, string branch_list, string identity);

        [OperationContract]
        Stream transfer_http(Stream stream);
        [OperationContract]
        TrasferResp get_transfer_http_result(string token);

        [OperationContract]
        bool OpenState();
        [OperationContract]
        string EditPayParameter(Stream stream);
        [OperationContract]
        string CheckState(Stream stream);

        [OperationContract]
        string OMCSetTemplate(Stream stream);
        [OperationContract]
        string OMCGetTemplates();
        [OperationContract]
        string OMCGetItems(int pageIndex, int pageSize, string sqlWhere);
        [OperationContract]
        string GetItemFulls(int pageIndex, int pageSize, string sqlWhere);
        [OperationContract]
        string OMCGetItemClass();
        [OperationContract]
        string OMCAddTmeplateItem(Stream stream);
        [OperationContract]
        string OMCGetTemplateProperty(string template_no);
        [OperationContract]
        string OMCGetBoothInfo(string screen_no);
        [OperationContract]
        string OMCGeImage(int image_no);
        [OperationContract]
        string OMCDelOption(string option_key);
        [OperationContract]
        string OMCSetOption(Stream stream);

        [OperationContract]
        string get_omc_ps_amount_total(string type, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_sale_amt_total(string type, string date_period, string branch_no, string branch_list, string identity, string oper_id);
        [OperationContract]
        string get_omc_vip_count(string type, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_sale_item_total(string type, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_sale_cls_total(string type, string date_period, string branch_no, string branch_list, string identity);
        [OperationContract]
        string get_omc_price_show(int template_no, int page, int pagesize, string branch_no, string display_spec_price, string identity);
        [OperationContract]
        string SendovoparkData(Stream stream);
        [OperationContract]
        byte[] IxdenexActionBackByte(Stream stream);

        [OperationContract]
        string ObmeNiaSheetQuery(Stream stream);
        [OperationContract]
        string ObmeNiaSheetDetailQuery(Stream stream);
        [OperationContract]
        string ObmeNiaSheetItemQuery(Stream stream);
        [OperationContract]
        string CheckOfflineDevice(Stream stream);
        [OperationContract]
        string GetOfflineDevice(Stream stream);
        [OperationContract]
        string AddOfflineDevice(Stream stream);
        [OperationContract]
        string DelOfflineDevice(Stream stream);
    }
}
