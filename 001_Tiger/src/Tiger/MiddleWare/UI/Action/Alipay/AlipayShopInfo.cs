using System; 
namespace Tiger.MiddleWare.UI.Action.Alipay  
{
  /// <summary>
  /// Plain property bag with no validation. Codes, coordinates, expiry dates and image references
  /// are all kept as text, so their format is whatever the caller puts in.
  /// </summary>
  public class AlipayShopInfo
  {
      public string store_id { get; set; }
      public string category_id { get; set; }
      public string brand_name { get; set; }
      public string brand_logo { get; set; }
      public string main_shop_name { get; set; }
      public string branch_shop_name { get; set; }
      public string province_code { get; set; }
      public string city_code { get; set; }
      public string district_code { get; set; }
      public string address { get; set; }
      public string longitude { get; set; }
      public string latitude { get; set; }
      public string contact_number { get; set; }
      public string notify_mobile { get; set; }
      public string main_image { get; set; }
      public string audit_images { get; set; }
      public string business_time { get; set; }
      /// <summary>
      /// The bool flags default to false, so an unset flag reads the same as an explicit "no".
      /// </summary>
      public bool wifi { get; set; }
      public bool parking { get; set; }
      public string value_added { get; set; }
      /// <summary>
      /// Unlike the text fields, this defaults to 0 rather than null, so an unset price cannot be
      /// told apart from a price of zero.
      /// </summary>
      public decimal avg_price { get; set; }
      public string isv_uid { get; set; }       
      public string licence { get; set; }
      public string licence_code { get; set; }
      public string licence_name { get; set; }
      public string business_certificate { get; set; }
      public string business_certificate_expires { get; set; }
      public string auth_letter { get; set; }
      public bool is_operating_online { get; set; }
      public string online_image { get; set; }
      public string operate_notify_url { get; set; }
      public string implement_id { get; set; }
      public bool no_smoking { get; set; }
      public bool box { get; set; }
      public string request_id { get; set; }
      public string pay_type { get; set; }
      public string other_authorization { get; set; }
      public string creator { get; set; }
      public string licence_expires { get; set; }
      public bool is_online { get; set; }
  }


/// <summary>
/// One category entry, with its three levels held as separate strings beside the entry's id.
/// </summary>
public class AlipayBranchItemTypeInfo
  {
      public string OneItemType { get; set; }
      public string TwoItemType { get; set; }
      public string ThreeItemType { get; set; }
      public string TypeID { get; set; }
      public string Desc { get; set; }
  }
}
