/*
 * Menu function that hosts the UTigerSelfPayTab page. Its enable check and close confirmation use
 * the same option and the same helper call as TigerMobilePayFunction, so closing either one stops
 * the shared callback listener.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay {
  /// <summary>
  /// 自助开单
  /// </summary>
  public class TigerSelfPayFunction : FunctionBase {
    public TigerSelfPayFunction(string tilte) : base(new UTigerSelfPayTab(), "", tilte) {
    }

    /// <summary>
    /// 检查功能菜单状态
    /// </summary>
    public override bool CheckFunctionState() {
      var _scbUrl =
        GlobalHelper._Global.GetSysOptionValue(SystemOptionDefine.c_ScbUrl, string.Empty);
      // The menu stays disabled while the c_ScbUrl option is empty or missing.
      return !string.IsNullOrEmpty(_scbUrl);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override bool CloseFunction(ref string msg) {
      // Returns true only when the user confirms and the helper reports that the listener closed.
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
