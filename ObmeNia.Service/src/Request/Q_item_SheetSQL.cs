namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Parameter names and SQL of the item sheet-price query.
    /// </summary>
    public static class Q_item_SheetSQL
    {
        public const string PARM_qty = "@qty";
        public const string PARM_item_no = "@item_no";
        public const string PARM_supcust = "@supcust";
        public const string PARM_branch_no = "@branch_no";
        public const string PARM_branch_no_in = "@branch_no_in";

        /// <summary>
        /// Parameter of the {0}th sheet type.
        /// </summary>
        public const string PARM_types = "@types{0}";

        /// <summary>
        /// Last price of the item on a sheet of the {0}th type of the supplier/customer, branch and
        /// receiving branch (each empty for any), with its amount for @qty: {1} the type (escaped),
        /// {2} a number that makes the alias unique.
        /// </summary>
        public const string Select_TopPrice = "select top 1 '{1}' as sheet_type, d{2}.price, d{2}.price * @qty as sub_amt from wh_inout_detail d{2} inner join wh_inout m{2} on m{2}.sheet_no = d{2}.sheet_no where d{2}.item_no = @item_no and m{2}.sheet_type = @types{0} and (@supcust = '' or m{2}.supcust_no = @supcust) and (@branch_no = '' or m{2}.branch_no = @branch_no) and (@branch_no_in = '' or m{2}.d_branch_no = @branch_no_in) order by m{2}.work_date desc; ";
    }
}
