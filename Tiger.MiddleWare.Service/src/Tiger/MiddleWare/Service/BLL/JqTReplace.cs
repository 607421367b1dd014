namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 文本替换: the text normalising the sale-sheet lookup uses.
    /// </summary>
    public static class JqTReplace
    {
        /// <summary>
        /// The text upper-cased (null stays null).
        /// </summary>
        public static string ToUpper(string value)
        {
            return value == null ? null : value.ToUpper();
        }
    }
}
