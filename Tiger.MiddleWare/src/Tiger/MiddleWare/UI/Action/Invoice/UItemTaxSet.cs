/*
 * Edits an ordered list of tax matching rules held in a grid, where each row has a project type, a
 * project code, a project name and a tax rate. The constructor loads saved rules from BaseHelper
 * into the grid. Clicking a row copies it into the editors, double-clicking deletes it after
 * confirmation, and the add button updates or appends a row. Column 0 always shows "label:code"
 * text, and both the click handler and the save handler split on ':' to get the code back. Save
 * sends the whole grid, in row order, to BaseHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.Utility;

namespace Tiger.MiddleWare.UI.Action.Invoice
{
    public partial class UItemTaxSet : UserControl
    {
        public UItemTaxSet()
        {
            try
            {
                InitializeComponent();

                // The combo box shows the 税收分类编码 property (the label) while SelectedValue returns
                // the 适用项目类型 code "1" to "4"; the add and click handlers depend on this pairing.
                cmb_data_type.DataSource = new[] {
                    new {税收分类编码="商品",适用项目类型="1"},
                    new {税收分类编码="服务类(* 号开头商品)",适用项目类型="2"},
                    new {税收分类编码="税控盘名称",适用项目类型="3"},
                    new {税收分类编码="税率匹配",适用项目类型="4"}
                };
                // Each stored entry is indexed 0 to 3 as type code, project code, project name and
                // rate, which is the same layout that btn_save_Click writes back.
                foreach (var taxdata in BaseHelper._BaseHelper.GetTaxData())
                {
                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    //适用项目类型
                    cell.Value = GetDataType(taxdata[0]);
                    row.Cells.Add(cell);
                    //项目编码
                    cell = new DataGridViewTextBoxCell();
                    cell.Value = taxdata[1];
                    row.Cells.Add(cell);
                    //项目名称
                    cell = new DataGridViewTextBoxCell();
                    cell.Value = taxdata[2];
                    row.Cells.Add(cell);
                    //税率
                    cell = new DataGridViewTextBoxCell();
                    cell.Value = taxdata[3];
                    row.Cells.Add(cell);

                    dg_mchs.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // On any exception only the message is shown, so the control still appears,
                // holding whatever rows were added before the failure.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 获取指定数据类型的值
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private string GetDataType(string val)
        {
            // Turns a stored code into the grid text, for example "2" becomes "服务类(* 号开头商品):2". A
            // code outside 1 to 4 is returned unchanged, with no colon.
            if (val == "1")
            {
                return "商品:" + val;
            }
            else if (val == "2")
            {
                return "服务类(* 号开头商品):" + val;
            }
            else if (val == "3")
            {
                return "税控盘名称:" + val;
            }
            else if (val == "4")
            {
                return "税率匹配:" + val;
            }
            return val;
        }

        private void dg_mchs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null || dg_mchs.SelectedCells.Count <= 0)
                return;
            DataGridViewRow row = dg_mchs.Rows[dg_mchs.SelectedCells[0].RowIndex];
            // Keeps the part after the first ':' as the combo box value, so "商品:1" selects the
            // entry whose code is "1".
            cmb_data_type.SelectedValue = row.Cells[0].Value.ToString().Split(':')[1];
            tb_data_value.Text = row.Cells[1].Value.ToString();
            tb_tax_no.Text = row.Cells[2].Value.ToString();
            num_item_tax_rate.Text = row.Cells[3].Value.ToString();
        }

        private void dg_mchs_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null || dg_mchs.SelectedCells.Count <= 0)
                return;
            // The prompt shows the row number counting from 1, while RemoveAt uses the index
            // counting from 0.
            if (MessageBox.Show("确定要删除第" + (dg_mchs.SelectedCells[0].RowIndex + 1) + "行？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            dg_mchs.Rows.RemoveAt(dg_mchs.SelectedCells[0].RowIndex);
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            //验证
            if (tb_data_value.Text.Trim() == "")
            {
                MessageBox.Show("项目编码不能为空");
                return;
            }
            if (tb_tax_no.Text.Trim() == "")
            {
                MessageBox.Show("项目名称不能为空");
                return;
            }
            if (num_item_tax_rate.Text.Trim() == "")
            {
                MessageBox.Show("税率不能为空");
                return;
            }
            decimal d = 0;
            if (decimal.TryParse(num_item_tax_rate.Text, out d) == false)
            {
                MessageBox.Show("税率填写不正确");
                return;
            }

            //已经存在相同的项目时更新该行
            for (int i = 0; i < dg_mchs.Rows.Count; i++)
            {
                // A row matches only when both the "label:code" type text and the trimmed project
                // code are equal. A matching row is updated in place, so its position in the
                // top-to-bottom matching order stays the same and no duplicate key is added.
                if ((dg_mchs.Rows[i].Cells[0].Value.ToString() == cmb_data_type.Text + ":" + cmb_data_type.SelectedValue.ToString()) &&
                    (dg_mchs.Rows[i].Cells[1].Value.ToString() == tb_data_value.Text.Trim()))
                {
                    dg_mchs.Rows[i].Cells[1].Value = tb_data_value.Text.Trim();
                    dg_mchs.Rows[i].Cells[2].Value = tb_tax_no.Text.Trim();
                    dg_mchs.Rows[i].Cells[3].Value = num_item_tax_rate.Text.Trim();
                    return;
                }
            }

            // If no row matched, the new rule goes at the bottom, so it is tried after every
            // existing rule.
            DataGridViewRow row = new DataGridViewRow();
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            cell.Value = cmb_data_type.Text + ":" + cmb_data_type.SelectedValue.ToString();
            row.Cells.Add(cell);
            cell = new DataGridViewTextBoxCell();
            cell.Value = tb_data_value.Text.Trim();
            row.Cells.Add(cell);
            cell = new DataGridViewTextBoxCell();
            cell.Value = tb_tax_no.Text.Trim();
            row.Cells.Add(cell);
            cell = new DataGridViewTextBoxCell();
            cell.Value = num_item_tax_rate.Text.Trim();
            row.Cells.Add(cell);

            dg_mchs.Rows.Add(row);
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                List<Dictionary<int, string>> ls = new List<Dictionary<int, string>>();
                for (int i = 0; i < dg_mchs.Rows.Count; i++)
                {
                    ls.Add(new Dictionary<int, string>());
                    // Column 0 is reduced to the code after ':', so "税率匹配:4" is saved as "4". This
                    // is the form the constructor reads back through GetDataType.
                    ls.Last().Add(0, dg_mchs.Rows[i].Cells[0].Value.ToString().Split(':')[1]);//选项
                    ls.Last().Add(1, dg_mchs.Rows[i].Cells[1].Value.ToString());//数据
                    ls.Last().Add(2, dg_mchs.Rows[i].Cells[2].Value.ToString());
                    ls.Last().Add(3, dg_mchs.Rows[i].Cells[3].Value.ToString());
                }

                // The full list replaces the saved data in grid order, and rows removed from the
                // grid are not included.
                BaseHelper._BaseHelper.SaveTaxData(ls);

                MessageBox.Show("保存成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmb_data_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only updates the hint text. If the text matches none of the four labels, the
            // previous hint stays.
            string val = cmb_data_type.Text;
            if (val == "商品")
            {
                lb_text_message.Text = "按商品编码匹配";
            }
            else if (val == "服务类(* 号开头商品)")
            {
                lb_text_message.Text = "按服务类商品编码匹配";
            }
            else if (val == "税控盘名称")
            {
                lb_text_message.Text = "按税控盘名称匹配";
            }
            else if (val == "税率匹配")
            {
                lb_text_message.Text = "按税率匹配";
            }
        }
    }
}
