namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 中博联（MINOTO）保存会员的请求内容：字段名与接口返回的会员信息（W82MINOTOVipInfo）相同，按此序列化为Json提交。
    /// </summary>
    public class MINOTOVipInfo
    {
        public MINOTOVipInfo(
            string cardNumber,
            string typeId,
            string typeName,
            string vipName,
            int vipSex,
            string vipBirthday,
            string mobileNo,
            string vipTel,
            string vipEmail,
            int grade,
            string vipZip,
            string vipAddress,
            string vipStartDate,
            string vipEndDate,
            int shopId,
            string branchNo,
            string branchName,
            string operId,
            string operName,
            string operDate)
        {
            this.cardNumber = cardNumber;
            this.typeId = typeId;
            this.typeName = typeName;
            this.vipName = vipName;
            this.vipSex = vipSex;
            this.vipBirthday = vipBirthday;
            this.mobileNo = mobileNo;
            this.vipTel = vipTel;
            this.vipEmail = vipEmail;
            this.grade = grade;
            this.vipZip = vipZip;
            this.vipAddress = vipAddress;
            this.vipStartDate = vipStartDate;
            this.vipEndDate = vipEndDate;
            this.shopId = shopId;
            this.branchNo = branchNo;
            this.branchName = branchName;
            this.operId = operId;
            this.operName = operName;
            this.operDate = operDate;
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardNumber { get; set; }

        /// <summary>
        /// 会员类型编号
        /// </summary>
        public string typeId { get; set; }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public string typeName { get; set; }

        /// <summary>
        /// 会员姓名
        /// </summary>
        public string vipName { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int vipSex { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string vipBirthday { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobileNo { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string vipTel { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string vipEmail { get; set; }

        /// <summary>
        /// 等级
        /// </summary>
        public int grade { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string vipZip { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string vipAddress { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string vipStartDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string vipEndDate { get; set; }

        /// <summary>
        /// 商户编号
        /// </summary>
        public int shopId { get; set; }

        /// <summary>
        /// 机构编号
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string branchName { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string operId { get; set; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string operName { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string operDate { get; set; }
    }
}
