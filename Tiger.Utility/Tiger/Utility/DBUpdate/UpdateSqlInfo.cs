using Tiger.Utility.Product;

namespace Tiger.Utility.DBUpdate
{
    /// <summary>
    /// One schema upgrade statement: the order it runs in, the editions it applies to and its SQL.
    /// </summary>
    public class UpdateSqlInfo
    {
        /// <summary>
        /// Run order; lower values run first.
        /// </summary>
        public int ExecuteIndex { get; set; }

        /// <summary>
        /// The editions the statement applies to; ProductType.All applies it to every edition.
        /// </summary>
        public ProductType[] SupportSystems { get; set; }

        public string UpdateSQL { get; set; }
    }
}
