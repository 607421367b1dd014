/*
 * Holds one element's position, size, font, barcode and text settings as plain settable
 * properties, plus a static helper that turns a System.Drawing.Font into a comma-separated
 * Name=value string.
 */
namespace ObmeNia.Service.Tool
{
    public class PriceEle{
        public string position { get; set; }
        public string position2 { get; set; }
        public string size { get; set; }
        public string font { get; set; }
        public int? ele_type { get; set; }
        public int linewidth { get; set; }

        public string barcode_format { get; set; }

        public string text { get; set; }
        public string member { get; set; }
        public string format { get; set; }
        public string folding { get; set; }

        /// <summary>
        /// Returns an empty string for a null font; otherwise it reads the font's public properties
        /// by reflection, in the order GetProperties returns them.
        /// </summary>
        public static string FontToString(System.Drawing.Font _f){
            string str="";
            if (_f == null){
                return "";
            }

            System.Reflection.PropertyInfo[] pInfoArray = typeof(System.Drawing.Font).GetProperties();
            foreach (System.Reflection.PropertyInfo pInfo in pInfoArray){
                var value = pInfo.GetValue(_f,null);
                // The comma goes before each entry after the first, so the string never starts
                // with one.
                if (str != "")
                {
                    str = str + ",";
                }
                if (value != null){
                    str += pInfo.Name + "=" + value.ToString();
                }
                // Stops once Style is written, so any property listed after it is left out.
                if (pInfo.Name == "Style"){
                    break;
                }
            }
            return str;
        }

        public string display { get; set; }
        public int? x { get; set; }
        public int? y { get; set; }
        public int? width { get; set; }
        public int? height { get; set; }
        public string founts { get; set; }
        public int? font_size { get; set; }
        public string font_bold { get; set; }
        public string font_border { get; set; }
    }
}
