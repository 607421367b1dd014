namespace ObmeNia.Service.SqlScript
{
    /// <summary>
    /// Names of the warehouse requests.
    /// </summary>
    public static class RequestNameHandle
    {
        public const string ApplyDelete = "wh_apply_delete_request";

        public const string WhInApprove = "wh_in_approve_request";

        public const string WhInBatch = "wh_in_bulk_storage_request";

        public const string WhInDelete = "wh_in_delete_request";
    }
}
