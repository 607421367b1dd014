namespace Tiger.MiddleWare.Models
{
    using System;
    using System.Runtime.Serialization;
    using Tiger.Data;


    /// <summary>
    /// 供應商資料介面參考【國際物流】 
    /// </summary>
    [DataContractAttribute]
    public struct W82HLSupInfo
    {

        #region rpt_EMP_AMT
        /// <summary>
        /// 供應商編號
        /// </summary>
        [DataMemberAttribute()]
        public string sup_no { get; set; }

        /// <summary>
        /// 簡稱
        /// </summary>
        [DataMemberAttribute()]
        public string pym { get; set; }

        /// <summary>
        /// 供應商名稱
        /// </summary>
        [DataMemberAttribute()]
        public string sup_name { get; set; }

        /// <summary>
        /// 供應商類別
        /// </summary>
        [DataMemberAttribute()]
        public int sup_type { get; set; }

        /// <summary>
        /// 地區別
        /// </summary>
        [DataMemberAttribute()]
        public string region_no { get; set; }

        /// <summary>
        /// 聯絡人
        /// </summary>
        [DataMemberAttribute()]
        public string sup_linkman_b { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        [DataMemberAttribute()]
        public string sup_address_b { get; set; }

        /// <summary>
        /// 郵遞區號
        /// </summary>
        [DataMemberAttribute()]
        public string sup_post_b { get; set; }

        /// <summary>
        /// 電話
        /// </summary>
        [DataMemberAttribute()]
        public string sup_tel_b { get; set; }

        /// <summary>
        /// 傳真
        /// </summary>
        [DataMemberAttribute()]
        public string sup_fax_b { get; set; }

        /// <summary>
        /// 進口銀行 Bank Name
        /// </summary>
        [DataMemberAttribute()]
        public string account_bank { get; set; }

        /// <summary>
        /// 進口銀行帳號
        /// </summary>
        [DataMemberAttribute()]
        public string account_no { get; set; }

        /// <summary>
        /// 是否啟動
        /// </summary>
        [DataMemberAttribute()]
        public bool display_flag { get; set; }

        /// <summary>
        /// 修改人

        /// </summary>
        [DataMemberAttribute()]
        public string oper_id { get; set; }

        /// <summary>
        /// 修改日期
        /// </summary>
        [DataMemberAttribute()]
        public DateTime oper_date { get; set; }
        #endregion


    }
}
