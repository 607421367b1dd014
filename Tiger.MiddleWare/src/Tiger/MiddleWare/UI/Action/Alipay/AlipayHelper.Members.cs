using System.Collections.Generic;
using System.Data;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// The members of the Alipay helper that its pages call under other names.
    /// </summary>
    partial class AlipayHelper
    {
        /// <summary>
        /// The shared instance (the same one as _AlipayHelper).
        /// </summary>
        public static AlipayHelper Instance
        {
            get { return _alipayHelper; }
        }

        private AlipayGlobal _Global
        {
            get { return new AlipayGlobal(GlobalHelper._Global); }
        }

        /// <summary>
        /// The POS settings row read by GeToken.
        /// </summary>
        private DataRow PosSet;

        /// <summary>
        /// Categories by id.
        /// </summary>
        public Dictionary<string, AlipayBranchItemTypeInfo> CategoryIds = new Dictionary<string, AlipayBranchItemTypeInfo>();

        /// <summary>
        /// True when no Alipay settings are loaded.
        /// </summary>
        internal bool IsStatus(object info)
        {
            return !(info is AlipaySettingInfo);
        }

        /// <summary>
        /// True when the settings point at the Alipay sandbox gateway.
        /// </summary>
        internal bool IsDevelop(object info)
        {
            AlipaySettingInfo setting = info as AlipaySettingInfo;
            return setting != null && ConvertHelper.ToString(setting.CAlipayUrl).Contains("alipaydev");
        }

        /// <summary>
        /// True when the settings hold no access token for the Alipay platform.
        /// </summary>
        internal bool IsLooginAlipayPlatform(object info)
        {
            AlipaySettingInfo setting = info as AlipaySettingInfo;
            return setting == null || string.IsNullOrEmpty(setting.AccessToken);
        }

        /// <summary>
        /// Stores each shop's application id, replacing an earlier row of the same id.
        /// </summary>
        internal void SetAlipayFlowID(Dictionary<string, string> flows)
        {
            string message = "";
            foreach (KeyValuePair<string, string> flow in flows)
            {
                DeleteAlipayFlowID(flow.Value, ref message);
                InsertAlipayFlowID(flow.Key, flow.Value, ref message);
            }
        }

        internal List<AlipayBranchItemTypeInfo> GetAlipayBranchTypes(int level, string parentId)
        {
            return (List<AlipayBranchItemTypeInfo>)GetBranchItemType(level, parentId);
        }

        internal dynamic GetKindByLevelAndParentId(int level, string parentId)
        {
            return GetBranchItemType(level, parentId);
        }

        /// <summary>
        /// The areas below the given one.
        /// </summary>
        internal List<AreaInfo> GetAreas(AreaInfo area)
        {
            return GetAreas(area == null ? "" : area.AreaID);
        }

        /// <summary>
        /// True when the target store already has an Alipay shop application.
        /// </summary>
        internal bool IsHaveAuth(string storeID, string targetStoreID)
        {
            Dictionary<string, string> flows = null;
            string message = "";
            return GetAlipayFlowID(ref flows, ref message) && flows.ContainsKey(targetStoreID);
        }
    }
}
