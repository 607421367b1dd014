namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 全局参数: the parameter names the stored-value card procedures take (named like the
    /// card_id/branch_no/oper_id columns the card queries read).
    /// </summary>
    public static class GlobalArgs
    {
        /// <summary>
        /// 参数名
        /// </summary>
        public static class KeyOfParam
        {
            public const string OperID = "@oper_id";

            public const string CardID = "@card_id";

            public const string BranchNo = "@branch_no";
        }
    }
}
