/*
 * Describes one app function entry: string id and name, an integer category, a version string, a
 * sort position, a page address with its parameter string, and three spare text fields. All
 * properties are direct field pass-throughs with no validation and no defaults beyond those of
 * each field's type.
 */
namespace ObmeNia.Service.Models
{ 
    /// <summary>
    /// 功能说明:app功能列表对象
    /// </summary>
    public class app_func_list
    {
        private string func_id_;
        private string func_name_;
        /// <summary>
        /// An int like the category type's id, but nothing in this class checks that the value
        /// names an existing category; when unset it is 0.
        /// </summary>
        private int func_cls_;
        /// <summary>
        /// Kept as a string, so comparing versions with ordinal string ordering treats "10" as less
        /// than "9".
        /// </summary>
        private string func_version_;
        private int sort_no_;
        /// <summary>
        /// Stored as given; nothing here combines it with func_parm, so building a full address is
        /// up to callers.
        /// </summary>
        private string func_href_;
        private string func_parm_;
        /// <summary>
        /// Untyped spare fields; any meaning is set by callers.
        /// </summary>
        private string other1_;
        private string other2_;
        private string other3_;
        /// <summary>
        /// 功能ID
        /// </summary>
        public string func_id
        {
            set { func_id_ = value; }
            get { return func_id_; }
        }
        /// <summary>
        /// 功能名称
        /// </summary>
        public string func_name
        {
            set { func_name_ = value; }
            get { return func_name_; }
        }
        /// <summary>
        /// 功能分组
        /// </summary>
        public int func_cls
        {
            set { func_cls_ = value; }
            get { return func_cls_; }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        public string func_version
        {
            set { func_version_ = value; }
            get { return func_version_; }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int sort_no
        {
            set { sort_no_ = value; }
            get { return sort_no_; }
        }
        /// <summary>
        /// 页面地址
        /// </summary>
        public string func_href
        {
            set { func_href_ = value; }
            get { return func_href_; }
        }
        /// <summary>
        /// 参数
        /// </summary>
        public string func_parm
        {
            set { func_parm_ = value; }
            get { return func_parm_; }
        }
        /// <summary>
        /// 保留1
        /// </summary>
        public string other1
        {
            set { other1_ = value; }
            get { return other1_; }
        }
        /// <summary>
        /// 保留2
        /// </summary>
        public string other2
        {
            set { other2_ = value; }
            get { return other2_; }
        }
        /// <summary>
        /// 保留3
        /// </summary>
        public string other3
        {
            set { other3_ = value; }
            get { return other3_; }
        }

    }
}
