using Tiger.Utility.Product;

namespace Tiger.Utility.DBUpdate
{
    /// <summary>
    /// One database function script: its name, the order it runs in, the editions it applies to
    /// and its create script (batches split by GO).
    /// </summary>
    public class FunctionInfo
    {
        public string FuncName { get; set; }

        public int ExecuteIndex { get; set; }

        public ProductType[] SupportSystems { get; set; }

        public string CreateSQL { get; set; }
    }
}
