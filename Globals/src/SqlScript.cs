namespace Globals
{
    /// <summary>
    /// SQL of the picking (ta_pick) requests; the callers also use these texts as their request
    /// and log names.
    /// </summary>
    public static class SqlScript
    {
        /// <summary>
        /// Checks a picking row out: {0} the row's flow id, {1} the escaped check-out mark.
        /// </summary>
        public const string ta_pick_checkout_checkoutBtn = "update ta_pick_item_branch set check_out = '{1}' where flow_id = {0}";

        /// <summary>
        /// Stored procedure that creates the picking data of a sheet (sheet_no, route_no_list,
        /// branch_no_list, pick_gp_list, oper_id).
        /// </summary>
        public const string ta_pick_create_sheetBtn = "pr_app_ta_pick_create";

        /// <summary>
        /// Name of the picking-create request.
        /// </summary>
        public const string ta_pick_create_sheetRequest = "ta_pick_create_request";

        /// <summary>
        /// Picking mode of all branches (the row with an empty branch number).
        /// </summary>
        public const string ta_pick_mode_getModeDefault = "select pick_mode from ta_pick_mode where branch_no = ''";

        /// <summary>
        /// Appended to the default query: also the row of branch {0} (escaped), which comes first.
        /// </summary>
        public const string ta_pick_mode_getMode = " or branch_no = '{0}' order by branch_no desc";
    }
}
