// Stand-in for Microsoft.International.Converters.PinYinConverter.ChineseChar (ChnCharInfo.dll, not
// served here). It knows the pinyin initial of each first-level GB2312 character (those are stored
// in pinyin order, so the initial follows from the character's GB2312 code); Pinyins holds that
// initial only. Other characters throw, as the original does for characters it does not know.
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Microsoft.International.Converters.PinYinConverter
{
    /// <summary>
    /// One Chinese character and its pinyin.
    /// </summary>
    public class ChineseChar
    {
        /// <summary>
        /// First GB2312 code (high byte * 256 + low byte) of each initial, in order.
        /// </summary>
        private static readonly int[] Starts =
        {
            45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481
        };

        private const string Initials = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// End of the first GB2312 level (last code with a pinyin order).
        /// </summary>
        private const int LevelOneEnd = 55289;

        /// <summary>
        /// Looks up ch; throws NotSupportedException for a character it does not know.
        /// </summary>
        public ChineseChar(char ch)
        {
            byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(new[] { ch });
            int code = bytes.Length == 2 ? bytes[0] * 256 + bytes[1] : 0;
            if (code < Starts[0] || code > LevelOneEnd)
            {
                throw new NotSupportedException("Character is not supported.");
            }
            int index = Starts.Length - 1;
            while (code < Starts[index])
            {
                index--;
            }
            Pinyins = new ReadOnlyCollection<string>(new[] { Initials[index].ToString() });
        }

        /// <summary>
        /// The character's readings (here: its pinyin initial).
        /// </summary>
        public ReadOnlyCollection<string> Pinyins { get; private set; }
    }
}
