namespace Tiger.MiddleWare.Service.BLL.NaHuaSuan
{
    /// <summary>
    /// 有效期键: the keys of GlobalHandler.Func_date under which a payment cut-off date is kept.
    /// </summary>
    public static class PayClientCode
    {
        public const string Company_Code = "Company_Code";

        public const string Host_Code = "Host_Code";
    }
}
