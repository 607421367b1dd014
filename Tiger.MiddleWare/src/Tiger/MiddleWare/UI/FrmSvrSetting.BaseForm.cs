using System.Windows.Forms;
using System.ServiceProcess;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.UI.Action;
using System.Net.NetworkInformation;

namespace Tiger.MiddleWare.UI
{
    public partial class FrmSvrSetting : Tiger.MiddleWare.UI.FrmNewBase
    {

    }
}
