/*
 * Manages the mapping between Alipay shop IDs and local store IDs. On load it fills the
 * target-store combo from the branch list, then starts OnLoadData on a background thread, which
 * the refresh button also does. Save inserts a new shop-to-store pair, and edit moves an existing
 * shop ID to the store picked in the combo. Both actions ask for confirmation first and report the
 * helper's result through the shared message field.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using System.Threading;
using ZaldeRix;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UQueryShop : UserControl
    {
        /// <summary>
        /// Rebuilds the list view from Branchs, one row per string; when Branchs is null the list
        /// is left empty. The current and total page numbers are appended to whatever the label
        /// already holds.
        /// </summary>
        private void BindData()
        {
            listView1.Items.Clear();

            if (Branchs != null)
            {
                foreach (string d in Branchs)
                {
                     
                    listView1.Items.Add(d);

                }

            }

            lb_pageinfo.Text = lb_pageinfo.Text.ToString() + CurrentPage + SumPage;
            
        }

        private void FrmQueryAlipayShop_Load(object sender, EventArgs e)
        {
             
            try
            {
                string message = "";
                // GetBranchList fills _LocalhostBranchs by ref, and the combo is bound only when
                // it returns true. A false result leaves the combo unbound and its message unused.
                if (AlipayHelper.GetBranchList(ref _LocalhostBranchs, ref message))
                {
                    SelectList.Bind(cmb_store_id, _LocalhostBranchs);
                    cmb_store_id.Text = "请选择";
                }
            }
            catch (Exception err)
            {
                // An exception is shown, but the background load below still starts.
                MessageBox.Show(err.ToString());
            }

            Thread th_loaddata;
            // Running OnLoadData on its own thread lets Load return without waiting for the data.
            th_loaddata = new Thread(new ThreadStart(OnLoadData));
            th_loaddata.Start();
        
        }


        private void btn_Save_Click(object sender, EventArgs e)
        {
             
            // The checks and the prompt use trimmed text, but InsertShopID receives the raw text,
            // so " 12 " is shown as "12" yet passed with its spaces.
            if (tb_shopID.Text.Trim() == "")
            {
                MessageBox.Show("对方店铺（ID）不能为空。");
                return;
            }

            if (tb_store_id.Text.Trim() == "")
            {
                MessageBox.Show("外部门店ID（partner ID）不能为空。");
                return;
            }


            if (System.Windows.Forms.MessageBox.Show("你确认要插入对方店铺（ID）【" + tb_shopID.Text.Trim() + "】和外部门店ID（partner ID）【" + tb_store_id.Text.Trim() + "】的对应关系吗？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (!AlipayHelper.InsertShopID(tb_shopID.Text.ToString(), tb_store_id.Text.ToString(), ref message))
                {
                    MessageBox.Show(message);
                    return;
                }

                MessageBox.Show("记录插入成功");
                return;
            }

        }

        /// <summary>
        /// Exceptions from the helper become a false result, with the exception text in message.
        /// </summary>
        private bool AddAlipayOtherISVShopPayAuth(string shopID, ref string message)
        {
            try
            {
                W82NewRetMsg ret = Tiger.MiddleWare.Business.AlipayHelper.AddAlipayOtherISVShopPayAuth(GlobalHelper._Global, shopID,GlobalHelper._Global._MiddleWareArgs);
                message = ret.Message;
                return ret.State;

            }
            catch (Exception ex)
            {
                message = ex.ToString();
                return false;
            }
        }


        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (tb_shopID.Text.Trim() == "")
            {
                MessageBox.Show("对方店铺（ID）不能为空。");
                return;
            }

            // This checks the combo's text and its SelectedValue, which is what gets used below. Text
            // typed without a matching selection fails this check.
            if (cmb_store_id.Text.Trim() == "" || cmb_store_id.SelectedValue == null)
            {
                MessageBox.Show("外部门店ID（partner ID）不能为空。");
                return;
            }

 
            {

                // The transfer is refused before any prompt if IsHaveAuth reports authorization
                // for this store pair.
                if (AlipayHelper.IsHaveAuth(tb_store_id.Text, cmb_store_id.SelectedValue.ToString()))
                {
                    MessageBox.Show("该转入店铺己有授权，不允许对门店进行转出操作");
                    return;
                }


                if (System.Windows.Forms.MessageBox.Show("你确认要转移对方店铺id【" + tb_shopID.Text.Trim() + "】从门店【" + tb_store_id.Text.Trim() + "】转到门店【" + cmb_store_id.SelectedValue.ToString() + "】", "转移", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The shop ID is reassigned to the combo's SelectedValue, not to its displayed
                    // text.
                    if (!AlipayHelper.EditAlipayShopStoreID(tb_shopID.Text.ToString(), cmb_store_id.SelectedValue.ToString(), ref message))
                    {
                        MessageBox.Show(message);
                        return;

                    }
                    MessageBox.Show("转移成功");
                    return;
                }

            }
        }

        private void btn_refresh_Click(object sender, EventArgs e)
        {
            // Each click starts a new thread, and earlier loads are not waited for.
            Thread th_loaddata;
            th_loaddata = new Thread(new ThreadStart(OnLoadData));
            th_loaddata.Start();
             
        }

    }
}
