/*
 * Declares two private delegate types, each taking no arguments and returning nothing, for the
 * UQueryShop user control.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UQueryShop : UserControl
    {
        /// <summary>
        /// Private, so only code inside UQueryShop can use this type.
        /// </summary>
        private delegate void OnLoadDataHandler();//声明代理

        /// <summary>
        /// Has the same signature as OnLoadDataHandler, so either type can wrap the same method.
        /// </summary>
        private delegate void BindDataHandler();//声明代理

    }
}
