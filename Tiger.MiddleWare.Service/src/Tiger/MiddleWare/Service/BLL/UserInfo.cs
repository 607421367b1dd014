/*
 * A plain data holder for three string properties, with no validation.
 */
using System;

namespace Tiger.MiddleWare.Service.BLL
{
    public class UserInfo
    {
        public string BranchNo { get; set; }
        public string PosID { get; set; }
        /// <summary>
        /// This is a string, not System.Guid, so any text is accepted.
        /// </summary>
        public string Guid { get; set; }
    }

}
