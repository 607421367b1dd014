using System.Collections.Generic;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    /// <summary>
    /// 会员初始设置
    /// </summary>
    public class UVipInitSet : UVipInitSetBase
    {
        protected override List<ListSource> GetVipType()
        {
            return TigerSelfPayHelper._scbHelper.GetVipType();
        }

        protected override List<ListSource> GetVipRegion()
        {
            return TigerSelfPayHelper._scbHelper.GetVipRegion();
        }

        protected override List<ListSource> GetVipUser()
        {
            return TigerSelfPayHelper._scbHelper.GetVipUser();
        }

        protected override Dictionary<string, string> GetVipInitSetting(List<string> keys)
        {
            return TigerSelfPayHelper._scbHelper.GetVipInitSetting(keys);
        }

        protected override bool SetVipInitSetting(Dictionary<string, string> vals, ref string msg)
        {
            return TigerSelfPayHelper._scbHelper.SetVipInitSetting(vals, ref msg);
        }
    }
}
