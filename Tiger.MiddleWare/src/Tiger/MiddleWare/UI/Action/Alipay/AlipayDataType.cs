/*
 * Numbers two kinds of Alipay data starting at 1, so 0 is unnamed.
 */
namespace
#nullable disable
Tiger.MiddleWare.UI.Action.Alipay;

public enum AlipayDataType
{
  图片 = 1,
  店铺信息 = 2,
}
