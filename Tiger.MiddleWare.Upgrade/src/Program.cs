using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.Upgrade
{
    static class Program
    {
        /// <summary>
        /// 升级程序的主入口点：显示升级窗体，窗体加载后即开始升级。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmUpGrade());
        }
    }
}
