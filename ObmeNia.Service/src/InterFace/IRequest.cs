using Globals.Result;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.InterFace
{
    /// <summary>
    /// A request that ClientService creates by name, fills from the JSON and runs; its reply is JSON text.
    /// </summary>
    public interface IRequest
    {
        /// <summary>
        /// Runs the request and returns its reply as JSON.
        /// </summary>
        string Execute();

        /// <summary>
        /// The request's name.
        /// </summary>
        string RequestName();

        /// <summary>
        /// Checks the session and binds the database; a failed result stops the request.
        /// </summary>
        TigerResult<connection> SetDbHelper();
    }
}
