/*
 * A user control that edits a list of banner images. On load, it fills both the `sources` list and
 * the grid from `TigerSelfPayHelper.GetBanners`. Each grid row is tied to its record by the
 * `img_guid` stored in the ToolTipText of the row's image cell. Adding and deleting change both
 * the list and the grid, while moving up or down only reorders grid rows. Saving walks the grid
 * top to bottom, looks up each guid in `sources` and passes that ordered list to `SetBanners`, so
 * the grid order is the saved order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    public partial class UBanner : UserControl
    {
        /// <summary>
        /// Full banner records, including image bytes; `UBanner_Load` replaces the empty list
        /// created by the constructor.
        /// </summary>
        List<TigerSelfBannerInfo> sources;
        public UBanner()
        {
            sources = new List<TigerSelfBannerInfo>();
            InitializeComponent();
        }

        /// <summary>
        /// Validates the chosen file, appends a record to `sources`, then adds a matching grid row;
        /// any exception is shown in a message box and nothing further is done.
        /// </summary>
        private void banner_Click(object sender, EventArgs e)
        {
            string guid ="";
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Filter = "jpg文件|*.jpg|png文件|*.png";
                if (open.ShowDialog() == DialogResult.OK)
                {
                    // 512000 bytes is 500 × 1024, matching the 500k hint label.
                    if (new FileInfo(open.FileName).Length > 512000)
                    {
                        MessageBox.Show("图片大小请低于500k");
                        return;
                    }

                    // Checked after the size test, so a grid holding 5 rows refuses any further
                    // image.
                    if (dg_mchs.Rows.Count >= 5)
                    {
                        MessageBox.Show("超出最大限制的上传数量呢");
                        return;
                    }

                    // Format "N" gives 32 hex digits without hyphens; this value is the only link
                    // between the new row and its record.
                    guid = System.Guid.NewGuid().ToString("N");
                    // flow_id takes the row count before this row is added, so with two rows
                    // already shown the new record gets 2.
                    sources.Add(new TigerSelfBannerInfo() { flow_id = dg_mchs.RowCount, img_guid = guid, img_val = File.ReadAllBytes(open.FileName), img_name = open.SafeFileName, screen_type = comboBox1.SelectedItem.ToString() });
                    tb_banner.Text = open.SafeFileName;

                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewImageCell cell1 = new DataGridViewImageCell();
                    cell1.Value = GetImage(comboBox1.SelectedItem.ToString(), Image.FromFile(open.FileName));
                    // Delete, view and save all find the record by reading this tooltip back.
                    cell1.ToolTipText = guid;

                    DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                    cell2.Value = open.SafeFileName;

                    DataGridViewButtonCell btndel = new DataGridViewButtonCell();
                    DataGridViewButtonCell btnsee = new DataGridViewButtonCell();
                    btndel.Value = "删除";
                    btnsee.Value = "查看原图";

                    DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
                    cell3.Value = comboBox1.SelectedItem.ToString();

                    // Cells go in the designer's column order (image, name, delete, view, screen
                    // type), since the grid maps cells to columns by position.
                    row.Cells.Add(cell1);
                    row.Cells.Add(cell2);
                    row.Cells.Add(btndel);
                    row.Cells.Add(btnsee);
                    row.Cells.Add(cell3);


                    dg_mchs.Rows.Add(row);
                    MessageBox.Show("添加成功");
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// Stretches the whole source image onto a WhiteSmoke thumbnail of 120×50 when the type is
        /// "横屏" and 50×70 for any other value, ignoring the source's aspect ratio; if drawing
        /// throws, the message is shown and the bitmap is returned as drawn so far.
        /// </summary>
        private Image GetImage(string type, Image iSource)
        {
            Bitmap bitmap;
            if (type == "横屏")
            {
                bitmap = new Bitmap(120, 50);
            }
            else
            {
                bitmap = new Bitmap(50, 70);
            }
            try
            {
                Graphics g = Graphics.FromImage(bitmap);
                g.Clear(Color.WhiteSmoke);
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(iSource,
                    new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    0, 0, iSource.Width, iSource.Height, GraphicsUnit.Pixel);
                g.Dispose();

                return bitmap;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return bitmap;
            }
        }

        /// <summary>
        /// GDI+ needs the stream kept open for the Image's lifetime, so the image is copied into a
        /// Bitmap of its own before the stream is closed.
        /// </summary>
        private Image byteArrayToImage(byte[] Bytes)
        {
            MemoryStream memStream = new MemoryStream(Bytes);
            try
            {
                using (Image img = Image.FromStream(memStream))
                {
                    return new Bitmap(img);
                }
            }
            finally
            {
                if (memStream != null)
                {
                    memStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Any exception, such as int.Parse failing on a non-numeric timeout option, skips every
        /// later step, including loading the banners.
        /// </summary>
        private void UBanner_Load(object sender, EventArgs e)
        {
            try
            {
                numericUpDown1.Value = int.Parse(GlobalHelper._Global.GetSysOptionValue("TigerSelfPay", "TimeOut"));
                comboBox1.SelectedItem = "竖屏";
                sources = TigerSelfPayHelper.GetBanners();
                foreach (var c in sources)
                {
                    DataGridViewButtonCell btndel = new DataGridViewButtonCell();
                    DataGridViewButtonCell btnsee = new DataGridViewButtonCell();
                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewImageCell cell1 = new DataGridViewImageCell();
                    // The stored screen_type, not the combo box, decides the thumbnail shape here.
                    cell1.Value = GetImage(c.screen_type, byteArrayToImage(c.img_val));
                    cell1.ToolTipText = c.img_guid;

                    DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
                    cell3.Value = c.screen_type;

                    DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                    cell2.Value = c.img_name;

                    btndel.Value = "删除";
                    btnsee.Value = "查看原图";


                    row.Cells.Add(cell1);
                    row.Cells.Add(cell2);
                    row.Cells.Add(btndel);
                    row.Cells.Add(btnsee);
                    row.Cells.Add(cell3);

                    dg_mchs.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Header clicks report index -1 and are ignored; only the delete and view button columns
        /// act.
        /// </summary>
        private void dg_mchs_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dg_mchs.SelectedCells == null || dg_mchs.SelectedCells.Count <= 0) return;
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            if (dg_mchs.Columns[e.ColumnIndex].Name == "btn_del")
            {
                // The record is removed before the row because the predicate reads the row's
                // tooltip.
                sources.RemoveAll(a => a.img_guid == dg_mchs.Rows[e.RowIndex].Cells[0].ToolTipText);
                dg_mchs.Rows.RemoveAt(e.RowIndex);

            }
            else if (dg_mchs.Columns[e.ColumnIndex].Name == "btn_see")
            {
                // Opens the stored original bytes modally rather than the thumbnail.
                new FrmShowImage(sources.Find(a => a.img_guid == dg_mchs.Rows[e.RowIndex].Cells[0].ToolTipText).img_val).ShowDialog();
            }
        }

        /// <summary>
        /// Moves the current row up one place by removing it and reinserting it; for a row at index
        /// 2, it is reinserted at 1. Resetting CurrentCell keeps later clicks acting on the same
        /// row.
        /// </summary>
        private void btn_top_Click(object sender, EventArgs e)
        {
            if (dg_mchs.SelectedCells == null || dg_mchs.SelectedCells.Count == 0)
            {
                MessageBox.Show("请先选中某一排");
                return;
            }
            DataGridViewRow row = dg_mchs.CurrentRow;
            // The first row cannot move up.
            if (row.Index <= 0) return;
            int index = row.Index;
            dg_mchs.Rows.Remove(row);
            dg_mchs.Rows.Insert(index - 1, row);
            row.Selected = true;
            dg_mchs.CurrentCell = row.Cells[0];
        }

        private void btn_bottom_Click(object sender, EventArgs e)
        {
            if (dg_mchs.SelectedCells == null || dg_mchs.SelectedCells.Count == 0)
            {
                MessageBox.Show("请先选中某一排");
                return;
            }
            DataGridViewRow row = dg_mchs.CurrentRow;
            // The last row cannot move down.
            if (row.Index >= dg_mchs.Rows.Count - 1) return;
            int index = row.Index;
            dg_mchs.Rows.Remove(row);
            dg_mchs.Rows.Insert(index + 1, row);
            row.Selected = true;
            dg_mchs.CurrentCell = row.Cells[0];
        }

        /// <summary>
        /// Builds the save list in grid order, so the move buttons set the stored order; if
        /// `SetBanners` returns false, the timeout is not written and no message appears.
        /// </summary>
        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                List<TigerSelfBannerInfo> liB = new List<TigerSelfBannerInfo>();
                for (int i = 0; i < dg_mchs.RowCount; i++)
                {
                    // Find yields null when no record has this row's guid.
                    liB.Add(sources.Find(a => a.img_guid == dg_mchs.Rows[i].Cells[0].ToolTipText));
                }

                if (!TigerSelfPayHelper.SetBanners(liB)) return;

                // The decimal is written as plain text, so 3 is stored as "3".
                GlobalHelper._Global.SetSysOptionValue("TigerSelfPay", numericUpDown1.Value.ToString());

                MessageBox.Show("已提交审核，请稍后确认。");
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败:" + ex.ToString());
            }
        }


    }
}
