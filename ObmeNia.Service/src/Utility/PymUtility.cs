/*
 * Turns a string into a pinyin-initial abbreviation. Printable ASCII characters pass through
 * unchanged; each other character becomes the first letter of its first pinyin reading from the
 * PinYinConverter library, or stays itself when that lookup fails.
 */
using Microsoft.International.Converters.PinYinConverter;

namespace ObmeNia.Service.Utility
{
    public class PymUtility
    {
        public static string GetPYString(string str) {
            string pYString = "";
            for (int i = 0; i < str.Length; i++) {
                char ch = str[i];
                // '!' to '~' is printable ASCII without the space, so spaces and all non-ASCII
                // characters go to the pinyin lookup.
                if (ch < '!' || ch > '~') {
                    pYString = pYString + GetShortPinyin(ch.ToString()).ToString();
                }
                else {
                    pYString = pYString + ch;
                }
            }
            return pYString;
        }
        private static string GetShortPinyin(object str) {
            string str2 = (string)str;
            string pinyin = string.Empty;
            int num = 0;
            while (num < str2.Length) {
                char c = str2[num];
                try {
                    string reading = new ChineseChar(c).Pinyins[0].ToString();
                    // Only the first letter is kept, e.g. a reading "ZHONG1" gives "Z".
                    pinyin = pinyin + reading.Substring(0, 1);
                }
                catch {
                    // Any failure of the lookup, such as a character with no reading, keeps the
                    // original character.
                    pinyin = pinyin + c.ToString();
                }
                num++;
            }
            return pinyin;
        }

        private static string GetPinyin(object str) {
            string pinyin = string.Empty;
            string str2 = (string)str;
            for (int i = 0; i < str2.Length; i++) {
                char c = str2[i];
                try {
                    string reading = new ChineseChar(c).Pinyins[0].ToString();
                    // Cutting the last character drops the trailing tone digit, e.g. "ZHONG1"
                    // gives "ZHONG".
                    pinyin = pinyin + reading.Substring(0, reading.Length - 1);
                }
                catch {
                    pinyin = pinyin + c.ToString();
                }
            }
            return pinyin;
        }
    }
}
