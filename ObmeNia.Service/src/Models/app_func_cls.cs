/*
 * Describes one category of app functions by numeric id, display name and sort position, each
 * exposed as a plain field-backed property.
 */
namespace ObmeNia.Service.Models
{ 
    /// <summary>
    /// 功能说明:app功能分管类对象
    /// </summary>
    public class app_func_cls
    { 
        private int func_cls_id_;
        private string func_cls_name_;
        /// <summary>
        /// Defaults to 0 for a new instance; nothing here stops two categories from sharing a
        /// sort_no, so ties are left to whoever sorts.
        /// </summary>
        private int sort_no_;
        /// <summary>
        /// 功能类别ID
        /// </summary>
        public int func_cls_id
        {
            set { func_cls_id_ = value; }
            get { return func_cls_id_; }
        }
        /// <summary>
        /// 功能类名称
        /// </summary>
        public string func_cls_name
        {
            set { func_cls_name_ = value; }
            get { return func_cls_name_; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int sort_no
        {
            set { sort_no_ = value; }
            get { return sort_no_; }
        }  

    }
}
