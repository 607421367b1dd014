using Tiger.Utility.Product;

namespace Tiger.Utility.DBUpdate
{
    /// <summary>
    /// One stored-procedure script: its name, the order it runs in, the editions it applies to
    /// and its create script (batches split by GO).
    /// </summary>
    public class ProcedureInfo
    {
        public int ExecuteIndex { get; set; }

        public string ProcName { get; set; }

        public ProductType[] SupportSystems { get; set; }

        public string CreateSQL { get; set; }
    }
}
