namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 门店详情（查询页）
    /// </summary>
    partial class AlipayHelper
    {
        /// <summary>
        /// Reads the shop's details from the gateway (querydetail) into the query page's form.
        /// </summary>
        internal bool GetAlipayShopInfo(string shopID, out ALIPAY_ANTMERCHANTEXPAND_SHOP_QUERYResponse branch, ref string message)
        {
            AlipayShopInfo shop;
            bool ok = GetAlipayShopInfo(shopID, out shop, ref message);
            branch = new ALIPAY_ANTMERCHANTEXPAND_SHOP_QUERYResponse { IsSuccess = ok };
            if (ok)
            {
                branch.ExternalId = shop.external_id;
                branch.StoreId = shop.StoreId;
                branch.Name = shop.MainShopName;
                branch.BrandName = shop.BrandName;
                branch.Box = shop.Box;
                branch.NoSmoking = shop.NoSmoking;
                branch.Parking = shop.IsParking;
                branch.Wifi = shop.IsWifi;
                branch.IsOperatingOnline = shop.IsOperatingOnline;
                branch.LicenceCode = shop.LicenceCode;
                branch.BusinessTime = shop.BusinessTime;
                branch.Longitude = shop.Longitude;
                branch.Latitude = shop.Latitude;
                branch.BusinessCertificateExpires = shop.BusinessCertificateExpires;
                branch.NotifyMobile = shop.NotifyMobile;
                branch.LicenceName = shop.LicenceName;
                branch.Licence = shop.Licence;
                branch.BusinessCertificate = shop.BusinessCertificate;
                branch.ContactNumber = shop.StateLinkPhone;
                branch.LogoImage = shop.Logo;
                branch.AuthLetter = shop.AuthLetter;
                branch.AuditImages = shop.AuditImages;
                branch.Address = shop.Address;
                branch.MainImage = shop.MainImage;
                branch.ValueAdded = shop.ValueAdded;
                branch.AvgPrice = shop.AveragePrice;
            }
            return ok;
        }
    }
}
