/*
 * Edits the stored list of bag capacities. The constructor loads the list through
 * TigerSelfPayHelper._scbHelper into list_Bags, Add and double-click change only that ListView,
 * and Save sends every item's text back through the same helper. Nothing is stored until Save
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    public partial class UBagsSet : UserControl
    {
        public UBagsSet()
        {
            InitializeComponent();
            try
            {
                string resultInfo = "";
                List<ListSource> listsource = new List<ListSource>();
                List<string> listBagsSource = new List<string>();

                // On failure the helper's message is shown and the list stays empty.
                if (TigerSelfPayHelper._scbHelper.GetDatabaseTigerSelfPayBagsInfo(ref listBagsSource, ref resultInfo))
                {
                    foreach (string item in listBagsSource)
                    {
                        // The text is used as both the item key and its display text, so the Add
                        // handler's ContainsKey check can find duplicates.
                        list_Bags.Items.Add(item, item, -1);
                    }
                }
                else
                {
                    MessageBox.Show(resultInfo);
                }
            }
            catch (Exception es)
            {
                MessageBox.Show("界面读取随身袋设置，错误如下：" + es.ToString());
            }
        }

        private void btn_addWechats_Click(object sender, EventArgs e)
        {
            // An entry that already exists is not added again. Its text is reassigned to the same
            // trimmed value.
            if (list_Bags.Items.ContainsKey(tb_item_no.Text.Trim()))
            {
                list_Bags.Items[tb_item_no.Text.Trim()].Text = tb_item_no.Text.Trim();
                return;
            }

            list_Bags.Items.Add(tb_item_no.Text.Trim(), tb_item_no.Text.Trim(), -1);

        }

        private void list_Bags_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (list_Bags.SelectedIndices != null && list_Bags.SelectedIndices.Count > 0)
            {
                // MultiSelect is off, so at most one item is selected, and that item is removed.
                list_Bags.Items.RemoveAt(list_Bags.SelectedIndices[0]);

            }
        }

        /// <summary>
        /// 保存随身袋设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_savegwd_Click(object sender, EventArgs e)
        {
            try
            {
                string resultInfo = "";
                List<string> items = new List<string>();
                foreach (ListViewItem item in list_Bags.Items)
                {
                    items.Add(item.Text);
                }

                if (TigerSelfPayHelper._scbHelper.SaveTigerSelfPayBags(items, ref resultInfo))
                {
                    // Setting DialogResult on the hosting form closes it if it was shown modally.
                    this.FindForm().DialogResult = DialogResult.OK;

                }
                // The helper's message is shown whether the save succeeded or failed.
                MessageBox.Show(resultInfo);
            }
            catch (Exception es)
            {
                MessageBox.Show("保存随身袋设置失败，错误如下:" + es.ToString());
            }
        }
    }
}
