/*
 * Prompt kinds; with no explicit values they number 0 to 3 in declaration order.
 */
namespace Globals.PosEnum {
    /// <summary>
    /// 类型
    /// </summary>
    public enum PromptMessageType {
        Message,
        Warning,
        Error,
        Interacting,
    }
}
