/*
 * Treats the mobile assistant as a UI function backed by the UMobileAssistantTab page. The
 * function counts as open while the MobileAssistantUrl system option holds any non-empty text.
 * Closing asks the user to confirm first, then passes the removal to the shared
 * MobileAssistantHelper instance.
 */
#region

using System.Windows.Forms;
using Tiger.MiddleWare.Business;

#endregion

namespace Tiger.MiddleWare.UI.Action.MobileAssistant
{
    /// <summary>
    ///   mobileAssistant  Function  
    /// </summary>
    public class MobileAssistantFunction : FunctionBase
    {
        public MobileAssistantFunction(string tilte) : base(new UMobileAssistantTab(), "", tilte)
        {
        }

        /// <summary>
        ///   check mobileAssistant state
        /// </summary>
        /// <returns> is opened </returns>
        public override bool CheckFunctionState()
        {
            return
           
                        !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("MobileAssistantUrl",""));
           
        }


        /// <summary>
        ///   close mobileAssistant
        /// </summary>
        /// <returns> close result </returns>
        public override bool CloseFunction(ref string msg)
        {
            // Only a Yes answer reaches the database; the helper's message is passed back to the
            // caller through msg.
            if (
                MessageBox.Show(@"are you sure close MobileAssistant function?",
                    @"alert",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) ==
                DialogResult.Yes)
            {
                return MobileAssistantHelper._MobileAssistantHelper.CloseMobileAssistant(
                    ref msg);
            }
           
            // Choosing No leaves msg untouched and reports the close as not done.
            return false;
        }


    }
}
