namespace Tiger.MiddleWare.Models
{
    public enum PackageType
    {
        /// <summary>
        /// Values step by five; keep gaps free rather than renumbering stored ones.
        /// </summary>
        泰格安卓版自助收银 = 5,
        泰格安卓版掌上收银 = 10,
        泰格青蛙会员识别 = 15,
    }
   
}
