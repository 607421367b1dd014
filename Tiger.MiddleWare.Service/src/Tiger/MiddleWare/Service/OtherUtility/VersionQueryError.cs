/*
 * Outcome codes for a version query; None, zero, means success.
 */
namespace Tiger.MiddleWare.Service.OtherUtility
{
    public enum VersionQueryError
    {
        None = 0,
        SoftNotFound = 1,
        VersionNotFound = 2,
        ServerError = 3
    }
}
