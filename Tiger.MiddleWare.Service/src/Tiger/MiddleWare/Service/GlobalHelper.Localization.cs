namespace Tiger.MiddleWare.Service
{
    public static partial class GlobalHelper
    {
        /// <summary>
        /// 语言文本表 (see Localization).
        /// </summary>
        public static Localization _Localization = new Localization();
    }
}
