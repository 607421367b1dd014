/*
 * One purchase-plan line for a single item, carrying category, supplier and unit codes and names,
 * an in_price, three decimal quantities and a flowIds string. Each property just returns or stores
 * its private field; nothing is computed, validated or kept consistent between fields. Unset
 * strings stay null and unset decimals stay 0.
 */
namespace ObmeNia.Service.Models
{
    public class PoPlanCollectItem
    {
        /// <summary>
        /// No code here ties this to the owning PoPlanCollect.class_no; the two agree only if
        /// whoever fills the objects sets them so.
        /// </summary>
        private string _class_no;
        private string _item_no;
        private string _item_name;
        private string _sup_no;
        private string _sup_name;
        /// <summary>
        /// Stored independently of sup_name and sup_no; changing one does not update the others.
        /// </summary>
        private string _sup_pym;
        private string _unit_no;
        private string _unit_name;
        /// <summary>
        /// in_price and the three quantity fields accept any decimal, including negatives, and none
        /// is derived from another, so wait_purch_qty is not reduced when already_purch_qty grows.
        /// </summary>
        private decimal _in_price;
        private decimal _wait_purch_qty;
        private decimal _already_purch_qty;
        private decimal _stock_qty;
        private string _flowIds;

        /// <summary>
        /// 分类
        /// </summary>
        public string class_no
        {
            get { return _class_no; }
            set { _class_no = value; }
        }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }

        /// <summary>
        /// 供应商拼音简写
        /// </summary>
        public string sup_pym
        {
            get { return _sup_pym; }
            set { _sup_pym = value; }
        }

        /// <summary>
        /// 单位编号
        /// </summary>
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit_name
        {
            get { return _unit_name; }
            set { _unit_name = value; }
        }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }

        /// <summary>
        /// 等待采购量 
        /// </summary>
        public decimal wait_purch_qty
        {
            get { return _wait_purch_qty; }
            set { _wait_purch_qty = value; }
        }

        /// <summary>
        /// 已采购数量
        /// </summary>
        public decimal already_purch_qty
        {
            get { return _already_purch_qty; }
            set { _already_purch_qty = value; }
        }

        /// <summary>
        /// 库存量
        /// </summary>
        public decimal stock_qty
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }


        /// <summary>
        /// Held as one opaque string; no splitting or parsing of it happens in this class.
        /// </summary>
        public string flowIds
        {
            get { return _flowIds; }
            set { _flowIds = value; }
        }
    }
}
