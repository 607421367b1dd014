namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Columns and tables of the machinery query.
    /// </summary>
    public static class osc
    {
        public const string Select_Fields = "machinery.uuid,machinery.model,machinery.create_date,machinery.last_login";
        public const string Select_Tables = "machinery";
    }
}
