/*
 * A WinForms panel for trying payment calls against a middleware service whose address the user
 * types in: pay, query, reverse, refund and download of a reconciliation file. Each button handler
 * checks the text boxes, copies their values into private fields, and passes a lambda to the host
 * form's CreateThreadByBusiness. That lambda calls WCFClient.GetClient(url) and shows the result.
 * The lambdas capture this, so they read the fields when they run, not when they are queued.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Tiger.Utility;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.UI.ServiceReference1;
using Tiger.Alipay.Trade;
using W82OrderResult = Tiger.Alipay.Trade.W82OrderResult;

namespace Tiger.MiddleWare.UI.OpenedFunctionCheck
{
    public class UUMPay : UserControl
    {
        /// <summary>
        /// Written by the click handlers just before work is queued and read by the queued lambdas,
        /// so the handler always assigns them before calling CreateThreadByBusiness.
        /// </summary>
        private string SheetNo;
        private string Subject;
        private decimal Amount;
        private string BarCode;
        private string BranchNo;
        private string PosID;
        private string ServiceUrl;

        private IContainer components = null;
        private Label label19;
        private Label label18;
        private TextBox tb_url;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label9;
        private Label label8;
        private Label label7;
        private TextBox tb_sheetNo;
        private Label label6;
        private Label label5;
        private Label label1;
        private Label label10;
        private Label label11;
        private TextBox tb_posid;
        private TextBox tb_branchNo;
        private Button btn_refund;
        private Button btn_cancelOrder;
        private Button btn_query;
        private Button btn_pay;
        private TextBox tb_useBarCode;
        private Label label4;
        private TextBox tb_amount;
        private Label label3;
        private TextBox tb_subject;
        private Label label2;
        private Label label20;
        private Button btn_download;
        private Label label21;
        private DateTimePicker dt_datetime;
        private Label label22;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public UUMPay()
        {
            InitializeComponent();
            // Builds a default order number: "HR" + eight-digit date + "01" + Random.Next(0, 999).
            // The upper bound is exclusive, so the suffix is 0 to 998 and is not zero-padded,
            // giving 13 to 15 characters.
            this.tb_sheetNo.Text = "HR" + DateTime.Now.ToString("yyyyMMdd") + "01" + new Random().Next(0, 999);
            // Prefills the service address from the "Wgw82Url" system option, passing an empty
            // string as the fallback.
            this.tb_url.Text = GlobalHelper._Global.GetSysOptionValue("Wgw82Url", "");
        }
        /// <summary>
        /// Runs the checks shared by pay, query, reverse and refund in this order: URL, branch,
        /// terminal, order number. It stops at the first empty box and shows its message.
        /// IsNullOrEmpty lets whitespace-only text through.
        /// </summary>
        private bool ParameterValide()
        {
            if (string.IsNullOrEmpty(this.tb_url.Text))
            {
                MessageBox.Show("请输入接口地址");
                return false;
            }
            if (string.IsNullOrEmpty(this.tb_branchNo.Text))
            {
                MessageBox.Show("请输入门店编号和终端编号");
                return false;
            }
            if (string.IsNullOrEmpty(this.tb_posid.Text))
            {
                MessageBox.Show("请输入门店编号和终端编号");
                return false;
            }
            if (string.IsNullOrEmpty(this.tb_sheetNo.Text))
            {
                MessageBox.Show("请输入订单号");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Pay needs everything ParameterValide checks, plus a payment code, a subject and an
        /// amount.
        /// </summary>
        private void btn_pay_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ParameterValide() == false)
                {
                    return;
                }
                if (string.IsNullOrEmpty(this.tb_useBarCode.Text))
                {
                    MessageBox.Show("请输入支付码、订单标题和订单金额");
                    return;
                }
                if (string.IsNullOrEmpty(this.tb_subject.Text))
                {
                    MessageBox.Show("请输入支付码、订单标题和订单金额");
                    return;
                }
                if (string.IsNullOrEmpty(this.tb_amount.Text))
                {
                    MessageBox.Show("请输入支付码、订单标题和订单金额");
                    return;
                }
                // TryParse writes straight into the Amount field using the current culture. On
                // failure the field becomes 0, but the handler returns before anything is queued.
                if (decimal.TryParse(this.tb_amount.Text, out Amount) == false)
                {
                    MessageBox.Show("请输入正确的订单金额");
                    return;
                }
                SheetNo = this.tb_sheetNo.Text;
                Subject = this.tb_subject.Text;
                BarCode = this.tb_useBarCode.Text;
                BranchNo = this.tb_branchNo.Text;
                PosID = this.tb_posid.Text;
                // The as cast yields null if the control is not hosted on a FrmNewBase, so the
                // next call then throws NullReferenceException, which the catch below reports.
                ServiceUrl = this.tb_url.Text;
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler((a, c) =>
                {
                    W82OrderResult result = WCFClient.GetClient(ServiceUrl).UMPaySubmitOrderAndPay(this.SheetNo, Subject, Amount, 0, BarCode, "", BranchNo, PosID, "");
                    // Shows State, TradeNO and the whole result serialized to JSON, separated by
                    // carriage returns.
                    MessageBox.Show("状态：" + result.State + "\r流水号：" + result.TradeNO + "\r消息：" + JsonTools.JavaObjectToJson(result));
                }), null);
            }
            catch (Exception ex)
            {
                // This catch covers validation and queuing; whether exceptions thrown inside the
                // lambda reach it depends on how CreateThreadByBusiness runs the lambda.
                MessageBox.Show("下单并支付出错:" + ex.ToString());
            }
        }
        /// <summary>
        /// Query needs only the common fields; subject, amount and payment code are ignored.
        /// </summary>
        private void btn_query_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ParameterValide() == false)
                {
                    return;
                }
                else
                {
                    SheetNo = this.tb_sheetNo.Text;
                }
                ServiceUrl = this.tb_url.Text;
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler((a, c) =>
                {
                    W82QueryResult result = WCFClient.GetClient(ServiceUrl).UMPayQueryOrder(SheetNo);
                    MessageBox.Show("状态：" + result.State + "\r流水号：" + result.TradeNO + "\r消息：" + JsonTools.JavaObjectToJson(result));
                }), null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询订单出错:" + ex.ToString());
            }
        }
        /// <summary>
        /// Reversal sends the original order number and amount. An empty amount box is not caught
        /// by ParameterValide but fails TryParse and gets the amount message.
        /// </summary>
        private void btn_cancelOrder_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ParameterValide() == false)
                {
                    return;
                }
                if (decimal.TryParse(this.tb_amount.Text, out Amount) == false)
                {
                    MessageBox.Show("请输入正确的订单金额");
                    return;
                }
                else
                {
                    SheetNo = this.tb_sheetNo.Text;
                }
                ServiceUrl = this.tb_url.Text;
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler((a, c) =>
                {
                    W82RefundResult result = WCFClient.GetClient(ServiceUrl).UMPayReverseOrder(SheetNo, Amount);
                    MessageBox.Show("状态：" + result.State + "\r消息：" + JsonTools.JavaObjectToJson(result));
                }), null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("撤销订单出错:" + ex.ToString());
            }
        }
        /// <summary>
        /// Same inputs and checks as reversal, but calls UMPayRefundOrder.
        /// </summary>
        private void btn_refund_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ParameterValide() == false)
                {
                    return;
                }
                if (decimal.TryParse(this.tb_amount.Text, out Amount) == false)
                {
                    MessageBox.Show("请输入正确的订单金额");
                    return;
                }
                else
                {
                    SheetNo = this.tb_sheetNo.Text;
                }
                ServiceUrl = this.tb_url.Text;
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler((a, c) =>
                {
                    W82RefundResult result = WCFClient.GetClient(ServiceUrl).UMPayRefundOrder(SheetNo, Amount);
                    MessageBox.Show("状态：" + result.State + "\r消息：" + JsonTools.JavaObjectToJson(result));
                }), null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("退款订单出错:" + ex.ToString());
            }
        }
        /// <summary>
        /// Skips ParameterValide, so only the URL and the picked date are used, and an empty URL is
        /// passed through as is.
        /// </summary>
        private void btn_download_Click(object sender, EventArgs e)
        {
            try
            {
                // The service receives the reconciliation day as an eight-digit yyyyMMdd string,
                // with no time part.
                var dateTime = this.dt_datetime.Value.ToString("yyyyMMdd");
                ServiceUrl = this.tb_url.Text;
                // Shared by both lambdas. The second handler reads what the first assigned, so it
                // relies on CreateThreadByBusiness running it after the first has finished.
                W82RefundResult result = default(W82RefundResult);
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler((a, c) =>
                {
                    result = WCFClient.GetClient(ServiceUrl).UMPayGetOrderDetail(dateTime);
                }), new EventHandler((a, c) =>
                {
                    // State 1 counts as success. On success Desc holds the file content; otherwise
                    // it holds the error text that is shown.
                    if (result.State == 1)
                    {
                        if (string.IsNullOrEmpty(result.Desc))
                        {
                            MessageBox.Show("对账文件内容为空");
                            return;
                        }
                        var saveDialog = new SaveFileDialog();
                        saveDialog.Filter = "txt文件|.txt";
                        if (saveDialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        string msg = "";
                        // Encodes the content with Encoding.Default, the system code page on .NET
                        // Framework. On failure FileHelper.CreateFile returns false and puts the
                        // reason in msg.
                        if (!FileHelper.CreateFile(saveDialog.FileName, System.Text.Encoding.Default.GetBytes(result.Desc), ref msg))
                        {
                            MessageBox.Show(msg);
                        }
                    }
                    else
                    {
                        MessageBox.Show("失败:" + result.Desc);
                        return;
                    }
                }));
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载对账文件出错:" + ex.ToString());
            }
        }
        /// <summary>
        /// Lays out the labels, text boxes, date picker and five buttons, and wires each button's
        /// Click to its handler. It also sets the defaults: branch "00", terminal "01", amount
        /// "0.01" and a test subject. MaxLength limits only typed input; text set in code, such as
        /// the generated order number, is not cut.
        /// </summary>
        private void InitializeComponent()
        {
            this.label19 = new Label();
            this.label18 = new Label();
            this.tb_url = new TextBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label12 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.tb_sheetNo = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label1 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.tb_posid = new TextBox();
            this.tb_branchNo = new TextBox();
            this.btn_refund = new Button();
            this.btn_cancelOrder = new Button();
            this.btn_query = new Button();
            this.btn_pay = new Button();
            this.tb_useBarCode = new TextBox();
            this.label4 = new Label();
            this.tb_amount = new TextBox();
            this.label3 = new Label();
            this.tb_subject = new TextBox();
            this.label2 = new Label();
            this.label20 = new Label();
            this.btn_download = new Button();
            this.label21 = new Label();
            this.dt_datetime = new DateTimePicker();
            this.label22 = new Label();
            this.SuspendLayout();

            this.label19.AutoSize = true;
            this.label19.ForeColor = Color.Red;
            this.label19.Location = new Point(452, 19);
            this.label19.Name = "label19";
            this.label19.Size = new Size(89, 12);
            this.label19.TabIndex = 103;
            this.label19.Text = "*必填，服务地址";

            this.label18.AutoSize = true;
            this.label18.Location = new Point(83, 19);
            this.label18.Name = "label18";
            this.label18.Size = new Size(119, 12);
            this.label18.TabIndex = 102;
            this.label18.Text = "中间件服务接口地址：";

            this.tb_url.Location = new Point(203, 16);
            this.tb_url.MaxLength = 100;
            this.tb_url.Name = "tb_url";
            this.tb_url.Size = new Size(243, 21);
            this.tb_url.TabIndex = 101;

            this.label17.ForeColor = Color.Red;
            this.label17.Location = new Point(452, 181);
            this.label17.Name = "label17";
            this.label17.Size = new Size(89, 37);
            this.label17.TabIndex = 100;
            this.label17.Text = "*支付时必填，扫描顾客付款码";

            this.label16.AutoSize = true;
            this.label16.ForeColor = Color.Red;
            this.label16.Location = new Point(452, 181);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0, 12);
            this.label16.TabIndex = 99;

            this.label15.AutoSize = true;
            this.label15.ForeColor = Color.Red;
            this.label15.Location = new Point(452, 154);
            this.label15.Name = "label15";
            this.label15.Size = new Size(47, 12);
            this.label15.TabIndex = 98;
            this.label15.Text = "*单位元";

            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.Red;
            this.label14.Location = new Point(452, 127);
            this.label14.Name = "label14";
            this.label14.Size = new Size(83, 12);
            this.label14.TabIndex = 97;
            this.label14.Text = "*支付时必填";

            this.label13.AutoSize = true;
            this.label13.ForeColor = Color.Red;
            this.label13.Location = new Point(452, 100);
            this.label13.Name = "label13";
            this.label13.Size = new Size(89, 12);
            this.label13.TabIndex = 96;
            this.label13.Text = "*必填，订单号";

            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Red;
            this.label12.Location = new Point(452, 73);
            this.label12.Name = "label12";
            this.label12.Size = new Size(89, 12);
            this.label12.TabIndex = 95;
            this.label12.Text = "*必填，2位编号";

            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Red;
            this.label9.Location = new Point(452, 46);
            this.label9.Name = "label9";
            this.label9.Size = new Size(77, 12);
            this.label9.TabIndex = 94;
            this.label9.Text = "*必填，2位编号";

            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Red;
            this.label8.Location = new Point(116, 347);
            this.label8.Name = "label8";
            this.label8.Size = new Size(305, 12);
            this.label8.TabIndex = 93;
            this.label8.Text = "查询订单只需填写接口地址、门店、终端编号和订单号";

            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(116, 324);
            this.label7.Name = "label7";
            this.label7.Size = new Size(281, 12);
            this.label7.TabIndex = 92;
            this.label7.Text = "撤销和退款需填写原订单号和原订单金额";

            this.tb_sheetNo.Location = new Point(203, 97);
            this.tb_sheetNo.MaxLength = 20;
            this.tb_sheetNo.Name = "tb_sheetNo";
            this.tb_sheetNo.Size = new Size(243, 21);
            this.tb_sheetNo.TabIndex = 91;
            this.tb_sheetNo.Text = "";

            this.label6.AutoSize = true;
            this.label6.Location = new Point(144, 100);
            this.label6.Name = "label6";
            this.label6.Size = new Size(59, 12);
            this.label6.TabIndex = 90;
            this.label6.Text = "订单号：";

            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(116, 301);
            this.label5.Name = "label5";
            this.label5.Size = new Size(245, 12);
            this.label5.TabIndex = 89;
            this.label5.Text = "支付码为顾客出示的付款码";

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(116, 277);
            this.label1.Name = "label1";
            this.label1.Size = new Size(425, 12);
            this.label1.TabIndex = 88;
            this.label1.Text = "说明：接口地址为中间件服务地址，门店编号和终端编号均为2位";

            this.label10.AutoSize = true;
            this.label10.Location = new Point(132, 73);
            this.label10.Name = "label10";
            this.label10.Size = new Size(71, 12);
            this.label10.TabIndex = 87;
            this.label10.Text = "终端编号：";

            this.label11.AutoSize = true;
            this.label11.Location = new Point(144, 46);
            this.label11.Name = "label11";
            this.label11.Size = new Size(59, 12);
            this.label11.TabIndex = 86;
            this.label11.Text = "门店编号：";

            this.tb_posid.Location = new Point(203, 70);
            this.tb_posid.MaxLength = 2;
            this.tb_posid.Name = "tb_posid";
            this.tb_posid.Size = new Size(243, 21);
            this.tb_posid.TabIndex = 85;
            this.tb_posid.Text = "01";

            this.tb_branchNo.Location = new Point(203, 43);
            this.tb_branchNo.MaxLength = 2;
            this.tb_branchNo.Name = "tb_branchNo";
            this.tb_branchNo.Size = new Size(243, 21);
            this.tb_branchNo.TabIndex = 84;
            this.tb_branchNo.Text = "00";

            this.btn_refund.Location = new Point(423, 237);
            this.btn_refund.Name = "btn_refund";
            this.btn_refund.Size = new Size(106, 23);
            this.btn_refund.TabIndex = 83;
            this.btn_refund.Text = "退款订单";
            this.btn_refund.UseVisualStyleBackColor = true;
            this.btn_refund.Click += new EventHandler(this.btn_refund_Click);

            this.btn_cancelOrder.Location = new Point(315, 237);
            this.btn_cancelOrder.Name = "btn_cancelOrder";
            this.btn_cancelOrder.Size = new Size(106, 23);
            this.btn_cancelOrder.TabIndex = 82;
            this.btn_cancelOrder.Text = "撤销订单";
            this.btn_cancelOrder.UseVisualStyleBackColor = true;
            this.btn_cancelOrder.Click += new EventHandler(this.btn_cancelOrder_Click);

            this.btn_query.Location = new Point(205, 237);
            this.btn_query.Name = "btn_query";
            this.btn_query.Size = new Size(106, 23);
            this.btn_query.TabIndex = 81;
            this.btn_query.Text = "查询订单";
            this.btn_query.UseVisualStyleBackColor = true;
            this.btn_query.Click += new EventHandler(this.btn_query_Click);

            this.btn_pay.Location = new Point(97, 237);
            this.btn_pay.Name = "btn_pay";
            this.btn_pay.Size = new Size(106, 23);
            this.btn_pay.TabIndex = 80;
            this.btn_pay.Text = "下单并支付";
            this.btn_pay.UseVisualStyleBackColor = true;
            this.btn_pay.Click += new EventHandler(this.btn_pay_Click);

            this.tb_useBarCode.Location = new Point(203, 178);
            this.tb_useBarCode.MaxLength = 30;
            this.tb_useBarCode.Name = "tb_useBarCode";
            this.tb_useBarCode.Size = new Size(243, 21);
            this.tb_useBarCode.TabIndex = 79;

            this.label4.AutoSize = true;
            this.label4.Location = new Point(144, 181);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 12);
            this.label4.TabIndex = 78;
            this.label4.Text = "支付码：";

            this.tb_amount.Location = new Point(203, 151);
            this.tb_amount.MaxLength = 10;
            this.tb_amount.Name = "tb_amount";
            this.tb_amount.Size = new Size(243, 21);
            this.tb_amount.TabIndex = 77;
            this.tb_amount.Text = "0.01";

            this.label3.AutoSize = true;
            this.label3.Location = new Point(144, 154);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 12);
            this.label3.TabIndex = 76;
            this.label3.Text = "订单金额：";

            this.tb_subject.Location = new Point(203, 124);
            this.tb_subject.Name = "tb_subject";
            this.tb_subject.Size = new Size(243, 21);
            this.tb_subject.TabIndex = 75;
            this.tb_subject.Text = "测试订单";

            this.label2.AutoSize = true;
            this.label2.Location = new Point(144, 127);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 12);
            this.label2.TabIndex = 74;
            this.label2.Text = "订单标题：";

            this.label20.AutoSize = true;
            this.label20.ForeColor = Color.Red;
            this.label20.Location = new Point(116, 392);
            this.label20.Name = "label20";
            this.label20.Size = new Size(371, 12);
            this.label20.TabIndex = 104;
            this.label20.Text = "以上操作均为真实交易，请使用小额金额测试";

            this.btn_download.Location = new Point(535, 237);
            this.btn_download.Name = "btn_download";
            this.btn_download.Size = new Size(106, 23);
            this.btn_download.TabIndex = 105;
            this.btn_download.Text = "下载对账文件";
            this.btn_download.UseVisualStyleBackColor = true;
            this.btn_download.Click += new EventHandler(this.btn_download_Click);

            this.label21.AutoSize = true;
            this.label21.Location = new Point(131, 210);
            this.label21.Name = "label21";
            this.label21.Size = new Size(71, 12);
            this.label21.TabIndex = 106;
            this.label21.Text = "对账日期：";

            this.dt_datetime.Location = new Point(203, 205);
            this.dt_datetime.Name = "dt_datetime";
            this.dt_datetime.Size = new Size(243, 21);
            this.dt_datetime.TabIndex = 107;

            this.label22.AutoSize = true;
            this.label22.ForeColor = Color.Red;
            this.label22.Location = new Point(116, 370);
            this.label22.Name = "label22";
            this.label22.Size = new Size(161, 12);
            this.label22.TabIndex = 108;
            this.label22.Text = "对账文件按对账日期下载";

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.label22);
            this.Controls.Add(this.dt_datetime);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.btn_download);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.tb_url);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_sheetNo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tb_posid);
            this.Controls.Add(this.tb_branchNo);
            this.Controls.Add(this.btn_refund);
            this.Controls.Add(this.btn_cancelOrder);
            this.Controls.Add(this.btn_query);
            this.Controls.Add(this.btn_pay);
            this.Controls.Add(this.tb_useBarCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_amount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_subject);
            this.Controls.Add(this.label2);
            this.Name = "UUMPay";
            this.Size = new Size(737, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
