namespace Globals.PosEnum
{
    /// <summary>
    /// 輸入盤功能鍵狀態
    /// </summary>
    public enum InputBoardFunctionState
    {
        /// <summary>
        /// 功能模式
        /// </summary>
        Function = 1,
        /// <summary>
        /// 輸入模式
        /// </summary>
        InputChar
    }
}
