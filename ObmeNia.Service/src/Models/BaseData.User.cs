/*
 * Defines the data contracts for a user session payload, serialized by WCF's
 * DataContractSerializer. Every class shares one contract namespace, so they travel together. user
 * adds operator, branch, version and permission strings to BaseData. It also nests arrays of power
 * and function entries, a ReviewFlagEntity array and a VerifysignEntity. VerifysignEntity in turn
 * holds OcsInfo, BaBranch and machine entries. There is no logic here beyond constructor defaults.
 * The serializer does not run constructors when deserializing, so those defaults apply only to
 * objects built in code.
 */
namespace ObmeNia.Service.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ServiceModel;


    /// <summary>
    /// The contract namespace and the property names make up the wire names, because no DataMember
    /// sets a Name. Renaming a property or changing this namespace breaks every client that
    /// exchanges this type. Members without an Order are written after the BaseData members, in
    /// alphabetical order.
    /// </summary>
    [DataContract(
       Namespace = "RestSample.WCF.RestService")]
    public class user : BaseData
    {
        /// <summary>
        /// Each backing field defaults to null. Permission switches, validity dates and addresses
        /// are all kept as strings here, so nothing in this class checks their format or allowed
        /// values.
        /// </summary>
        private string _oper_id;
        private string _cashier_id;
        private string _oper_user;
        private string _branch_no;
        private string _branch_name;
        private string _oper_role;
        private string _version_name;
        private string _edition;
        private string _valid_date;
        private string _terminal;
        private string _see_inprice;
        private string _see_not_stock;
        private string _see_sale_price;
        private string _see_remark;
        private string _see_base_price;
        private string _see_pd_stock;
        private string _see_pd_piece_price;
        private string _see_pd_piece_total_price;
        private string _mid_ware_ip;
        private string _itemRepeat;
        private string _use_2unit_flag;
        /// <summary>
        /// The three array fields are null until something assigns them. The setters keep the
        /// caller's array reference itself, so later changes to that array show through the
        /// property.
        /// </summary>
        private m_power[] _powers;
        private app_func_cls[] _func_clss;
        private app_func_list[] _funcs;
        private VerifysignEntity _verifysign;

        /// <summary>
        /// 操作员编号
        /// </summary>
        [DataMember]
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// 收银员编号
        /// </summary>
        [DataMember]
        public string cashier_id
        {
            get { return _cashier_id; }
            set { _cashier_id = value; }
        }
        /// <summary>
        /// 操作员姓名
        /// </summary>
        [DataMember]
        public string oper_user
        {
            get { return _oper_user; }
            set { _oper_user = value; }
        }

        /// <summary>
        /// 企业编号
        /// </summary>
        [DataMember]
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// 企业名称
        /// </summary>
        [DataMember]
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        /// <summary>
        /// 操作员角色
        /// </summary>
        [DataMember]
        public string oper_role
        {
            get { return _oper_role; }
            set { _oper_role = value; }
        }
        /// <summary>
        /// 收银机版本
        /// </summary>
        [DataMember]
        public string version_name
        {
            get { return _version_name; }
            set { _version_name = value; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        [DataMember]
        public string edition
        {
            get { return _edition; }
            set { _edition = value; }
        }
        /// <summary>
        /// 有效期
        /// </summary>
        [DataMember]
        public string valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        /// <summary>
        /// 终端机型
        /// </summary>
        [DataMember]
        public string terminal
        {
            get { return _terminal; }
            set { _terminal = value; }
        }

        /// <summary>
        /// 查看进价
        /// </summary>
        [DataMember]
        public string see_inprice
        {
            get { return _see_inprice; }
            set { _see_inprice = value; }
        }
        /// <summary>
        /// 查看库存
        /// </summary>
        [DataMember]
        public string see_not_stock
        {
            get { return _see_not_stock; }
            set { _see_not_stock = value; }
        }

        /// <summary>
        /// 查看售价
        /// </summary>
        [DataMember]
        public string see_sale_price
        {
            get { return _see_sale_price; }
            set { _see_sale_price = value; }
        }
        /// <summary>
        /// 查看备注
        /// </summary>
        [DataMember]
        public string see_remark
        {
            get { return _see_remark; }
            set { _see_remark = value; }
        }

        /// <summary>
        /// 查看批发价
        /// </summary>
        [DataMember]
        public string see_base_price
        {
            get { return _see_base_price; }
            set { _see_base_price = value; }
        }
        /// <summary>
        /// 查看盘点库存
        /// </summary>
        [DataMember]
        public string see_pd_stock
        {
            get { return _see_pd_stock; }
            set { _see_pd_stock = value; }
        }

        /// <summary>
        /// 查看拆零售价 true：所有人都可以查看。 Operation ：普通员工不能查看
        /// </summary>
        [DataMember]
        public string see_pd_piece_price
        {
            get { return _see_pd_piece_price; }
            set { _see_pd_piece_price = value; }
        }

        /// <summary>
        /// 查看拆零采购总价 true：所有人都可以查看。 Operation ：普通员工不能查看
        /// </summary>
        [DataMember]
        public string see_pd_piece_total_price
        {
            get { return _see_pd_piece_total_price; }
            set { _see_pd_piece_total_price = value; }
        }


        /// <summary>
        /// 中间件服务
        /// </summary>
        [DataMember]
        public string mid_ware_ip
        {
            get { return _mid_ware_ip; }
            set { _mid_ware_ip = value; }
        }
        /// <summary>
        /// 允许加入重复一物多码
        /// </summary>
        [DataMember]
        public string itemRepeat
        {
            get { return _itemRepeat; }
            set { _itemRepeat = value; }
        }
        /// <summary>
        /// 是否使用双单位
        /// </summary>
        [DataMember]
        public string use_2unit_flag
        {
            get { return _use_2unit_flag; }
            set { _use_2unit_flag = value; }
        }

        [DataMember]
        public m_power[] powers
        {
            get { return _powers; }
            set { _powers = value; }
        }

        [DataMember]
        public app_func_cls[] func_clss
        {
            get { return _func_clss; }
            set { _func_clss = value; }
        }
        [DataMember]
        public app_func_list[] funcs
        {
            get { return _funcs; }
            set { _funcs = value; }
        }
        /// <summary>
        /// Stays null unless a caller assigns it, because user has no constructor that creates a
        /// VerifysignEntity.
        /// </summary>
        [DataMember]
        public VerifysignEntity verifysign
        {
            get { return _verifysign; }
            set { _verifysign = value; }
        }

        /// <summary>
        /// The backing field for this property is declared just below it. Placing a field after its
        /// property has no effect on serialization.
        /// </summary>
        [DataMember]
        public ReviewFlagEntity[] review_flags
        {
            get { return _review_flags; }
            set { _review_flags = value; }
        }
        private ReviewFlagEntity[] _review_flags;
    }

    /// <summary>
    /// Carries one set of review, status, audit, edit and print flags as strings. The flags'
    /// meanings are not interpreted anywhere in these types.
    /// </summary>
    [DataContract(
       Namespace = "RestSample.WCF.RestService")]
    public class ReviewFlagEntity
    {
        /// <summary>
        /// Only review_flag gets a default, "A0", and only when the object is created in code. A
        /// deserialized instance whose payload lacks review_flag has null instead. The other flags
        /// start as null either way.
        /// </summary>
        public ReviewFlagEntity() { this.review_flag = "A0";}

        private string _review_flag;
        [DataMember]
        public string review_flag
        {
            get { return _review_flag; }
            set { _review_flag = value; }
        }
        /// <summary>
        /// statu_flag is spelled this way on the wire too, because the property name is the member
        /// name. Correcting the spelling would rename the serialized member.
        /// </summary>
        private string _statu_flag;

        [DataMember]
        public string statu_flag
        {
            get { return _statu_flag; }
            set { _statu_flag = value; }
        }
        private string _audit_flag;
        [DataMember]
        public string audit_flag
        {
            get { return _audit_flag; }
            set { _audit_flag = value; }
        }
        private string _the_audit_flag;
        [DataMember]
        public string the_audit_flag
        {
            get { return _the_audit_flag; }
            set { _the_audit_flag = value; }
        }

        private string _edit_flag;

        [DataMember]
        public string edit_flag
        {
            get { return _edit_flag; }
            set { _edit_flag = value; }
        }
        private string _print_flag;

        [DataMember]
        public string print_flag
        {
            get { return _print_flag; }
            set { _print_flag = value; }
        }

    }
    /// <summary>
    /// Groups the OcsInfo entries, branch list, machine list and a last-update time into one
    /// contract nested under user.verifysign.
    /// </summary>
    [DataContract(
      Namespace = "RestSample.WCF.RestService")]
    public class VerifysignEntity
    {

        /// <summary>
        /// New instances start with empty OcsInfos and Machinerys, so code can call Add without a
        /// null check. BranchInfos is left null. After deserialization, any of the three lists can
        /// be null if the payload omits it.
        /// </summary>
        public VerifysignEntity() {
            this.OcsInfos = new List<OcsInfo>();
            this.Machinerys = new List<string>();
        }

        /// <summary>
        /// The time is held as a plain string, so its format is whatever the sender writes. Nothing
        /// here parses or compares it.
        /// </summary>
        private string _lastUpdateDateTime;
        [DataMember]
        public string LastUpdateDateTime
        {
            get { return _lastUpdateDateTime; }
            set { _lastUpdateDateTime = value; }
        }

        private System.Collections.Generic.List<OcsInfo> _OcsInfos;
        [DataMember]
        public List<OcsInfo> OcsInfos
        {
            get { return _OcsInfos; }
            set { _OcsInfos = value; }
        }

        private List<BaBranch> _branchInfos;
        [DataMember]
        public List<BaBranch> BranchInfos
        {
            get { return _branchInfos; }
            set { _branchInfos = value; }
        }

        /// <summary>
        /// The list holds plain strings. Duplicates and empty entries pass through unchanged.
        /// </summary>
        private List<string> _machinerys;
        [DataMember]
        public List<string> Machinerys
        {
            get { return _machinerys; }
            set { _machinerys = value; }
        }
    }

    /// <summary>
    /// Describes one entry of VerifysignEntity.OcsInfos: a version string, an integer point count
    /// and a validity time string.
    /// </summary>
    [DataContract(
      Namespace = "RestSample.WCF.RestService")]
    public class OcsInfo
    {
        public OcsInfo() {
        }

        private string _version;
        [DataMember]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// An int rather than a string, so an instance whose payload omits Points reads as 0, not
        /// null.
        /// </summary>
        private int _points;
        [DataMember]
        public int Points
        {
            get { return _points; }
            set { _points = value; }
        }

        /// <summary>
        /// Like LastUpdateDateTime, this value is unparsed text. Any date comparison has to be done
        /// by the code that reads it.
        /// </summary>
        private string _validateDateTime;

        [DataMember]
        public string ValidateDateTime
        {
            get { return _validateDateTime; }
            set { _validateDateTime = value; }
        }
    }

}
