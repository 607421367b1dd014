using ObmeNia.Service.Models;

namespace ObmeNia.Service.InterFace
{
    /// <summary>
    /// The operations of the mobile-app data service, run by ClientService.
    /// </summary>
    public interface IClient
    {
        /// <summary>
        /// Runs the request named name with its JSON and returns the JSON reply.
        /// </summary>
        string Get(string name, string json);

        /// <summary>
        /// Runs Params.request with Params.param and returns the JSON reply.
        /// </summary>
        string Execute(Parameter Params);

        /// <summary>
        /// Runs a byte-replying request; null when it fails.
        /// </summary>
        byte[] ExecuteExtend(Parameter Params);

        /// <summary>
        /// Echoes msg, to see that the service answers.
        /// </summary>
        string Test(string msg);
    }
}
