/*
 * Shows one optional tool as a WinForms tile: a title, a remark line, an on/off state label and
 * open, close and test buttons. Assigning FunctionType, directly or through BtnIndex, writes the
 * enum name into the title, builds the matching IFunction handler from that title and asks the
 * handler for the current state. The open and close clicks delegate to that handler and pass it
 * the shared Message field by reference. They show any text it returns and, on success, set the
 * hosting form's DialogResult to OK. The on/off state exists only as the text of lb_state, so that
 * label is the single source of truth for FunctionState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.UI.Model;


namespace Tiger.MiddleWare.UI.Action
{
    public partial class UFuncationButton : UserControl
    {
        /// <summary>
        /// The designer leaves lb_state at 未开启. Setting FunctionState true here flips it to 已开启
        /// until FunctionType is assigned and the handler reports the real state. Both optional
        /// buttons start out visible.
        /// </summary>
        public UFuncationButton()
        {
            InitializeComponent();

            this.FunctionState = true;
            this.CloseButtonVisible = true;

            this.TestButtonVisible = true;
        }


        /// <summary>
        /// Only toggles visibility. It does not re-enable buttons that a false FunctionState has
        /// disabled.
        /// </summary>
        public void Init(bool closeButtonVisible, bool testButtonVisible)
        {
            this.CloseButtonVisible = closeButtonVisible;
            this.TestButtonVisible = testButtonVisible;
        }


        /// <summary>
        /// The handler fills this through the ref parameter of OpenFunction and CloseFunction, and
        /// it is read right after that call. It keeps its last value between clicks.
        /// </summary>
        string Message;

        /// <summary>
        /// Stays null until FunctionType is set to a value that has a case in the switch. While it
        /// is null, the open and close buttons only show 功能尚未开发.
        /// </summary>
        IFunction FuncationHandler;

        OpenToolType functionType;
        /// <summary>
        ///     功能类型
        /// </summary>
        [Description("功能类型")]
        public OpenToolType FunctionType
        {
            get
            {
                return functionType;
            }
            set
            {
                functionType = value;
                // The title becomes the enum member name, and each handler constructor receives
                // this same text, so it must be set before the switch.
                lb_title.Text = value.ToString();
                // Handler classes do not always follow the enum names: 日结备份 uses
                // DaysumBakFunction, 哪划算 uses NHSFunction and 美团接口 uses
                // MeiTuanFunction. The mapping is by position here, not by name.
                switch (functionType)
                {
                    // Example: setting 微信支付 puts "微信支付" in the title and creates
                    // WechatFunction("微信支付"). If its CheckFunctionState returns false, lb_state
                    // reads 未开启 and the close and test buttons are disabled.
                    case OpenToolType.支付宝支付:
                        FuncationHandler = new UI.Action.Alipay.AlipayFunction(lb_title.Text);
                        break;
                    case OpenToolType.翼支付:
                        FuncationHandler = new UI.Action.BestPay.BestFunction(lb_title.Text);
                        break;
                    case OpenToolType.日结备份:
                        FuncationHandler = new UI.Action.DaysumBak.DaysumBakFunction(lb_title.Text);
                        break;
                    case OpenToolType.哪划算:
                        FuncationHandler = new UI.Action.NHS.NHSFunction(lb_title.Text);
                        break;
                    case OpenToolType.零钱包:
                        FuncationHandler = new UI.Action.LQB.LQBFunction(lb_title.Text);
                        break;
                    case OpenToolType.移动商务APP:
                        FuncationHandler = new UI.Action.MoblieApp.MoblieAppFunction(lb_title.Text);
                        break;
                    case OpenToolType.微手机助手:
                        FuncationHandler = new UI.Action.MobileAssistant.MobileAssistantFunction(lb_title.Text);
                        break;
                    case OpenToolType.微信扫码购:
                        FuncationHandler = new UI.Action.WechatScanCodeBuy.ScanCodeBuyFunction(lb_title.Text);
                        break;
                    case OpenToolType.华联OK支付:
                        FuncationHandler = new UI.Action.OkPay.OkPayFunction(lb_title.Text);
                        break;
                    case OpenToolType.运营监控中心:
                        FuncationHandler = new UI.Action.OMC.OMCFunction(lb_title.Text);
                        break;
                    case OpenToolType.前台随机中奖:
                        FuncationHandler = new UI.Action.Prize.PrizeFunction(lb_title.Text);
                        break;
                    case OpenToolType.供应链管理系统:
                        FuncationHandler = new UI.Action.SupplierQuery.SupplierQueryFunction(lb_title.Text);
                        break;
                    case OpenToolType.泰格PAY:
                        FuncationHandler = new UI.Action.TigerPay.TigerPayFunction(lb_title.Text);
                        break;
                    case OpenToolType.安卓自助收银:
                        FuncationHandler = new UI.Action.TigerSelfPay.TigerSelfPayFunction(lb_title.Text);
                        break;
                    case OpenToolType.安卓掌上收银:
                        FuncationHandler = new UI.Action.TigerSelfPay.TigerMobilePayFunction(lb_title.Text);
                        break;
                    case OpenToolType.移动和包支付:
                        FuncationHandler = new UI.Action.UMpay.UMpayFunction(lb_title.Text);
                        break;
                    case OpenToolType.微信支付:
                        FuncationHandler = new UI.Action.Wechat.WechatFunction(lb_title.Text);
                        break;
                    case OpenToolType.支付宝扫码购:
                        FuncationHandler = new UI.Action.AlipayScanCodeBuy.ScanCodeBuyFunction(lb_title.Text);
                        break;
                    case OpenToolType.美团接口:
                        FuncationHandler = new UI.Action.MeiTuan.MeiTuanFunction(lb_title.Text);
                        break;
                    case OpenToolType.电子发票开票:
                        FuncationHandler = new UI.Action.Invoice.BaseFunction(lb_title.Text);
                        break;
                    case OpenToolType.积分付款:
                        FuncationHandler = new UI.Action.IntegralPay.IntegralPayFunction(lb_title.Text);
                        break;
                    case OpenToolType.云闪付:
                        FuncationHandler = new UI.Action.YunPay.YunPayFunction(lb_title.Text);
                        break;
                    // A value with no case leaves FuncationHandler unchanged. A tile that never
                    // matched keeps null, and one that is reassigned keeps its earlier handler.
                    default:
                        break;
                }

                if (FuncationHandler != null)
                {
                    // The state is queried once per assignment and is never polled afterwards.
                    // After this point the label changes only through the button handlers.
                    this.FunctionState = FuncationHandler.CheckFunctionState();
                }
            }
        }


        public string Title
        {
            // Read-only. Once FunctionType has been set, this is the enum name.
            get { return this.lb_title.Text; }
        }

        /// <summary>
        ///     功能描述（设计器中的名称）
        /// </summary>
        public string BtnContent
        {
            // Designer alias that reads and writes the same lb_remark text as FunctionRemark.
            get { return this.FunctionRemark; }
            set { this.FunctionRemark = value; }
        }


        /// <summary>
        ///     功能类型（设计器中的名称）
        /// </summary>
        public OpenToolType BtnIndex
        {
            // Alias for FunctionType, so assigning it also creates the handler and refreshes the
            // state label.
            get { return this.FunctionType; }
            set { this.FunctionType = value; }
        }


        /// <summary>
        ///     显示按钮（设置窗口中的名称）：同 Init
        /// </summary>
        public void ByShow(bool closeButtonVisible, bool testButtonVisible)
        {
            Init(closeButtonVisible, testButtonVisible);
        }


        /// <summary>
        ///     功能是否可用
        /// </summary>
        public void SetButtonEnabled(bool enabled)
        {
            // Disables the whole UserControl, so no child button responds, whatever its own
            // Enabled value is.
            this.Enabled = enabled;
        }


        /// <summary>
        ///     功能开启状态
        /// </summary>
        [Description("功能开启状态")]
        bool FunctionState
        {
            get
            {
                // Exact string comparison against the text the setter writes. Any other text in
                // lb_state, including the designer default, counts as off.
                if (this.lb_state.Text == "已开启")
                {
                    return true;
                }
                return false;
            }
            set
            {
                // Setting true changes only the label. The close and test buttons stay disabled if
                // an earlier false disabled them, and btn_open is never disabled here.
                if (value == true)
                {
                    this.lb_state.Text ="已开启";
                }
                else
                {
                    this.btn_close.Enabled = false;
                    this.btn_test.Enabled = false;
                    this.lb_state.Text ="未开启";
                }
            }
        }


        /// <summary>
        ///     功能描述与状态
        /// </summary>
        [Description("功能描述与状态")]
        public string FunctionRemark
        {
            get
            {
                return this.lb_remark.Text;
            }
            set
            {
                this.lb_remark.Text = value;
            }
        }


        /// <summary>
        ///     是否显示关闭按钮
        /// </summary>
        [Description("是否显示关闭按钮")]
        public bool CloseButtonVisible
        {
            get
            {
                return btn_close.Visible;
            }
            set
            {
                btn_close.Visible = value;
            }
        }


        /// <summary>
        ///     是否显示测试按钮
        /// </summary>
        [Description("是否显示测试按钮")]
        public bool TestButtonVisible
        {
            get
            {
                return btn_test.Visible;
            }
            set
            {
                btn_test.Visible = value;
            }
        }


        private void btn_open_Click(object sender, EventArgs e)
        {
            if (FuncationHandler != null)
            {
                // OpenFunction returns whether it succeeded and may leave a message for the user
                // in Message. That message is shown whether or not the open succeeded.
                if (FuncationHandler.OpenFunction(ref Message))
                {
                    // FindForm returns the form that contains this control. Setting its
                    // DialogResult to OK closes that form when it was shown modally.
                    this.FindForm().DialogResult = DialogResult.OK;

                    this.FunctionState = true;
                }
                if (!string.IsNullOrEmpty(Message))
                {
                    MessageBox.Show(Message);
                }
            }
            else
            {
                MessageBox.Show("功能尚未开发");
            }
        }


        private void btn_close_Click(object sender, EventArgs e)
        {
            if (FuncationHandler != null)
            {
                // Follows the same flow as opening. The state label and DialogResult are set only
                // when CloseFunction returns true, and any message is shown afterwards.
                if (FuncationHandler.CloseFunction(ref Message))
                {
                    this.FunctionState = true;
                    this.FindForm().DialogResult = DialogResult.OK;
                }
                if (!string.IsNullOrEmpty(Message))
                {
                    MessageBox.Show(Message);
                }
            }
            else
            {
                MessageBox.Show("功能尚未开发");
            }
        }


        private void btn_test_Click(object sender, EventArgs e)
        {
            // Opens the test window modally with the enum value and the current title. It does not
            // use FuncationHandler, so it also runs when no handler was created.
            new OpenedFunctionCheck.FrmFunctionTest(functionType, this.lb_title.Text).ShowDialog();
        }


        /// <summary>
        /// 画边框线条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UFuncationButton_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel border in gray (172,172,172) along all four edges on every
            // repaint.
            Pen pen = new Pen(new SolidBrush(Color.FromArgb(172, 172, 172)));
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            e.Graphics.DrawLine(pen, 0, 0, this.Width, 0);
            e.Graphics.DrawLine(pen, 0, 0, 0, this.Height);
            // The bottom and right lines use Height - 1 and Width - 1 because the last visible row
            // and column lie one pixel inside the size. For a control 140 pixels high, the bottom
            // line sits at y = 139.
            e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
            e.Graphics.DrawLine(pen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
        }
    }
}
