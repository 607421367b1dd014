using Globals.Result;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.InterFace
{
    /// <summary>
    /// A request whose reply is raw bytes (images, files) instead of JSON.
    /// </summary>
    public interface IRequestExtend
    {
        /// <summary>
        /// Runs the request and returns its reply bytes.
        /// </summary>
        byte[] Execute();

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
