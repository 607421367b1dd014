/*
 * Keeps a target control, a URL and a title and opens an FrmOpenOption dialog for them, reporting
 * success only when that dialog closes with OK. Closing and the state check return false unless a
 * subclass overrides them.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.UI.Model;

namespace Tiger.MiddleWare.UI.Action
{
    public class FunctionBase : IFunction
    {
        private Control OpenTab;
        private string Url;
        private string Title;
        /// <summary>
        /// Public; nothing in this class sets or reads it.
        /// </summary>
        public ActionBase AcationHandle;
        public FunctionBase(Control openTab,string url,string tilte)
        {
            this.OpenTab = openTab;
            this.Url = url;
            this.Title = tilte;
        }
        public virtual bool CloseFunction(ref string msg)
        {
            return false;
        }
       

        public virtual bool OpenFunction(ref string msg)
        {
            // msg is left unchanged whether or not the dialog returns OK.
            if (new FrmOpenOption(OpenTab, Url, Title).ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public virtual bool CheckFunctionState()
        {
            return false;
        }

    }
}
