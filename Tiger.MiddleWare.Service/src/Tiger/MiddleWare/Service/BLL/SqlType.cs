/*
 * Kinds of SQL statement, numbered from one, so zero names no member.
 */
namespace Tiger.MiddleWare.Service.BLL
{
    public enum SqlType
    {
        Insert = 1,
        Create = 2,
        Update = 3,
        Delete = 4,
        Select = 5
    }
}
