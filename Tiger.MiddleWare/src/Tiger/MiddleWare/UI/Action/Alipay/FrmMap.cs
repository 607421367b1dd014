namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// 门店经纬度：the point as "longitude,latitude", edited and handed back on OK.
    /// </summary>
    public class FrmMap : FrmValueEdit
    {
        public FrmMap(string point) : base("门店经纬度", point)
        {
            this.Name = "FrmMap";
        }

        /// <summary>
        /// The point as "longitude,latitude".
        /// </summary>
        public string Point
        {
            get { return Value; }
        }
    }
}
