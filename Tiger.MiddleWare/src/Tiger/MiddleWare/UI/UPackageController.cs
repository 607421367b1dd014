/*
 * A WinForms user control that lists upgrade packages, uploads a new one and deletes existing
 * ones, all through GlobalHelper._Global. On load it fills the grid from GetPackageList and fills
 * the type combo from the PackageType enum. Picking a file stores its bytes and extension in
 * fileContent and fileType and fills the version box from the file name. Upload builds a
 * PackageInfo from those fields and the form, then adds a grid row on success. Each row's Tag
 * keeps the package GUID, which the row's delete button passes to DelPackageInfo, so the Tag and
 * the column order must stay in step with BindDataGrid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI
{
    public partial class UPackageController :UserControl
    {
        /// <summary>
        /// Extension of the last picked file, dot included (for example ".zip"); empty until a file
        /// is picked, then copied into PackageInfo.FileType on upload.
        /// </summary>
        string fileType;
        /// <summary>
        /// Whole content of the last picked file, read into memory by btn_find_file_Click and sent
        /// with the package on upload; null until a file is picked.
        /// </summary>
        byte[] fileContent;
        public UPackageController()
        {
            InitializeComponent();
            fileType = "";
        }
      
        /// <summary>
        /// Turns each enum member into a ListSource with Name = member name and Value = its number
        /// as a string, so a member worth 2 yields Value "2"; the int loop variable requires an
        /// int-based enum.
        /// </summary>
        public static IList ListTypeForEnum(Type type)
        {
            ArrayList arr = new ArrayList();
            foreach (int value in Enum.GetValues(type))
            {
                ListSource list = new ListSource();
                list.Name = Enum.GetName(type, value);
                list.Value = value.ToString();
                arr.Add(list);
            }
            return arr;
        }

        #region Events
        #region UPackageController_Load 

        private void UPackageController_Load(object sender, EventArgs e)
        {
            try
            {
                List<PackageInfo> packages = new List<PackageInfo>();
                // The grid is filled only when State is true; on failure the message is shown and
                // the date and combo setup below still run.
                W82RetMsg retMsg = GlobalHelper._Global.GetPackageList(-1, "",ref packages);
                if (retMsg.State)
                {
                    foreach (PackageInfo package in packages)
                    {
               
                            BindDataGrid(package);
                        
                    }
                }
                else
                {
                    MessageBox.Show(retMsg.Msg);
                }

                // Start date keeps the picker's default of today, while the end date defaults to
                // ten years ahead.
                dt_end_time.Value = DateTime.Now.AddYears(10);
                // The combo's Text is the enum member name, which the file and upload handlers
                // parse back with Enum.Parse.
                cmb_package_type.DataSource = ListTypeForEnum(typeof(PackageType));
                cmb_package_type.DisplayMember = "Name";
                cmb_package_type.ValueMember = "Value";

               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    
   #endregion

        #region btn_find_file_Click
        private void btn_find_file_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The dialog filter depends only on whether the type name contains "ADV"; the per-type
            // extension checks below are separate.
            if (cmb_package_type.Text.Contains("ADV"))
            {
                dialog.Filter = "压缩文件|*.zip";
            }
            else
            {
                dialog.Filter = "全部文件|*.*";
            }
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(dialog.FileName);
                string version;
                // PhotoFrame, ADV and Firmware share the same rule: the file must end in ".zip"
                // and its name gives the version. For "1.2.3_Firmware.zip" the type suffix is
                // removed ("1.2.3.zip"), then ".zip" ("1.2.3"), then the dots ("123"), which
                // int.TryParse accepts. "v1_Firmware.zip" leaves "v1" and is rejected. Any other
                // type skips these checks and leaves the version box as it is.
                if (((PackageType)Enum.Parse(typeof(PackageType),cmb_package_type.Text)) == Models.PackageType.PhotoFrame)
                {
                    if (fileInfo.Extension != ".zip")
                    {
                        MessageBox.Show("请选择格式为(.zip)的文件");
                        return;
                    }
                    version = fileInfo.Name.Replace("_" + cmb_package_type.Text, "").Replace(".zip", "").Replace(".", "");

                    int i = 0; 
                    if (int.TryParse(version, out i))
                    {
                        
                        tb_versionNo.Text = version;
                    }
                    else
                    {
                        MessageBox.Show("文件名中的版本号格式不正确");
                        return;
                    }
                }
                else if (((PackageType)Enum.Parse(typeof(PackageType), cmb_package_type.Text)) == Models.PackageType.ADV)
                {
                    if (fileInfo.Extension != ".zip")
                    {
                        MessageBox.Show("请选择格式为(.zip)的文件");
                        return;
                    }
                    version = fileInfo.Name.Replace("_" + cmb_package_type.Text, "").Replace(".zip", "").Replace(".", "");

                    int i = 0;
                    if (int.TryParse(version, out i))
                    {

                        tb_versionNo.Text = version;
                    }
                    else
                    {
                        MessageBox.Show("文件名中的版本号格式不正确");
                        return;
                    }
                }
                else if (((PackageType)Enum.Parse(typeof(PackageType), cmb_package_type.Text)) == Models.PackageType.Firmware)
                {
                    if (fileInfo.Extension != ".zip")
                    {
                        MessageBox.Show("请选择格式为(.zip)的文件");
                        return;
                    }
                    version = fileInfo.Name.Replace("_" + cmb_package_type.Text, "").Replace(".zip", "").Replace(".", "");

                    int i = 0;
                    if (int.TryParse(version, out i))
                    {

                        tb_versionNo.Text = version;
                    }
                    else
                    {
                        MessageBox.Show("文件名中的版本号格式不正确");
                        return;
                    }
                }
                // Reached after the checks pass, or directly for the other types; the file is read
                // whole into memory.
                fileContent = File.ReadAllBytes(fileInfo.FullName);
                fileType = fileInfo.Extension;
                tb_package_path.Text = fileInfo.Name;
            }
     }
        #endregion

        #region btn_enter_Click
        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path box is the only condition checked before the upload is built.
                if (tb_package_path.Text == "")
                {
                    MessageBox.Show("请选择升级包文件");
                   return;
                }
                PackageInfo package = new PackageInfo();
                package.packageGuid = Guid.NewGuid().ToString("B");
                package.StartTime = dt_start_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                package.EndTime = dt_end_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                package.FileName = tb_package_path.Text;
                package.FileType = fileType;
                package.PackType = (PackageType)Enum.Parse(typeof(PackageType), cmb_package_type.Text);
                package.VersionNo = tb_versionNo.Text;
                package.PackageLength = fileContent.Length;
                // The server's message is shown on both success and failure; only success adds the
                // row.
                W82RetMsg retMsg = GlobalHelper._Global.AddPackageInfo(package, fileContent);
                if (retMsg.State)
                {
                    BindDataGrid(package);
                }
                MessageBox.Show(retMsg.Msg);

              
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }
      #endregion

        #region BindDataGrid
        /// <summary>
        /// Builds one row with seven cells in the same order as the grid's columns, so cell 6 lands
        /// in the delete button column. The GUID goes in Tag rather than a visible cell.
        /// </summary>
        private void BindDataGrid(PackageInfo package)
        {
            try
            {
                   DataGridViewRow row = new DataGridViewRow();
                   row.Tag = package.packageGuid;
                   DataGridViewTextBoxCell cell0 = new DataGridViewTextBoxCell();
                   cell0.Value = package.PackType.ToString();
                   DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                   cell1.Value = package.FileName.ToString();
                   DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                   cell2.Value = package.FileType.ToString();
                   DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
                   cell3.Value = package.VersionNo.ToString();
                   DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
                   // Any "/" in the stored time strings is stripped before display.
                   cell4.Value = package.StartTime.ToString().Replace("/", "");
                   DataGridViewTextBoxCell cell5 = new DataGridViewTextBoxCell();
                   cell5.Value = package.EndTime.ToString().Replace("/", "");
                   DataGridViewButtonCell cell6 = new DataGridViewButtonCell();
                   cell6.Value = "删除";
                   row.Cells.Add(cell0);
                   row.Cells.Add(cell1);
                   row.Cells.Add(cell2);
                   row.Cells.Add(cell3);
                   row.Cells.Add(cell4);
                   row.Cells.Add(cell5);
                   row.Cells.Add(cell6);
                   dg_object.Rows.Add(row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region dg_object_CellContentClick
        private void dg_object_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header clicks, which carry no row or Tag.
            if (e == null || e.ColumnIndex <= -1 || e.RowIndex <= -1)
                return;
            string packageGuid;
            packageGuid = (string)(this.dg_object.Rows[e.RowIndex].Tag);
            // Index 6 is OptionDelete, the seventh column; clicks in other cells do nothing.
            if (e.ColumnIndex == 6)
            {

                W82RetMsg retMsg = GlobalHelper._Global.DelPackageInfo(packageGuid);
                if (retMsg.State)
                {

                    // The row is removed only after the server reports success, so a failed delete
                    // leaves the grid unchanged.
                    dg_object.Rows.RemoveAt(e.RowIndex);
                }
                MessageBox.Show(retMsg.Msg);
            }
           
        }
        #endregion
        #endregion

        private void cmb_package_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the path forces a new file pick after a type change, so the extension and
            // version checks run against the new type; the upload handler refuses while the box is
            // empty.
            tb_package_path.Text = "";
        }


    
    }
}
