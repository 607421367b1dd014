using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 控件赋值扩展
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// 设置文本框的值
        /// </summary>
        public static void SetTextValue(this TextBox textBox, string value)
        {
            textBox.Text = value;
        }

        /// <summary>
        /// Sets the spinner's value, kept within its Minimum and Maximum.
        /// </summary>
        public static void SetDecimalValue(this NumericUpDown numeric, decimal value)
        {
            numeric.Value = value < numeric.Minimum ? numeric.Minimum : (value > numeric.Maximum ? numeric.Maximum : value);
        }

        /// <summary>
        /// 设置勾选框的值
        /// </summary>
        public static void SetCheckValue(this CheckBox checkBox, bool value)
        {
            checkBox.Checked = value;
        }
    }
}
