using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 控件取值扩展
    /// </summary>
    public static class ControlValueExtension
    {
        /// <summary>
        /// The text with surrounding blanks removed.
        /// </summary>
        public static string ToStr(this TextBoxBase box)
        {
            return box.Text.Trim();
        }

        /// <summary>
        /// True when the box holds only blanks or nothing.
        /// </summary>
        public static bool IsIsNull(this TextBoxBase box)
        {
            return string.IsNullOrWhiteSpace(box.Text);
        }

        public static bool ToBool(this CheckBox box)
        {
            return box.Checked;
        }

        /// <summary>
        /// Parses the text as a whole number; text that does not parse gives 0.
        /// </summary>
        public static int ToInt(this string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }

        /// <summary>
        /// Binds the list; with a prompt, nothing is selected and the prompt is shown instead.
        /// </summary>
        public static void SetDataSource(this ComboBox comboBox, object items, string prompt = null)
        {
            comboBox.DataSource = items;
            if (prompt != null)
            {
                comboBox.SelectedIndex = -1;
                comboBox.Text = prompt;
            }
        }
    }
}
