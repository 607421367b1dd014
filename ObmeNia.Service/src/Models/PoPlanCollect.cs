/*
 * A category's group of PoPlanCollectItem rows, derived from BaseData; every property only reads
 * or writes its backing field, with no checks.
 */
namespace ObmeNia.Service.Models
{
    public class PoPlanCollect : BaseData
    {
        private string _class_no;
        private string _class_name;
        private PoPlanCollectItem[] _items;

        /// <summary>
        /// 分类编号
        /// </summary>
        public string class_no
        {
            get { return _class_no; }
            set { _class_no = value; }
        }

        /// <summary>
        /// 分类名
        /// </summary>
        public string class_name
        {
            get { return _class_name; }
            set { _class_name = value; }
        }


        /// <summary>
        /// Stores the caller's array itself, not a copy, so later edits to that array show here;
        /// null until set.
        /// </summary>
        public PoPlanCollectItem[] Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
