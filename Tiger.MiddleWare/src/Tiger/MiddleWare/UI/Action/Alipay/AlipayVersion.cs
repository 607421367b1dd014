/*
 * Numbers the Alipay versions V1 and V2 as 1 and 2, so 0 is unnamed.
 */
namespace
#nullable disable
Tiger.MiddleWare.UI.Action.Alipay;

public enum AlipayVersion
{
  V1 = 1,
  V2 = 2,
}
