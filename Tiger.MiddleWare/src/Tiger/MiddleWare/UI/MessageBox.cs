using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
  /// <summary>
  /// This class shares its name with the WinForms MessageBox, so the calls below must stay fully
  /// qualified, or they would bind to these overloads instead.
  /// </summary>
  public static class MessageBox
  {

    #region 公共方法


    /// <summary>
    /// 显示提示信息
    /// </summary>
    /// <param name="text">提示信息</param>
    /// <param name="title">题目</param>
    /// <param name="buttons">按钮类型</param>
    /// <returns></returns>
    public static DialogResult Show(string text, string title, MessageBoxButtons buttons)
    {
      // Always uses the Warning icon. DefaultDesktopOnly shows the box on the default desktop with
      // no owner window, and every overload here does the same.
      return System.Windows.Forms.MessageBox.Show(text, title, buttons, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
    }

    /// <summary>
    /// 显示提示信息
    /// </summary>
    /// <param name="text">提示信息</param>
    /// <param name="title">题目</param>
    /// <param name="buttons">按钮类型</param>
    /// <param name="ico">图标</param>
    /// <param name="defaultButton">默认按钮</param>
    /// <returns></returns>
    public static DialogResult Show(string text, string title, MessageBoxButtons buttons, MessageBoxIcon ico, MessageBoxDefaultButton defaultButton)
    {
      return System.Windows.Forms.MessageBox.Show(text, title, buttons, ico, defaultButton, MessageBoxOptions.DefaultDesktopOnly);
    }

    /// <summary>
    /// 显示提示信息
    /// </summary>
    /// <param name="text">提示信息</param>
    /// <param name="title">题目</param>     
    public static void Show(string text, string title)
    {
      // With OK as the only button, the result carries nothing, so it is dropped.
      System.Windows.Forms.MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
    }

    /// <summary>
    /// 显示普通提示信息
    /// </summary>
    /// <param name="text">提示信息</param>
    public static void Show(string text)
    {
      System.Windows.Forms.MessageBox.Show(text, 			"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
    }
    #endregion
  }
}
