namespace ObmeNia.Service
{
    /// <summary>
    /// The entry the middleware's ObmeNiaService calls for every other app action.
    /// </summary>
    public partial class ClientService
    {
        /// <summary>
        /// Runs the request named action with its JSON data, as Get does.
        /// </summary>
        public string WWSNoticeNewPlatform(string action, string data)
        {
            return Get(action, data);
        }
    }
}
