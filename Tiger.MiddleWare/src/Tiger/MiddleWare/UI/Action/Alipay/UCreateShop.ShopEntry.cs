/*
 * A Windows Forms control that sends one of three Alipay requests, chosen by the text of cmdPath,
 * and writes the outcome into lblReturnMessage. Delay blocks its calling thread for the given
 * milliseconds and then runs OnLoadData through Invoke, so the controls are read and written on
 * the thread that owns them. Cases 2 and 3 build a string dictionary from the form fields and pass
 * it to the shared AlipayConfigGlobals.Client, while case 1 uses its own
 * AlipayEbppInvoiceAppService.
 */
using Tiger.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UCreateShop : UserControl
    {
        public UCreateShop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches OnLoadData's signature so that method can be handed to Control.Invoke.
        /// </summary>
        private delegate void OnLoadDataHandler();

        /// <summary>
        /// Thread.Sleep blocks whichever thread calls this, so calling it on the UI thread freezes
        /// the form for ms milliseconds before the request is sent.
        /// </summary>
        private void Delay(int ms)
        {
            System.Threading.Thread.Sleep(ms);
            OnLoadDataHandler invoker = new OnLoadDataHandler(this.OnLoadData);
            // Invoke needs a window handle, so when the control is not on a form or its handle is
            // not yet created, the request is skipped without any message.
            if (this.FindForm() != null && this.IsHandleCreated)
                this.Invoke(invoker);
        }

        private void OnLoadData()
        {
            // Nothing is sent when the path text is empty. "1", "2" and "3" each pick a request,
            // and any other value does nothing.
            if(this.cmdPath.Text.ToString()==string.Empty)
            {
                return;
            }
            switch (this.cmdPath.Text.ToString())
            {
                case "1":
                    // Case 1 has no try/catch, so an exception from the service reaches the Invoke
                    // call in Delay.
                    AlipayEbppInvoiceAppService service = new AlipayEbppInvoiceAppService();
                    service.SetUid(this.textBoxUid.Text);
                    service.SetAuthToken(this.txtToKen.Text);
                    //14.根据授权码获取旅行行程单详情
                    string json = service.GetTripInvoice(this.txtOpen.Text);
                    this.lblReturnMessage.Text = json;
                    break;
                case "2":
                    try
                    {
                        Dictionary<string, string> DicParameters = new Dictionary<string, string>();
                        DicParameters.Add("op_role", "ISV");
                        DicParameters.Add("account_name", this.txtName.Text);
                        DicParameters.Add("cert_no", this.mtxtCardNo.Text);
                        DicParameters.Add("card_type", Integer.Cstr(this.cboCardType.SelectedValue));
                        DicParameters.Add("mobile", this.mtxtMobile.Text);
                        DicParameters.Add("shop_type", "1");
                        DicParameters.Add("card_no", this.mtxtCardNoBank.Text);
                        // With no bank selected, bank_code is sent as an empty string instead of
                        // throwing.
                        DicParameters.Add("bank_code", this.cboCardBank.SelectedValue == null ? string.Empty : this.cboCardBank.SelectedValue.ToString());
                        // A new GUID on each call means every submission, even a repeat of the
                        // same form, carries a different external_id.
                        DicParameters.Add("external_id", Guid.NewGuid().ToString());
                        AlipayBossProdShopModifyResponse Response = AlipayConfigGlobals.Client.Execute(DicParameters);
                        // On error only SubMessage is shown; on success the raw Body is shown in
                        // parentheses after the success text.
                        if (Response.IsError)
                        {
                            this.lblReturnMessage.Text = Response.SubMessage;
                        }
                        else
                        {
                            this.lblReturnMessage.Text = "门店入驻成功(" + Response.Body + ")";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one raised inside Execute, becomes the label
                        // text instead of propagating.
                        this.lblReturnMessage.Text = ex.Message.ToString();
                    }
                    break;
                // Sends shop_type "2" and leaves out card_no and bank_code, unlike case 2.
                case "3":
                    try
                    {
                        Dictionary<string, string> DicParameters = new Dictionary<string, string>();
                        DicParameters.Add("op_role", "ISV");
                        DicParameters.Add("account_name", this.txtName.Text);
                        DicParameters.Add("cert_no", this.mtxtCardNo.Text);
                        // Unlike case 2, a null SelectedValue here throws a
                        // NullReferenceException, which the catch below turns into the label text.
                        DicParameters.Add("card_type", this.cboCardType.SelectedValue.ToString());
                        DicParameters.Add("mobile", this.mtxtMobile.Text);
                        DicParameters.Add("shop_type", "2");
                        DicParameters.Add("external_id", Guid.NewGuid().ToString());
                        AlipayBossProdShopCreateResponse response = AlipayConfigGlobals.Client.Execute(DicParameters);
                        if (response.IsError)
                        {
                            this.lblReturnMessage.Text = response.SubMessage;
                        }
                        else
                        {
                            // The success text puts the response's AwVerifyCode first, then the
                            // raw Body in parentheses.
                            this.lblReturnMessage.Text = "提取码:" + response.AwVerifyCode + ",门店入驻成功(" + response.Body + ")";
                        }
                    }
                    catch (Exception ex)
                    {
                        this.lblReturnMessage.Text = ex.Message.ToString();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void uCreateShop_Load(object sender, EventArgs e)
        {
        }
    }
}
