using System.Collections.Generic;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 下拉列表绑定
    /// </summary>
    public static class SelectList
    {
        /// <summary>
        /// Shows each item's Name and gives its Value as the selected value.
        /// </summary>
        public static void Bind(ComboBox comboBox, List<ListSource> items)
        {
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = items;
        }
    }
}
