/*
 * Lists how platform items for a chosen store map to merchant items, and lets the user link a
 * platform item to a merchant item number. On load the branch combo is filled from mt_branch and
 * only then subscribed to its selection event, so choosing a branch runs loadData, which rebuilds
 * all three grids with the branch value as a filter, and a blank value means no filter. Clicking a
 * row in the mapping or exception grid copies its fields into the edit boxes, and save writes the
 * typed item number back and reloads. The fetch, stock and repair buttons send the branch number
 * to the local middleware service through the host form's CreateThreadByBusiness; only fetch
 * reloads the grids afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
    public partial class UItems : UserControl
    {
        public UItems()
        {
            InitializeComponent();
        }

        private void UItems_Load(object sender, EventArgs e)
        {
            try
            {
                string sql = "select branch_no,branch_name,app_poi_code from mt_branch";

                var items = new List<ListSource>();
                // A blank first entry with an empty value lets the user pick "all stores":
                // loadData drops the branch condition when the value is empty.
                items.Add(new ListSource { Name = "", Value = "" });
                foreach (DataRow item in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null).Tables[0].Rows)
                {

                    // The display text joins the trimmed branch number, branch name, a 【 mark and
                    // the platform store code; the value is the trimmed branch number alone.
                    items.Add(new ListSource { Name = item["branch_no"].ToString().Trim() + item["branch_name"].ToString().Trim() + "【" + item["app_poi_code"].ToString().Trim(), Value = item["branch_no"].ToString().Trim() });
                }


                this.cmb_branchs.DataSource = items; // 设置数据源
                this.cmb_branchs.DisplayMember = "Name"; // 设置显示的属性
                this.cmb_branchs.ValueMember = "Value"; // 设置键的属性
                // The handler is attached after DataSource is set, so binding the list does not
                // run loadData during load; the grids stay empty until a branch is picked or
                // reload is clicked.
                this.cmb_branchs.SelectedIndexChanged += new System.EventHandler(this.cmb_branchs_SelectedIndexChanged);

            }
            catch (Exception ex)
            {
                // Shows the full exception text, where the other handlers show only Message.
                MessageBox.Show(ex.ToString());
            }
        }

        private void loadData()
        {
            try
            {
                dg_items.Rows.Clear();
                string branch = this.cmb_branchs.SelectedValue.ToString();
                // The left join keeps mapping rows with no matching d_item row; their item_no and
                // item_name come back as DBNull and become empty strings below. "where 1=1" lets
                // the optional branch filter start with "and". Single quotes in the branch value
                // are doubled before it is spliced into the SQL.
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(@"select a.branch_no,a.app_poi_code,a.terrace_item_no,a.terrace_item_name,a.terrace_sku,b.item_no,b.item_name from mt_branch_item_map a left join d_item b on a.target_item_no = b.item_no where 1=1 " + (string.IsNullOrEmpty(branch) ? "" : "and a.branch_no='" + branch.Replace("'", "''") + "'")).Tables[0].Rows)
                {
                    // Cells are added in the same order as the dg_items columns (branch, store
                    // code, item number, name, sku, merchant item number, merchant name, delete).
                    // The click handlers read cells 0, 2, 3, 4 and 5 by index, so this order must
                    // match them.
                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    c.Value = dr["branch_no"];
                    row.Cells.Add(c);


                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["app_poi_code"];
                    row.Cells.Add(c);


                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["terrace_item_no"];
                    row.Cells.Add(c);



                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["terrace_item_name"].ToString();
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["terrace_sku"].ToString();
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["item_no"].ToString();
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["item_name"].ToString();
                    row.Cells.Add(c);
                    DataGridViewButtonCell d = new DataGridViewButtonCell();
                    d.Value = "删除";
                    row.Cells.Add(d);

                    dg_items.Rows.Add(row);
                }

                // The exception grid lists mapping rows whose target_item_no is empty or null,
                // meaning they are not yet linked to a merchant item.
                this.dg_err_item.Rows.Clear();
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(@"select a.branch_no,a.app_poi_code,a.terrace_item_no,a.terrace_item_name,a.terrace_sku from mt_branch_item_map a
where (a.target_item_no ='' or a.target_item_no is null) " + (string.IsNullOrEmpty(branch) ? "" : "and a.branch_no='" + branch.Replace("'", "''") + "'")).Tables[0].Rows)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    c.Value = dr["branch_no"];
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["app_poi_code"];
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["terrace_item_no"];
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["terrace_item_name"].ToString();
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["terrace_sku"].ToString();
                    row.Cells.Add(c);

                    DataGridViewButtonCell d = new DataGridViewButtonCell();
                    d.Value = "删除";
                    row.Cells.Add(d);

                    dg_err_item.Rows.Add(row);
                }

                this.dg_no_item.Rows.Clear();
                // The third grid lists mt_item rows whose item_no does not appear in the mapping
                // table. With a branch selected, only that branch's mappings count, so an item
                // mapped only in another store still appears.
                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("select a.* from mt_item a where a.item_no not in(select item_no from mt_branch_item_map " + (string.IsNullOrEmpty(branch) ? "" : "where branch_no='" + branch.Replace("'", "''") + "'") + ")").Tables[0].Rows)
                {
                    DataGridViewRow row = new DataGridViewRow();


                    DataGridViewTextBoxCell c = new DataGridViewTextBoxCell();
                    c.Value = dr["item_no"];
                    row.Cells.Add(c);

                    c = new DataGridViewTextBoxCell();
                    c.Value = dr["item_name"].ToString();
                    row.Cells.Add(c);

                    this.dg_no_item.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dg_items_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dg_items.SelectedCells != null && this.dg_items.SelectedCells.Count > 0)
            {
                // The row is taken from the first selected cell, not from the event arguments. The
                // branch column is cut at the first colon; a value with no colon is used whole.
                // Setting SelectedValue to a different entry raises SelectedIndexChanged, which
                // runs loadData before the text boxes are filled.
                var row = this.dg_items.Rows[this.dg_items.SelectedCells[0].RowIndex];
                this.cmb_branchs.SelectedValue = row.Cells[0].Value.ToString().Split(':')[0];
                this.tb_terrace_item_no.Text = row.Cells[2].Value.ToString();
                this.tb_terrace_item_name.Text = row.Cells[3].Value.ToString();
                this.tb_terrace_sku.Text = row.Cells[4].Value.ToString();
                // Cell 5 comes from the left join, so it is empty for a mapping that has no
                // merchant item.
                this.tb_itme_no.Text = row.Cells[5].Value.ToString();
            }
        }
        /// <summary>
        /// Points the mapping shown in the edit boxes (store, platform item and sku) at the item
        /// number typed in, then reloads the grids.
        /// </summary>
        private void btn_save_Click(object sender, EventArgs e)
        {
            // The update matches on branch, platform item number and sku together, so every row
            // with that triple gets the same target. Saving with an empty item box writes an empty
            // string, which moves the row back into the exception grid on reload.
            try
            {
                var db = GlobalHelper._Global.GetDBHelper();
                db.ExecuteNonQuery("update mt_branch_item_map set target_item_no=@target_item_no where branch_no=@branch_no and terrace_item_no=@terrace_item_no and terrace_sku=@terrace_sku",
                    db.MakeInParam("@target_item_no", SqlDbType.VarChar, 50, this.tb_itme_no.Text.Trim()),
                    db.MakeInParam("@branch_no", SqlDbType.VarChar, 50, this.cmb_branchs.SelectedValue.ToString()),
                    db.MakeInParam("@terrace_item_no", SqlDbType.VarChar, 50, this.tb_terrace_item_no.Text.Trim()),
                    db.MakeInParam("@terrace_sku", SqlDbType.VarChar, 50, this.tb_terrace_sku.Text.Trim()));
                MessageBox.Show("保存成功");
                reloadData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //更新商品
        private void btn_refreash_item_Click(object sender, EventArgs e)
        {
            try
            {
                // The branch is read here on the UI thread, and the delegate uses this captured
                // string instead of touching the combo.
                string branch_no = this.cmb_branchs.SelectedValue.ToString();
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler(delegate
                {
                    // Sends action TGA_MTExcute for this branch to the service at the port in the
                    // global middleware arguments. Success is judged only by the returned text
                    // containing "成功".
                    var result = WCFClient.GetClient(string.Format("net.tcp://localhost:{0}/MiddleWare", GlobalHelper._Global._MiddleWareArgs.Port)).TigerActionBackJson("002", "TGA_MTExcute", branch_no, "", "", "", "", "", null, null);
                    if (result.Contains("成功"))
                    {
                        // The grids are owned by the UI thread, so the reload is marshalled with
                        // Invoke.
                        this.Invoke(new MethodInvoker(this.reloadData));
                    }
                    MessageBox.Show(result);

                }), null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //更新库存
        private void btn_upload_stock_Click(object sender, EventArgs e)
        {
            try
            {
                // Despite its name, this holds the selected branch value, exactly as in the other
                // service calls.
                string batch_no = this.cmb_branchs.SelectedValue.ToString();
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler(delegate {

                   // The service's reply is reduced to one of two fixed messages by the same "成功"
                   // text test; the reply itself is not shown.
                   var result = WCFClient.GetClient(string.Format("net.tcp://localhost:{0}/MiddleWare", GlobalHelper._Global._MiddleWareArgs.Port)).TigerActionBackJson("002", "mt_uploadstock", batch_no, "", "", "", "", "", null, null);
                   if (result.Contains("成功"))
                   {
                       MessageBox.Show("更新库存成功");
                   }
                   else
                   {
                       MessageBox.Show("更新库存失败");
                   }

                }), null);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wraps loadData as a parameterless method that can serve as a MethodInvoker target for
        /// Invoke.
        /// </summary>
        private void reloadData()
        {
            this.loadData();
        }

        private void cmb_branchs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.loadData();
        }

        private void btn_loaddata_Click(object sender, EventArgs e)
        {
            this.loadData();
        }

        private void db_err_item_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dg_err_item.SelectedCells != null && this.dg_err_item.SelectedCells.Count > 0)
            {
                var row = this.dg_err_item.Rows[this.dg_err_item.SelectedCells[0].RowIndex];
                // Same copy as in the mapping grid. The item box is cleared because exception rows
                // have no target item yet, so the user types one before saving.
                this.cmb_branchs.SelectedValue = row.Cells[0].Value.ToString().Split(':')[0];
                this.tb_terrace_item_no.Text = row.Cells[2].Value.ToString();
                this.tb_terrace_item_name.Text = row.Cells[3].Value.ToString();
                this.tb_terrace_sku.Text = row.Cells[4].Value.ToString();
                this.tb_itme_no.Text = "";
            }
        }

        private void btn_repare_teim_Click(object sender, EventArgs e)
        {
            try
            {
                string branch_no = this.cmb_branchs.SelectedValue.ToString();
                (this.FindForm() as FrmNewBase).CreateThreadByBusiness(new EventHandler(delegate
                {
                    // The service's return value is ignored. The completion message shows whatever
                    // the call produced, and the grids are not reloaded.
                    WCFClient.GetClient(string.Format("net.tcp://localhost:{0}/MiddleWare", GlobalHelper._Global._MiddleWareArgs.Port)).TigerActionBackJson("002", "TGA_MTRepare", branch_no, "", "", "", "", "", null, null);
                    MessageBox.Show("修复完成");
                }), null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("你确定删除此商品吗","提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
            {
                string branch_no = this.cmb_branchs.SelectedValue.ToString();
                // Deletes every mapping row for the selected branch; with the blank entry selected
                // the value is empty, so no where clause is added and the whole table is emptied.
                // The grids are not reloaded afterwards.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("delete from mt_branch_item_map" + (string.IsNullOrEmpty(branch_no) ? "" : " where branch_no='" + branch_no.Replace("'", "''") + "'"));
                MessageBox.Show("删除成功");
            }
           
        }
    }



}
