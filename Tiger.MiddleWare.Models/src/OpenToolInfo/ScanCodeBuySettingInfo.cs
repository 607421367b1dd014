/*
 * Settings for scan-code buying: an app ID, a URL and a list of branches. Each branch keeps its
 * number, name, latitude, longitude and view area as strings.
 */
using System.Collections.Generic;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public class ScanCodeBuySettingInfo
    {
        public ScanCodeBuySettingInfo() { }
        public string AppID { get; set; }
        public string ScbUrl { get; set; }
        /// <summary>
        /// Null until assigned, because the constructor creates no list.
        /// </summary>
        public List<ScanCodeBuyBranchInfo> OpenBranchs { get; set; }
    }
    public class ScanCodeBuyBranchInfo
    {
        public ScanCodeBuyBranchInfo() { }
        public string BranchNo { get; set; }
        public string PositionLat { get; set; }
        public string PositionLon { get; set; }
        public string ViewArea { get; set; }
        public string BranchName { get; set; }
    }
}
