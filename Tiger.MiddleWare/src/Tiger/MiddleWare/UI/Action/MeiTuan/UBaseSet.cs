/*
 * Loads the auto-sync flag and interval through MeiTuanHelper into the checkbox and numeric box,
 * then fills the branch grid from a database query, one grid row per data row. The enter button
 * writes both settings back through the same helper and shows the result.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using RalriTix.Client.Model;

namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
	public partial class UBaseSet : UserControl
	{
		public UBaseSet()
		{
			InitializeComponent();
			string msg = "";
			try
			{
				bool autoSync = false;
				int syncTime = 5;
				if (!MeiTuanHelper._MeiTuanHelper.GetDatabaseInfo(ref autoSync, ref syncTime, ref msg))
				{
					// A failed load only shows the message; loading still goes on.
					MessageBox.Show(msg);
				}
				cb_auto_sync.Checked = autoSync;
				num_sync_time.Value = syncTime;
				string sql = "";
				DataSet data = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null);
				foreach (DataRow row in data.Tables[0].Rows)
				{
					// Cells must follow the grid's column order, ending with sheet number then com
					// number.
					DataGridViewRow gridRow = new DataGridViewRow();
					gridRow.Cells.Add(new DataGridViewTextBoxCell { Value = row[""] });
					gridRow.Cells.Add(new DataGridViewTextBoxCell { Value = row[""].ToString() });
					gridRow.Cells.Add(new DataGridViewTextBoxCell { Value = row[""].ToString() });
					gridRow.Cells.Add(new DataGridViewTextBoxCell { Value = row["inout_sheet_no"].ToString() });
					gridRow.Cells.Add(new DataGridViewTextBoxCell { Value = row["saleflow_com_no"].ToString() });
					dg_branchs.Rows.Add(gridRow);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("" + ex.ToString());
			}
		}

		private void btn_enter_Click(object sender, EventArgs e)
		{
			string msg = "";
			// The decimal interval is cast to int before saving.
			if (MeiTuanHelper._MeiTuanHelper.SaveSetting(cb_auto_sync.Checked, (int)num_sync_time.Value, ref msg))
			{
				MessageBox.Show("保存成功");
			}
			else
			{
				MessageBox.Show(msg);
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(string.Format(""));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
