namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 储值卡查询的文字资源: the messages and the card-list SQL that SaveCardHelper's
    /// GetSaveCardInfoBySend/ByEdit use. The texts are nowhere in the files; these are the
    /// plainest ones the names and callers imply (the card table of GetSavingCardInfo by card
    /// number). The two date clauses take the start and end date as {0} and {1}.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// 网络中断 (the edition offers no card list).
        /// </summary>
        internal const string MsgNetInterrupt = "网络中断，请稍后再试！";

        /// <summary>
        /// The log title of a failed query.
        /// </summary>
        internal const string MsgErr = "错误";

        /// <summary>
        /// Card number, card name, mobile, start date, end date, balance of every card.
        /// </summary>
        internal const string GetSavingCardInfo =
            @"SELECT a.CardNo, a.CardNo + '-' + b.TypeName AS CardName, ISNULL(a.Mobile, '') AS Mobile, a.StartDate, a.EndDate, ISNULL(a.Residual, '0') AS Residual
FROM dbo.W708Card AS a INNER JOIN dbo.W709CardType AS b ON a.TypeId = b.CardTypeId
WHERE 1=1";

        /// <summary>
        /// Cards issued between {0} and {1}.
        /// </summary>
        internal const string WhereClauseSendCard = " AND a.StartDate >= '{0}' AND a.StartDate <= '{1}'";

        /// <summary>
        /// Cards edited between {0} and {1}.
        /// </summary>
        internal const string WhereClauseEditCard = " AND a.EditDate >= '{0}' AND a.EditDate <= '{1}'";
    }
}
