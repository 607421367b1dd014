using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// Settings page over one settings object of a helper: the object is read when the page
    /// loads, edited in a property grid and handed back to the helper by the save button.
    /// </summary>
    public abstract class USettingGrid : UserControl
    {
        private PropertyGrid pg_setting;
        private Button btn_enter;

        protected USettingGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the stored settings; false puts the reason in message.
        /// </summary>
        protected abstract bool LoadSetting(out object setting, ref string message);

        /// <summary>
        /// Saves the edited settings; false puts the reason in message.
        /// </summary>
        protected abstract bool SaveSetting(object setting, ref string message);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }
            string message = "";
            object setting;
            if (LoadSetting(out setting, ref message))
            {
                this.pg_setting.SelectedObject = setting;
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            // Without settings read from the database there is nothing to save.
            if (this.pg_setting.SelectedObject == null)
            {
                MessageBox.Show("没有读取到设置，无法保存");
                return;
            }
            string message = "";
            if (SaveSetting(this.pg_setting.SelectedObject, ref message))
            {
                MessageBox.Show(string.IsNullOrEmpty(message) ? "保存成功" : message);
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        private void InitializeComponent()
        {
            this.pg_setting = new PropertyGrid();
            this.btn_enter = new Button();
            this.SuspendLayout();
            this.pg_setting.Dock = DockStyle.Fill;
            this.pg_setting.Name = "pg_setting";
            this.pg_setting.ToolbarVisible = false;
            this.btn_enter.Dock = DockStyle.Bottom;
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(75, 28);
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.Controls.Add(this.pg_setting);
            this.Controls.Add(this.btn_enter);
            this.Name = "USettingGrid";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
