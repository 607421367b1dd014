using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 数据库备份页. The settings window places it on its own tab; no code of this source fills
    /// it, so it is an empty page here.
    /// </summary>
    public class UDataBaseBak : UserControl
    {
    }
}
