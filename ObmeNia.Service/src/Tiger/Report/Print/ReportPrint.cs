using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using Tiger.Priter.POSPrinter;
using Tiger.Report.Design.Model;

namespace Tiger.Report.Print
{
    /// <summary>
    /// Prints a template's panels with their data on a POS printer.
    /// </summary>
    public class ReportPrint
    {
        /// <summary>
        /// The template's panels, in print order.
        /// </summary>
        public List<ReportPanelData> Items { get; set; }

        /// <summary>
        /// The data, by the keys the panels bind to.
        /// </summary>
        public Dictionary<string, object> DataSource { get; set; }

        public TextPrinter POSPrinter { get; set; }

        /// <summary>
        /// Prints every panel (a panel bound to a list once per row) and gives back the printed text.
        /// </summary>
        public void Print(string printerName, ref string content)
        {
            foreach (ReportPanelData panel in Items ?? new List<ReportPanelData>())
            {
                object data = null;
                if (!string.IsNullOrEmpty(panel.DataMember) && DataSource != null)
                {
                    DataSource.TryGetValue(panel.DataMember, out data);
                }
                IEnumerable rows = data is string ? null : data as IEnumerable;
                if (rows == null)
                {
                    POSPrinter.WriteLine(Fill(panel.Text, data));
                    continue;
                }
                foreach (object row in rows)
                {
                    POSPrinter.WriteLine(Fill(panel.Text, row));
                }
            }
            content = POSPrinter.Text;
        }

        /// <summary>
        /// Replaces each [name] in text by that public property of data (empty when absent).
        /// </summary>
        private static string Fill(string text, object data)
        {
            return Regex.Replace(text ?? string.Empty, @"\[(\w+)\]", m =>
            {
                PropertyInfo property = data == null ? null : data.GetType().GetProperty(m.Groups[1].Value);
                object value = property == null ? null : property.GetValue(data, null);
                return value == null ? string.Empty : value.ToString();
            });
        }
    }
}
