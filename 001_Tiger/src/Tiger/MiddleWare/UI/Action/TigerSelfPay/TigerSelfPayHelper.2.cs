using System.Collections.Generic;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    partial class TigerSelfPayHelper
    {
        /// <summary>
        /// Sets up a new helper: it starts with no bags read.
        /// </summary>
        private static void Initialize(TigerSelfPayHelper helper)
        {
            helper._bags = new List<string>();
        }

        /// <summary>
        /// Keeps the chosen banners, in their order, as the system option TigerSelfPayBanners
        /// (their image guids, comma separated).
        /// </summary>
        public static bool SetBanners(List<TigerSelfBannerInfo> banners)
        {
            List<string> guids = new List<string>();
            foreach (TigerSelfBannerInfo banner in banners)
            {
                guids.Add(banner.img_guid);
            }
            return GlobalHelper._Global.SetSysOptionValue("TigerSelfPayBanners", string.Join(",", guids));
        }
    }
}
