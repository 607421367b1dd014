namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 出貨撿貨明細
    /// </summary>
    public class TaPickItem
    {
        /// <summary>
        /// 撿貨單號碼
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 商品代號
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 商品名稱
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 需求數量
        /// </summary>
        public decimal need_qty { get; set; }
        /// <summary>
        /// 是否為第一次撿貨
        /// </summary>
        public int frist_pick { get; set; }
        /// <summary>
        /// 撿貨數量
        /// </summary>
        public string pick_qty { get; set; }
        /// <summary>
        /// 撿貨包裝
        /// </summary>
        public string pick_pack { get; set; }
        /// <summary>
        /// 查核出庫數量
        /// </summary>
        public string check_out { get; set; }
        /// <summary>
        /// 已裝車量
        /// </summary>
        public string load_qty { get; set; }
        /// <summary>
        /// 撿貨進度
        /// </summary>
        public decimal? speed_prog { get; set; }
        /// <summary>
        /// 實撿量
        /// </summary>
        public decimal? real_qty { get; set; }
       
        /// <summary>
        /// 出貨撿貨據貨分店資料
        /// </summary>
        public TaPickItemBranch[] ItemBranch { get; set; }
    }
}
