namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Texts of the sheet requests: pieces of their stored-procedure calls, their names and the
    /// parts of their JSON error reply.
    /// </summary>
    public static class Strings
    {
        public const string approve_Y = "Y";
        public const string approve_N = "N";
        public const string space = " ";

        public const string sql_approve_pub_proc = "exec pr_app_sheet_approve";
        public const string sql_delete_pub_proc = "exec pr_app_sheet_delete";
        public const string sql_q_sheet_details = "exec pr_app_get_sheet_info";
        public const string sql_cg_wtys = "exec pr_app_sheet_refuse";
        public const string inp_sheet_type = "@sheet_type='";
        public const string Inp_sheet_num = "@sheet_no='";
        public const string sql_common_sheet_no = "@sheet_no='";
        public const string sql_common_comma = "',";
        public const string sql_approve_oper_id = "',@oper_id='";
        public const string sql_approve_flag = "',@approve_flag='";
        public const string sql_approve_end = "'";
        public const string sql_cg_wtys_end = "'";
        public const string sql_common_end = "'";

        /// <summary>
        /// Items whose number or name holds {0} (escaped).
        /// </summary>
        public const string sql_boms_q_item2 = "select item_no, item_name from ba_item where item_no like '%{0}%' or item_name like '%{0}%'";

        public const string approve_sheet_request = "approve_sheet_request";
        public const string delete_sheet_request = "delete_sheet_request";
        public const string q_item2_request = "q_item2_request";
        public const string query_sheet_details_request = "query_sheet_details_request";
        public const string approve_sheet_error = "approve_sheet_request";
        public const string delete_sheet_error = "delete_sheet_request";
        public const string request_exec_error = "q_item2_request";

        /// <summary>
        /// Error reply: status_error + space + err_message({0} the message) + err_response.
        /// </summary>
        public const string status_error = "{\"Result\":false,";
        public const string err_message = "\"ErrMessage\":\"{0}\"";
        public const string err_response = "}";
    }
}
