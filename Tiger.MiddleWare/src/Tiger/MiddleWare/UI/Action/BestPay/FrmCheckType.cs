/*
 * Lets the user choose between two BestPay versions. On load it preselects version 2.0 according
 * to BestPayHelper.GetVersion(). On confirm it stores the choice in isCheckBest2Pay and sets
 * DialogResult to OK.
 */
using System;
using System.Windows.Forms;
using ZaldeRix;
using Tiger.MiddleWare.UI;
using Tiger.MiddleWare.Business;


namespace Tiger.MiddleWare.UI.Action.BestPay
{
    public partial class FrmCheckType : FrmNewBase
    {
        /// <summary>
        /// Set only by the confirm button, so it stays false if the dialog is closed any other way.
        /// </summary>
        public bool isCheckBest2Pay = false;
        public FrmCheckType()
        {
            InitializeComponent();
        }

        void FrmCheckType_Load(object sender, EventArgs e)
        {
            try
            {
                string version = BestPayHelper.GetVersion();
                // A null version or "2.0" selects 2.0. An empty version or exactly "1.0" keeps the
                // default 1.0 selection.
                if (version == null || (version.Length != 0 && version != "1.0"))
                {
                    rbn_best2pay.Checked = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btn_enter_Click(object sender, EventArgs e)
        {
            if(rbn_best2pay.Checked == true)
            {
                isCheckBest2Pay = true;
            }
            else
            {
                isCheckBest2Pay = false;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
