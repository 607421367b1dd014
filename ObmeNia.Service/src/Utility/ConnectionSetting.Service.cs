namespace ObmeNia.Service.Utility
{
    /// <summary>
    /// Names the service needs beside its connections.
    /// </summary>
    public static partial class ConnectionSetting
    {
        /// <summary>
        /// Namespace of the request classes; ClientService creates "Service_SoFile.name".
        /// </summary>
        public const string Service_SoFile = "ObmeNia.Service.Request";

        /// <summary>
        /// SQL Server connection format: {0} the server, {1} the database.
        /// </summary>
        public const string connectionString_Server = "Data Source={0};Initial Catalog={1};Integrated Security=True";
    }
}
