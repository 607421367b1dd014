namespace Globals.PosEnum {
    public enum PosState { 
        /// <summary>
        /// All is -1 so it stays outside the real screen values 1 and 2.
        /// </summary>
        All = -1,
        /// <summary>
        /// 商品录入界面
        /// </summary>
        Sale = 1, 
        /// <summary>
        /// 结算界面
        /// </summary>
        Settle = 2, 
    }
}
