using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Tiger.MiddleWare.UI.Properties
{
    /// <summary>
    /// Images the forms read from Resources.resx (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Tiger.MiddleWare.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap TigerSvr => (Bitmap)ResourceManager.GetObject("TigerSvr", Culture);

        internal static Bitmap err_1 => (Bitmap)ResourceManager.GetObject("err_1", Culture);

        internal static Bitmap line_use_1 => (Bitmap)ResourceManager.GetObject("line_use_1", Culture);

        internal static Bitmap o1 => (Bitmap)ResourceManager.GetObject("o1", Culture);

        internal static Bitmap register_1 => (Bitmap)ResourceManager.GetObject("register_1", Culture);

        internal static Bitmap run_1 => (Bitmap)ResourceManager.GetObject("run_1", Culture);

        internal static Bitmap setting_1 => (Bitmap)ResourceManager.GetObject("setting_1", Culture);

        internal static Bitmap stop_1 => (Bitmap)ResourceManager.GetObject("stop_1", Culture);

        internal static Bitmap 帮_助 => (Bitmap)ResourceManager.GetObject("帮_助", Culture);

        internal static Bitmap 最大化 => (Bitmap)ResourceManager.GetObject("最大化", Culture);

        internal static Bitmap 最小化 => (Bitmap)ResourceManager.GetObject("最小化", Culture);
    }
}
