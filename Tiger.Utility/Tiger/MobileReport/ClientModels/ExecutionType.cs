namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 指令的执行方式. The client (Tiger.DataAccessEx's agent helper) names them Operational*, the
    /// service that runs them (Tiger.MiddleWare.Service's AgenHelper) by the short names; one value,
    /// two names.
    /// </summary>
    public enum ExecutionType
    {
        /// <summary>
        /// 执行，返回受影响行数
        /// </summary>
        NoQuery = 0,
        NonQuery = 0,
        OperationalNoQuery = 0,

        /// <summary>
        /// 返回第一行第一列
        /// </summary>
        QueryScalar = 1,
        OperationalScalar = 1,

        /// <summary>
        /// 返回DataReader
        /// </summary>
        Reader = 2,
        OperationalDataReader = 2,

        /// <summary>
        /// 返回DataSet
        /// </summary>
        DataSet = 3,
        QueryDataSet = 3,
        OperationalDataSet = 3,

        /// <summary>
        /// 返回DataTable
        /// </summary>
        Query = 4,
        OperationalDataTable = 4
    }
}
