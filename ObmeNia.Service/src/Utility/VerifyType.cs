/*
 * Lists three verification outcomes, with explicit integer values 0 to 2.
 */
namespace ObmeNia.Service.Utility
{
    public enum VerifyType
    {
        Success = 0,
        Failed = 1,
        LoseeFficacy = 2
    };
}
