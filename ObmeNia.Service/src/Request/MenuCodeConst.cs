namespace ObmeNia.Service.Request
{
    /// <summary>
    /// SQL of the stock-in/out approve request.
    /// </summary>
    public static class MenuCodeConst
    {
        /// <summary>
        /// Sets the approve flag of sheets to @checkup; the caller appends the where clause on alias a.
        /// </summary>
        public const string wh_inout_checkup_sql = "update a set a.approve_flag = @checkup from wh_inout a";

        /// <summary>
        /// The sheets with the flow ids in {0}.
        /// </summary>
        public const string wh_inout_checkup_Query = "select * from wh_inout where flow_id in ({0})";
    }
}
