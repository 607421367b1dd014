/*
 * Plain data holders for electronic-invoice settings. A top-level object carries an on/off flag, a
 * type string and a list of entries, one set of details per branch. Each entry holds the branch
 * code, an appid, its own type string and the tax-header, issuing-point and certificate details.
 * The properties only read and write their backing fields, with no validation or defaulting, so
 * the code that fills them decides which values are valid.
 */
using System.Collections.Generic;

namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public class Invoice_config_info
    {
        /// <summary>
        /// Defaults to false until set, so a newly created object reads as switched off.
        /// </summary>
        private bool _invoice_state;
        /// <summary>
        /// 记账软件开启状态
        /// </summary>
        public bool invoice_state
        {
            get { return _invoice_state; }
            set { _invoice_state = value; }
        }
        private string _invoice_type;
        /// <summary>
        /// 记账网接类型
        /// </summary>
        public string invoice_type
        {
            get { return _invoice_type;}
            set {_invoice_type=value; }
        }

        /// <summary>
        /// Not initialized, so it stays null until assigned, and callers must check for null before
        /// iterating.
        /// </summary>
        private List<Invoice_config_data> _Invoice_config_datas;
        /// <summary>
        /// 不同抬头数据
        /// </summary>
        public List<Invoice_config_data> Invoice_config_datas
        {
            get { return _Invoice_config_datas; }
            set { _Invoice_config_datas = value; }
        }
    }
    /// <summary>
    /// One entry per branch, but nothing here enforces that branch_no values are unique within the
    /// list.
    /// </summary>
    public class Invoice_config_data
    {
        private string _branch_no;
        /// <summary>
        /// 门市编码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _appid;
        /// <summary>
        /// 小程序appid
        /// </summary>
        public string appid
        {
            get { return _appid; }
            set { _appid = value; }
        }

        /// <summary>
        /// Stored separately from the invoice_type on Invoice_config_info, and nothing here keeps
        /// the two in agreement.
        /// </summary>
        private string _invoice_type;
        /// <summary>
        /// 电子发票类型
        /// </summary>
        public string invoice_type
        {
            get { return _invoice_type; }
            set { _invoice_type = value; }
        }

        private string _invoice_head_no;
        /// <summary>
        /// 电子发票单位税号
        /// </summary>
        public string invoice_head_no
        {
            get { return _invoice_head_no; }
            set { _invoice_head_no = value; }
        }

        private string _invoice_head_name;
        /// <summary>
        /// 电子发票单位名称
        /// </summary>
        public string invoice_head_name
        {
            get { return _invoice_head_name; }
            set { _invoice_head_name = value; }
        }

        private string _invoice_org_code;
        /// <summary>
        /// 电子发票开票点编码
        /// </summary>
        public string invoice_org_code
        {
            get { return _invoice_org_code; }
            set { _invoice_org_code = value; }
        }

        /// <summary>
        /// The path and the password in the next field are kept as a pair, and neither is checked
        /// here for existence or format.
        /// </summary>
        private string _cert_file_path;
        /// <summary>
        /// 证书文件路径
        /// </summary>
        public string cert_file_path
        {
            get { return _cert_file_path; }
            set { _cert_file_path = value; }
        }

        private string _cert_file_pwd;
        /// <summary>
        /// 证书文件密码（发票平台提供）
        /// </summary>
        public string cert_file_pwd
        {
            get { return _cert_file_pwd; }
            set { _cert_file_pwd = value; }
        }
    }
}
