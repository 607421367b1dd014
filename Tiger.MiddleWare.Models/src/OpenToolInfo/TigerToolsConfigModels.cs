/*
 * Holds settings for several tool features as plain property bags: scheduled data backup and
 * restarts, a mobile assistant endpoint, payment merchant settings and a supplier query endpoint.
 * The types carry no behaviour, and every member is an auto-property with a public getter and
 * setter, so all values come from whatever code fills them in.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    /// <summary>
    /// Combines backup settings with login details and a restart schedule in one object.
    /// </summary>
    public class BakDataInfo
    {
        public string Time { get; set; }
        public bool TimeBak { get; set; }
        public bool TimeDaysum { get; set; }
        public string BakPath { get; set; }
        public bool BakZip { get; set; }
        public string BakZipPath { get; set; }
        /// <summary>
        /// Nothing here limits the value, so zero or negative numbers pass through unchanged.
        /// </summary>
        public int BakNumber { get; set; }

        public bool CloseSystem { get; set; }
        public string Account { get; set; }
        public string PassWord { get; set; }

        public bool Remove_Ruffix { get; set; }
        public bool Restart_Soft { get; set; }
        public bool Restart_PC { get; set; }

        /// <summary>
        /// Seven independent flags, one per weekday; the class does not fix which day each number
        /// stands for.
        /// </summary>
        public bool Restart_Week1 { get; set; }
        public bool Restart_Week2 { get; set; }
        public bool Restart_Week3 { get; set; }
        public bool Restart_Week4 { get; set; }
        public bool Restart_Week5 { get; set; }
        public bool Restart_Week6 { get; set; }
        public bool Restart_Week7 { get; set; }

        /// <summary>
        /// Kept as a plain string with no parsing, so any format check falls to the code that reads
        /// it.
        /// </summary>
        public string Restart_Time { get; set; }

        /// <summary>
        /// Leaves strings null, flags false and BakNumber zero.
        /// </summary>
        public BakDataInfo()
        {

        }
    }

    public class TigerMobileAssistantInfo
    {
        public string MobileAssistantUrl { get; set; }

        public bool webservice { get; set; }

        public TigerMobileAssistantInfo()
        {

        }

    }

    /// <summary>
    /// Inherits the members of SettingBase alongside the payment fields below.
    /// </summary>
    public class TigerPaySettingInfo : SettingBase
    {
        /// <summary>
        /// 一次性支付地址
        /// </summary>
        public string first_pay { get; set; }

        /// <summary>
        /// 一次性支付机构号
        /// </summary>
        public string ccb_branchno { get; set; }

        /// <summary>
        /// 建行支付商户代码
        /// </summary>
        public string ccb_mchid { get; set; }

        /// <summary>
        /// 建行支付私钥
        /// </summary>
        public string ccb_mchkey { get; set; }

        /// <summary>
        /// 建行支付柜台号
        /// </summary>
        public string ccb_posid { get; set; }

        /// <summary>
        /// 福银商户号
        /// </summary>
        public string fy_mchid { get; set; }

        /// <summary>
        /// 旅商商户号
        /// </summary>
        public string ls_mchid { get; set; }

        /// <summary>
        /// 农行支付商户代码
        /// </summary>
        public string cib_mchid { get; set; }

        /// <summary>
        /// 农行支付私钥
        /// </summary>
        public string cib_mchkey { get; set; }

        /// <summary>
        /// 是否禁止补录商品信息
        /// </summary>
        public bool nouploaditem { get; set; }

        /// <summary>
        /// 旅商支付商户信息列表
        /// </summary>
        public Dictionary<string, string> ls_branch_machs { get; set; }

        /// <summary>
        /// Leaves ls_branch_machs null rather than empty, so callers must check it before
        /// enumerating.
        /// </summary>
        public TigerPaySettingInfo()
        {

        }
    }

    /// <summary>
    /// Same shape as TigerMobileAssistantInfo: an endpoint string plus a webservice flag.
    /// </summary>
    public class TigerSupplierQueryInfo
    {
        public string SupplierQueryUrl { get; set; }

        public bool webservice { get; set; }

        /// <summary>
        /// Defaults are a null URL and a false webservice flag.
        /// </summary>
        public TigerSupplierQueryInfo()
        {

        }

    }
}
