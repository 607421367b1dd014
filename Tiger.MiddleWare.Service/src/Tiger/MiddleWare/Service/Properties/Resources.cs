namespace Tiger.MiddleWare.Service.Properties
{
    /// <summary>
    /// SQL texts that the service keeps as resources: the create scripts of the database
    /// functions that DBUpdate installs (each drops the function if it exists, then creates it;
    /// batches split by GO like the procedure scripts).
    /// </summary>
    internal static class Resources
    {
        internal static string sp_u_versoft_GetBranches
        {
            get
            {
                return @"IF OBJECT_ID('sp_u_versoft_GetBranches') IS NOT NULL
  DROP FUNCTION sp_u_versoft_GetBranches
GO
CREATE FUNCTION sp_u_versoft_GetBranches()
RETURNS TABLE
AS
RETURN (SELECT * FROM ba_branch)";
            }
        }

        internal static string sp_u_versoft_GetBranchesCount
        {
            get
            {
                return @"IF OBJECT_ID('sp_u_versoft_GetBranchesCount') IS NOT NULL
  DROP FUNCTION sp_u_versoft_GetBranchesCount
GO
CREATE FUNCTION sp_u_versoft_GetBranchesCount()
RETURNS INT
AS
BEGIN
  RETURN (SELECT COUNT(1) FROM ba_branch)
END";
            }
        }

        internal static string sp_u_versoft_GetBranchesCount2
        {
            get
            {
                return @"IF OBJECT_ID('sp_u_versoft_GetBranchesCount2') IS NOT NULL
  DROP FUNCTION sp_u_versoft_GetBranchesCount2
GO
CREATE FUNCTION sp_u_versoft_GetBranchesCount2()
RETURNS INT
AS
BEGIN
  RETURN (SELECT COUNT(1) FROM ba_branch)
END";
            }
        }

        /// <summary>
        /// 会员账户换卡记录 between the dates {0} and {1} (the caller puts them in with quotes
        /// doubled): time, account, new card, old card. The text is nowhere in the files; this is
        /// the plainest one the caller's reads imply.
        /// </summary>
        internal static string SqlStr_38
        {
            get
            {
                return "SELECT oper_date, vip_id, new_card_id, old_card_id FROM vip_account_replace_log WHERE oper_date >= '{0}' AND oper_date <= '{1}' ORDER BY oper_date";
            }
        }
    }
}
