/*
 * Lets the user choose between two payment-interface options; on confirm it records the choice in
 * isCheckKouBeiPay and closes with DialogResult OK so the caller can read it.
 */
using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class FrmCheckAlipayType :  FrmNewBase
    {
        /// <summary>
        /// True only if the second option was selected when confirm was clicked.
        /// </summary>
        public bool isCheckKouBeiPay=false;
        public FrmCheckAlipayType()
        {
            InitializeComponent();
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            if (rbtn_checkkoubei.Checked==true)
	        {
                isCheckKouBeiPay = true;
	        }
            else
                isCheckKouBeiPay=false;
            // A modal form closes once DialogResult is set, so the flag is assigned first.
            this.DialogResult = DialogResult.OK;
        }

        private void rbn_alipay_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void FrmCheckAlipayType_Load(object sender, EventArgs e)
        {
             try
            {
                string version = Alipay2Helper.GetVersion();
                // A null version, or a non-empty one differing from this text, forces the first
                // option.
                if (version == null || (version.Length > 0 && version != "版本号：互联网支付版"))
                {
                    rbn_alipay.Checked = true;                  
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are only shown, so the form still opens.
                MessageBox.Show(ex.Message);                
            }
        }
    }
}
