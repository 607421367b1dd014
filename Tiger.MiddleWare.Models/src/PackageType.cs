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
        // The kinds the package upload forms name; no caller gives their numbers, so they
        // carry on the step of five.
        PhotoFrame = 20,
        ADV = 25,
        Firmware = 30,
        AppSetup = 35,
        Frontend = 40,
        Patch = 45,
    }
   
}
