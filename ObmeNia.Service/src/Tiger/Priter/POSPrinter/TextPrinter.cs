using System.Text;

namespace Tiger.Priter.POSPrinter
{
    /// <summary>
    /// A POS printer that prints into text instead of a device.
    /// </summary>
    public class TextPrinter
    {
        private readonly StringBuilder text = new StringBuilder();

        /// <summary>
        /// Prints one line.
        /// </summary>
        public void WriteLine(string line)
        {
            text.Append(line).Append('\n');
        }

        /// <summary>
        /// Everything printed so far.
        /// </summary>
        public string Text
        {
            get { return text.ToString(); }
        }
    }
}
