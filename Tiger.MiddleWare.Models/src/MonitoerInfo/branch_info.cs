/*
 * Serializable data holder that pairs a branch number with its branch name.
 */
using System;

namespace Tiger.MiddleWare.Models.MonitoerInfo
{
    [Serializable]
    public class branch_info
    {
        public branch_info() { }

        public string branch_no { get; set; }
        public string branch_name { get; set; }
    }
}
