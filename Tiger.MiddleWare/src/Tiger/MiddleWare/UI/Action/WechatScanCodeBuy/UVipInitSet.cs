using System.Collections.Generic;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.WechatScanCodeBuy
{
    /// <summary>
    /// 会员初始设置
    /// </summary>
    public class UVipInitSet : UVipInitSetBase
    {
        protected override List<ListSource> GetVipType()
        {
            return ScanCodeBuyHelper._scbHelper.GetVipType();
        }

        protected override List<ListSource> GetVipRegion()
        {
            return ScanCodeBuyHelper._scbHelper.GetVipRegion();
        }

        protected override List<ListSource> GetVipUser()
        {
            return ScanCodeBuyHelper._scbHelper.GetVipUser();
        }

        protected override Dictionary<string, string> GetVipInitSetting(List<string> keys)
        {
            return ScanCodeBuyHelper._scbHelper.GetVipInitSetting(keys);
        }

        protected override bool SetVipInitSetting(Dictionary<string, string> vals, ref string msg)
        {
            return ScanCodeBuyHelper._scbHelper.SetVipInitSetting(vals, ref msg);
        }
    }
}
