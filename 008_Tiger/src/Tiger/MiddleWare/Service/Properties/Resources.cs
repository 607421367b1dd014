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
    }
}
