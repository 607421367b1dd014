/*
 * Carries the result of a member-card lookup: state and message for the outcome, plus the card,
 * holder, validity, shop and operator details. It is a mutable class of private fields behind
 * plain get/set properties. Every property is a DataMember under its own camelCase name, and
 * nothing here checks, converts or links the values.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// DataContract makes serialization opt-in for DataContractSerializer, and also for Json.NET,
    /// which this file imports. As a result, only the DataMember properties are written and the
    /// underscore fields are skipped.
    /// </summary>
    [DataContract]
    public class W82MINOTOVipInfo
    {
        /// <summary>
        /// The constructor sets nothing, so a new instance has state false, zero in vipSex, grade
        /// and shopId, and null in every string.
        /// </summary>
        public W82MINOTOVipInfo()
        {
        }
        private bool _state;
        [DataMember]
        public bool state
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _message;
        [DataMember]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private string _cardNumber;
        [DataMember]
        public string cardNumber
        {
            get { return _cardNumber; }
            set { _cardNumber = value; }
        }
        private string _typeId;
        [DataMember]
        public string typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }
        private string _typeName;
        [DataMember]
        public string typeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }
        private string _vipName;
        [DataMember]
        public string vipName
        {
            get { return _vipName; }
            set { _vipName = value; }
        }
        /// <summary>
        /// vipSex is a plain int with no mapping in this class, so whatever code fills it and reads
        /// it gives the number its meaning.
        /// </summary>
        private int _vipSex;
        [DataMember]
        public int vipSex
        {
            get { return _vipSex; }
            set { _vipSex = value; }
        }
        /// <summary>
        /// vipBirthday, like vipStartDate, vipEndDate and operDate, is stored as text rather than a
        /// date type, so no parsing or range check happens on assignment.
        /// </summary>
        private string _vipBirthday;
        [DataMember]
        public string vipBirthday
        {
            get { return _vipBirthday; }
            set { _vipBirthday = value; }
        }
private string _mobileNo;
[DataMember]
public string mobileNo
        {
            get { return _mobileNo; }
            set { _mobileNo = value; }
        }
        private string _vipTel;
        [DataMember]
        public string vipTel
        {
            get { return _vipTel; }
            set { _vipTel = value; }
        }
        private string _vipEmail;
        [DataMember]
        public string vipEmail
        {
            get { return _vipEmail; }
            set { _vipEmail = value; }
        }
        private int _grade;
        [DataMember]
        public int grade
        {
            get { return _grade; }
            set { _grade = value; }
        }
        private string _vipZip;
        [DataMember]
        public string vipZip
        {
            get { return _vipZip; }
            set { _vipZip = value; }
        }
        private string _vipAddress;
        [DataMember]
        public string vipAddress
        {
            get { return _vipAddress; }
            set { _vipAddress = value; }
        }
        /// <summary>
        /// vipStartDate and vipEndDate are separate strings. The class does not check that the end
        /// comes after the start, and it does not check either one against operDate.
        /// </summary>
        private string _vipStartDate;
        [DataMember]
        public string vipStartDate
        {
            get { return _vipStartDate; }
            set { _vipStartDate = value; }
        }
        private string _vipEndDate;
        [DataMember]
        public string vipEndDate
        {
            get { return _vipEndDate; }
            set { _vipEndDate = value; }
        }
       /// <summary>
       /// shopId is an int while branchNo and branchName are strings, and this class does not
       /// derive any of them from another.
       /// </summary>
       private int _shopId;
        [DataMember]
        public int shopId
        {
            get { return _shopId; }
            set { _shopId = value; }
        }
        private string _branchNo;
        [DataMember]
        public string branchNo
        {
            get { return _branchNo; }
            set { _branchNo = value; }
        }
        private string _branchName;
        [DataMember]
        public string branchName
        {
            get { return _branchName; }
            set { _branchName = value; }
        }
        /// <summary>
        /// operId, operName and operDate are set independently of the member fields, and the class
        /// does not check that they are present.
        /// </summary>
        private string _operId;
        [DataMember]
        public string operId
        {
            get { return _operId; }
            set { _operId = value; }
        }
        private string _operName;
        [DataMember]
        public string operName
        {
            get { return _operName; }
            set { _operName = value; }
        }
        private string _operDate;
        [DataMember]
        public string operDate
        {
            get { return _operDate; }
            set { _operDate = value; }
        }
    }
}
