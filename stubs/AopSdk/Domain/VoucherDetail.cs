// Stands in for Aop.Api.Domain.VoucherDetail of the Alipay SDK (AopSdk).
namespace Aop.Api.Domain
{
    /// <summary>
    /// A voucher used in a payment. The management UI only creates one, so it has no members here.
    /// </summary>
    public class VoucherDetail
    {
    }
}
