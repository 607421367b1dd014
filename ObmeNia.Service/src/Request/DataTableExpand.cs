namespace ObmeNia.Service.Request
{
    /// <summary>
    /// Column names of the fresh-keeping table posPluFresh.
    /// </summary>
    public static class DataTableExpand
    {
        public const string PosPluFreshRule = "posPlufreshRule";
        public const string PosPluFreshNO = "posPlufreshNO";
    }
}
