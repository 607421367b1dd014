

/*
 * Groups one warehouse's share of a transfer: an electronic sheet number, the warehouse code and
 * name, and the array of item lines for that warehouse. Every property only reads or writes its
 * field, with no base class and no validation.
 */
namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 调拨 仓库头
    /// </summary>
    public class TaPickBranch
    {
        private string _ta_sheet_no;            //电子单号
        private string _Branch_no;              //仓库编号
        private string _Branch_name;            //仓库名称
        /// <summary>
        /// Null until assigned, and held by reference rather than copied.
        /// </summary>
        private TaPickItemBranch[] _ItemBranch; //分仓明细

        /// <summary>
        /// 电子单号
        /// </summary>
        public string ta_sheet_no
        {
            get { return _ta_sheet_no; }
            set { _ta_sheet_no = value; }
        }

        /// <summary>
        /// 仓库编号
        /// </summary>
        public string Branch_no
        {
            get { return _Branch_no; }
            set { _Branch_no = value; }
        }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string Branch_name
        {
            get { return _Branch_name; }
            set { _Branch_name = value; }
        }

        /// <summary>
        /// 分仓明细
        /// </summary>
        public TaPickItemBranch[] ItemBranch
        {
            get { return _ItemBranch; }
            set { _ItemBranch = value; }
        }
    }
}
