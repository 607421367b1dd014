namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 出貨撿貨主檔
    /// </summary>
    public class TaPickMaster
    {       
        /// <summary>
        /// 撿貨單號碼
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 出貨日期
        /// </summary>
        public string work_date { get; set; }
        /// <summary>
        /// 配送路線代號清單
        /// </summary>
        public string route_no_list { get; set; }
        /// <summary>
        /// 撿貨人代號
        /// </summary>
        public string pick_gp { get; set; }
        /// <summary>
        /// 撿貨人姓名
        /// </summary>
        public string pick_name { get; set; }
        /// <summary>
        /// 據貨分店代號清單
        /// </summary>
        public string branch_no_list { get; set; }
        /// <summary>
        /// 據貨分店名稱清單
        /// </summary>
        public string branch_name_list { get; set; }
        /// <summary>
        /// 傳票號碼
        /// </summary>
        public string voucher_no { get; set; }
        /// <summary>
        /// 庫存是否結算
        /// </summary>
        public string is_end { get; set; }
        /// <summary>
        /// 第一個分店代號(出直配單)
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 第一個分店名稱(出直配單)
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 操作人員代號
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作人員姓名
        /// </summary>
        public string oper_user { get; set; }
        /// <summary>
        /// 用來顯示是要顯示明細還是總和
        /// </summary>
        public string show_detail { get; set; }

        /// <summary>
        /// 撿貨明細
        /// </summary>
        public TaPickItem[] items { get; set; }
    }
}
