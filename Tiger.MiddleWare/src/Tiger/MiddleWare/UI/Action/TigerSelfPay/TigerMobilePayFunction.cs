/*
 * Menu function that hosts the UTigerMobilePayTab page. It is enabled only when the c_ScbUrl
 * system option has a value. Closing it asks the user to confirm, then stops the app callback
 * listener through the shared TigerSelfPayHelper._scbHelper.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay {
  /// <summary>
  /// 掌上通二维码
  /// </summary>
  public class TigerMobilePayFunction : FunctionBase {
    public TigerMobilePayFunction(string tilte) : base(new UTigerMobilePayTab(), "", tilte) {
    }

    /// <summary>
    /// 检查功能菜单状态
    /// </summary>
    public override bool CheckFunctionState() {
      var _scbUrl =
        GlobalHelper._Global.GetSysOptionValue(SystemOptionDefine.c_ScbUrl, string.Empty);
      // A missing option falls back to string.Empty, which disables this menu entry.
      return !string.IsNullOrEmpty(_scbUrl);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override bool CloseFunction(ref string msg) {
      // Answering No, or a false result from CloseTigerSelfPay, makes this return false; msg is
      // handed through to that call.
      if (MessageBox.Show("确定退出APP回调监听吗？", "温馨提示", MessageBoxButtons.YesNo) ==
          DialogResult.Yes) {
        if (TigerSelfPayHelper._scbHelper.CloseTigerSelfPay(ref msg)) {
          return true;
        }
      }
      return false;
    }
  }
}
