/*
 * Data holders for Alipay shop details: a partial shop-info piece with amenity and online flags,
 * and a flat record describing branch item types at three levels.
 */
using System; 
namespace Tiger.MiddleWare.UI.Action.Alipay  
{
  public partial class AlipayShopInfo
  {
      public bool wifi { get; set; }
      public bool parking { get; set; }
      public string value_added { get; set; }
      public bool is_online { get; set; }
  }


/// <summary>
/// Every property is a string, IDs included, so no parsing happens here and unset values stay null.
/// </summary>
public class AlipayBranchItemTypeInfo
  {
      public string OneItemType { get; set; }
      public string TwoItemType { get; set; }
      public string ThreeItemType { get; set; }
      public string TypeID { get; set; }
      public string Desc { get; set; }
      public string ID { get; set; }
      public string ItemID { get; set; }
      public string ItemType { get; set; }
      public string TypeName { get; set; }
      public string AddCity { get; set; }
      public string parentId { get; set; }
      public string secondLevelId { get; set; }
  }
}
