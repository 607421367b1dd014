using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 控件赋值 (from any thread: the value is set on the control's own thread)
    /// </summary>
    public static class AssignmentHelper
    {
        public static void SetItemsValue(ComboBox comboBox, object items)
        {
            Run(comboBox, () => comboBox.DataSource = items);
        }

        public static void SetSingleValue(ComboBox comboBox, string value)
        {
            Run(comboBox, () => comboBox.SelectedValue = value);
        }

        public static void SetTextBoxVal(Control control, string value)
        {
            Run(control, () => control.Text = value);
        }

        public static void SetCheckBoxVal(CheckBox checkBox, bool value)
        {
            Run(checkBox, () => checkBox.Checked = value);
        }

        private static void Run(Control control, MethodInvoker action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
