namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// One shop's details as the shop-query page shows them.
    /// </summary>
    public class ALIPAY_ANTMERCHANTEXPAND_SHOP_QUERYResponse
    {
        public bool IsSuccess { get; set; }
        public string ExternalId { get; set; }
        public string StoreId { get; set; }
        public string Name { get; set; }
        public string BrandName { get; set; }
        public bool Box { get; set; }
        public bool NoSmoking { get; set; }
        public bool Parking { get; set; }
        public bool Wifi { get; set; }
        public bool IsOperatingOnline { get; set; }
        public string LicenceCode { get; set; }
        public string BusinessTime { get; set; }
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public string BusinessCertificateExpires { get; set; }
        public string NotifyMobile { get; set; }
        public string LicenceName { get; set; }
        public string Licence { get; set; }
        public string BusinessCertificate { get; set; }
        public string ContactNumber { get; set; }
        public string LogoImage { get; set; }
        public string AuthLetter { get; set; }
        public string AuditImages { get; set; }
        public string Address { get; set; }
        public string MainImage { get; set; }
        public string ValueAdded { get; set; }
        public decimal AvgPrice { get; set; }
    }
}
