namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 实体 SQL 文本: the queries of the stored-value card flows and the conditions added to them;
    /// {0} and {1} stand for the values, which EntityHelper passes as parameters. The texts are
    /// nowhere in the files; these are the plainest ones the names and the readers imply
    /// (the readers take the columns by position).
    /// </summary>
    internal static class EntityType
    {
        /// <summary>
        /// 储值卡充值流水: card, card name, branch, time, operator, amount, balance before and after.
        /// </summary>
        public const string SAVEADDMONEYFLOW_JUESETYPE = "SELECT card_id, card_name, branch_no, oper_date, oper_id, add_amt, old_card_amt, new_card_amt FROM SaveAddMoneyFlow WHERE 1=1";

        /// <summary>
        /// 会员账户充值流水, the same columns.
        /// </summary>
        public const string VIPACCOUNTADDMONEYFLOW_JUESETYPE = "SELECT card_id, card_name, branch_no, oper_date, oper_id, add_amt, old_card_amt, new_card_amt FROM VipAccountAddMoneyFlow WHERE 1=1";

        /// <summary>
        /// 储值卡换卡记录 between two times (the reader takes the new card, the time and the old
        /// card from the table's columns 0, 13 and 16).
        /// </summary>
        public const string SAVEDCARDREPLACELOG_JUESETYPE = "SELECT * FROM SavedCardReplaceLog WHERE oper_date BETWEEN {0} AND {1}";

        /// <summary>
        /// 按卡号
        /// </summary>
        public const string ENTITY_CARD_CARD_ID = " AND card_id = {0}";

        /// <summary>
        /// 时间在两者之间
        /// </summary>
        public const string COM_TIME_BETWEEN_STARTDATE_ENDDATE = " AND oper_date BETWEEN {0} AND {1}";

        /// <summary>
        /// 时间不早于开始时间
        /// </summary>
        public const string COM_TIME_MORE_STARTDATE = " AND oper_date >= {0}";

        /// <summary>
        /// 时间不晚于结束时间
        /// </summary>
        public const string COM_TIME_LESS_ENDDATE = " AND oper_date <= {0}";
    }
}
